/*
 * Waits for the cloth on this object to tear, checking at the end of every frame. It then reacts
 * once: it raises the glitch probability, plays the cable sparks and a sound through the main
 * camera, and sets tearFactor to 3.
 */
using UnityEngine;
using System.Collections;

public class cables : MonoBehaviour {

	private InteractiveCloth cloth;
	private ParticleSystem sparks;
	public AudioClip sound;

	// Use this for initialization
	void Start () {
		cloth = GetComponent<InteractiveCloth>();
		sparks = GameObject.Find("cable_sparks").GetComponent<ParticleSystem>();

		StartCoroutine ("checkIfTeared");
	}

	IEnumerator checkIfTeared ()
	{
		while (!cloth.isTeared) {
			yield return new WaitForEndOfFrame ();
		}
		GameObject.Find ("glitchManager").GetComponent<glitchManager> ().ponctualGlitch ();
		sparks.Play ();
		cloth.tearFactor = 3f;
		Camera.main.audio.PlayOneShot (sound);
		Debug.Log ("teared");
	}
}
