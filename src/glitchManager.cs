/*
 * Holds the glitch probability and fires random glitch effects from it. Below 100, a glitch fires
 * in a frame when a random value from 0 to 100 minus the probability is at most 10 times the frame
 * time. At 100 or more a glitch fires every frame, and once timeBeforeBlowup seconds have built
 * up, level 2 loads. ponctualGlitch adds 7 per call.
 */
using UnityEngine;

public class glitchManager : MonoBehaviour
{
		
		public float probaGlitchOver100;
		private glitch1_renderTexture glitch1; 
		private glassGlitch glitch3;
		private aberrationGlitch glitch4;
		private float blowupAmount;
		private float timeBeforeBlowup = 8f;
		private void Start ()
		{
		glitch1 = GameObject.Find ("glitchPlane").GetComponent<glitch1_renderTexture> ();
		glitch3 = GameObject.Find ("glitchGlass").GetComponent<glassGlitch> ();
		glitch4 = Camera.main.GetComponent<aberrationGlitch> ();
		blowupAmount = 0f;
		}

		// Update is called once per frame
		private void Update ()
		{
		if (Input.anyKeyDown && !Screen.fullScreen) {
						Screen.fullScreen = true;
				}
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(0);
		}
		if (probaGlitchOver100 >= 100f) {
						haveAGlitch ();
						blowupAmount += Time.deltaTime;
						if (blowupAmount > timeBeforeBlowup) {
				Application.LoadLevel(2);
						}
				} else if (probaGlitchOver100 > 0 && Random.Range (0f, 100f - probaGlitchOver100) <= 10f * Time.deltaTime) {
						haveAGlitch ();
				}
		}

		public void ponctualGlitch ()
		{
		probaGlitchOver100 += 7f;
		}

		void haveAGlitch ()
		{
		audio.PlayOneShot (glitchSounds [Random.Range (0, glitchSounds.Length)]);
		// The int overload of Random.Range excludes 3, so each of the three effects has a
		// one-in-three chance; glitchSounds must not be empty.
		int _rnd = Random.Range (0, 3);
		if (_rnd == 0) {
						glitch1.glitch (); 
				} else if (_rnd == 1) {
						glitch4.glitch ();
				} else if (_rnd == 2) {
						glitch3.glitch (); 
				}			
				}
		public AudioClip[] glitchSounds;
}
