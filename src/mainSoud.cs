using UnityEngine;

public class mainSoud : MonoBehaviour {

	public AudioClip ambientLoop;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Whatever clip is assigned plays first. Once it stops, the looping ambient clip takes
		// over for good.
		if (!audio.isPlaying) {
			audio.clip = ambientLoop;
			audio.loop = true;
			audio.Play();
		}
	}
}
