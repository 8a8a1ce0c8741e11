/*
 * Forwards the end of the eat, ventilo and surprise sequences to the cutie two levels up the
 * hierarchy, and plays that cutie's clips on the shared cutieSounds source. Each clip gets a pitch
 * between 0.9 and 1.1, set on the source itself.
 */
using UnityEngine;

public class animEvents : MonoBehaviour {

	private cutie _cutie;
	private AudioSource audioS;

	// Use this for initialization
	void Start () {
		_cutie = transform.parent.parent.GetComponent<cutie>();
		audioS = GameObject.Find ("cutieSounds").audio;
	}
	
	void endEat () {
		_cutie.endEat ();
	}

	void endVentilo () {
		audioS.pitch = Random.Range (0.9f, 1.1f);
		// The aaa cry plays before control returns, because endVentilo then launches the cutie off
		// its wall.
		audioS.PlayOneShot (_cutie.aaa);
		_cutie.endVentilo ();
	}

	void endSurprise () {
		_cutie.endSurprise();
	}

	void playFootStep () {
		audioS.pitch = Random.Range (0.9f, 1.1f);
		audioS.PlayOneShot (_cutie.footStep);
	}

	void playNomnom () {
		audioS.pitch = Random.Range (0.9f, 1.1f);
		audioS.PlayOneShot (_cutie.nomnom);
	}

	void playNom () {
		audioS.pitch = Random.Range (0.9f, 1.1f);
		audioS.PlayOneShot (_cutie.nom);
	}

	void playAaa () {
		audioS.pitch = Random.Range (0.9f, 1.1f);
		audioS.PlayOneShot (_cutie.aaa);
	}
}
