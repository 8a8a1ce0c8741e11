using UnityEngine;

public class endcam : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Return or keypad Enter goes back to scene 0.
		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
			Application.LoadLevel(0);
		}
		else if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit ();
			Application.LoadLevel(0);
		}
	}
}
