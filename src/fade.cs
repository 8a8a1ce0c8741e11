/*
 * Fades this sprite to invisible over timeFade seconds, then disables its renderer. Alpha is 1
 * minus the elapsed fraction, for example 0.5 at 0.4 s of 0.8, whatever the starting alpha.
 */
using UnityEngine;
using System.Collections;

public class fade : MonoBehaviour {

	private SpriteRenderer spritrend;
	public float timeFade = 0.8f;


	void Start () {
		spritrend = GetComponent<SpriteRenderer> ();
		StartCoroutine ("fadeee");
	}

	IEnumerator fadeee () {
		float timeStart = Time.time;
		Color _col = spritrend.color;
		while (Time.time - timeStart < timeFade) {
			spritrend.color = new Color (_col.r,_col.g,_col.b,1f-(Time.time-timeStart)/timeFade);
			yield return null;
		}
		spritrend.color = Color.clear;
		spritrend.enabled = false;
	}
}
