/*
 * Plays sound on this object's source whenever its particle system is playing, checking at a
 * random interval of 0.3 to 1 seconds, redrawn each time.
 */
using UnityEngine;
using System.Collections;

public class playSoundOnStart : MonoBehaviour {

	public AudioClip sound;

	// Use this for initialization
	void Start () {
		StartCoroutine ("playSounds");
	}

	IEnumerator playSounds () {
		while (true) {
						if (GetComponent<ParticleSystem> ().isPlaying) {
								audio.PlayOneShot (sound);
						}
						yield return new WaitForSeconds (Random.Range (0.3f, 1f));
				}
	}
}
