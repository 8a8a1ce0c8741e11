/*
 * A point the cutie can eat or fan; a ventilo spins its blade until the point is used. trigger
 * marks it wasted and disables its collider, so checkIfInterest ignores it from then on. It then
 * plays its child particles, swaps the intact graphics for the broken ones, tilts the point up to
 * 10 degrees per axis and plays a random clip from sounds, which must not be empty.
 */
using UnityEngine;
using System.Collections;

public class interest : MonoBehaviour {

	public bool isWasted;
	public string typeOfInterest = "food";
	public AudioClip[] sounds;

	// Use this for initialization
	void Start () {
		if (typeOfInterest == "ventilo") {
			StartCoroutine ("rotateVentilo");
				}
	}

	public void trigger ()
	{
				isWasted = true;
				collider.enabled = false;
		foreach (ParticleSystem _part in transform.GetComponentsInChildren<ParticleSystem>()) {
						_part.Play ();
				}
		// Any type other than food is treated as a ventilo and needs that child path.
		if (typeOfInterest == "food") {
			transform.Find("graphics/resistance3").renderer.enabled = false;
			transform.Find("graphics_broken/resistance3").renderer.enabled = true;
		} else {
			transform.Find("graphics/cadre_ventilateur/ventilateur").renderer.enabled = false;
			transform.Find("graphics/cadre_ventilateur/ventilateur_broken").renderer.enabled = true;
		}
		transform.Rotate(new Vector3(Random.Range(-10f, 10f), Random.Range(-10f, 10f),Random.Range(-10f, 10f)));
		Camera.main.audio.PlayOneShot (sounds[Random.Range (0, sounds.Length)]);
		}

	IEnumerator rotateVentilo () {
		Transform vent = transform.Find("graphics").Find ("cadre_ventilateur").Find ("ventilateur");
		while (!isWasted) {
			// The blade turns 360 degrees per second.
			vent.Rotate(Vector3.forward * Time.deltaTime * 360);
			yield return null;
		}
	}
}
