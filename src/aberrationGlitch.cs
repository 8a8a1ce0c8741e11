/*
 * Drives a short chromatic-aberration burst on the Vignetting component of the same object. glitch
 * starts a coroutine that sets the value to 20, 15 and 14 on successive physics steps, holds 14
 * for three more steps, then sets 22 and 19, holds 19 until timeGlitch seconds have passed, and
 * eases out through 7 and 10 to 0.
 */
using UnityEngine;
using System.Collections;

public class aberrationGlitch : MonoBehaviour {

	private Vignetting aberrationScript;
	public float timeGlitch = 1.5f;

	// Called before the first frame update
	void Start () {
		aberrationScript = transform.GetComponent<Vignetting>();
	}

	public void glitch () {
		StartCoroutine ("haveGlitch");
	}

	IEnumerator haveGlitch () {
		float timeStart = Time.time;
		aberrationScript.chromaticAberration = 20f;
		yield return new WaitForFixedUpdate ();
		aberrationScript.chromaticAberration = 15f;
		yield return new WaitForFixedUpdate ();
		aberrationScript.chromaticAberration = 14f;
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();
		aberrationScript.chromaticAberration = 22f;
		yield return new WaitForFixedUpdate ();
		aberrationScript.chromaticAberration = 19f;
		// Elapsed time counts from the first step, so the earlier steps use up part of timeGlitch.
		while (Time.time - timeStart < timeGlitch) {
			yield return new WaitForFixedUpdate ();
		}
		aberrationScript.chromaticAberration = 7f;
		yield return new WaitForFixedUpdate ();
		aberrationScript.chromaticAberration = 10f;
		yield return new WaitForFixedUpdate ();
		aberrationScript.chromaticAberration = 0f;

	}
}
