/*
 * Each glitch renders the toRender camera once and shows this object's renderer for timeGlitch
 * seconds. It sets the mesh to a random entry of meshes at the start and after each quarter.
 * isGlitching makes calls during a running glitch do nothing; with meshes empty the current mesh
 * stays.
 */
using UnityEngine;
using System.Collections;

public class glitch1_renderTexture : MonoBehaviour {

	private Camera renderCam;
	private bool isGlitching;
	public Mesh[] meshes;
	public float timeGlitch = 1f;
	// Use this for initialization
	void Start () {
		renderCam = GameObject.Find ("toRender").camera;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void glitch () {
		if (!isGlitching) {
			StartCoroutine ("glitchCoroutine");
			isGlitching = true;
		}
	}
	
	IEnumerator glitchCoroutine ()
	{
		// The camera is rendered only here, once at the start of the glitch.
		renderCam.Render();
		if (meshes.Length > 0) {
						transform.GetComponent<MeshFilter> ().mesh = meshes [Random.Range(0, meshes.Length)];
				}
		renderer.enabled = true;
		// For example, timeGlitch 1 gives four 0.25 s segments.
		yield return new WaitForSeconds(timeGlitch/4f);
		if (meshes.Length > 0) {
						transform.GetComponent<MeshFilter> ().mesh = meshes [Random.Range(0, meshes.Length)];
				}
		yield return new WaitForSeconds(timeGlitch/4f);
		if (meshes.Length > 0) {
						transform.GetComponent<MeshFilter> ().mesh = meshes [Random.Range(0, meshes.Length)];
				}
		yield return new WaitForSeconds(timeGlitch/4f);
		if (meshes.Length > 0) {
						transform.GetComponent<MeshFilter> ().mesh = meshes [Random.Range(0, meshes.Length)];
				}
		yield return new WaitForSeconds(timeGlitch/4f);
		renderer.enabled = false;
		isGlitching = false;
	}
}
