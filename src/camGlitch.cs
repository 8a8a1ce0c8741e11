/*
 * Blanks the view by disabling this object's camera for timeGlitch seconds each time glitch is
 * called.
 */
using UnityEngine;
using System.Collections;

public class camGlitch : MonoBehaviour {

	public float timeGlitch = 1.2f;

	public void glitch () {
		StartCoroutine("haveGlitch");
	}

	IEnumerator haveGlitch ()
	{
		camera.enabled = false;
		yield return new WaitForSeconds(timeGlitch);
		camera.enabled =true;
	}
}
