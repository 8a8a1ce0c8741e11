/*
 * Shows this renderer only during a glitch. For timeGlitch seconds it sets _BumpMap to a random
 * texture from normals on each physics step, then hides the renderer again; normals must not be
 * empty.
 */
using UnityEngine;
using System.Collections;

public class glassGlitch : MonoBehaviour {

	public Texture2D[] normals;
	public float timeGlitch = 1.3f;

	// Use this for initialization
	void Start () {
		renderer.enabled = false;
	}

	public void glitch () {
		StartCoroutine ("haveGlitch");
	}

	IEnumerator haveGlitch () {
		float timeStart = Time.time;
		renderer.enabled = true;
		while (Time.time - timeStart < timeGlitch) {
			renderer.material.SetTexture("_BumpMap", normals[Random.Range(0, normals.Length)]);
			yield return new WaitForFixedUpdate();
		}
		renderer.enabled = false;
	}
}
