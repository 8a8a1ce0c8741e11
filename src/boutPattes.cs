/*
 * Keeps this object near bestiole_rig on x and y. Each frame, if it is more than 0.6 units off on
 * an axis, it moves 0.5 units along its own right or up axis: positive when it is below the rig's
 * coordinate, negative when above.
 */
using UnityEngine;

public class boutPattes : MonoBehaviour {

	private Transform body;

	// Use this for initialization
	void Start () {
		body = GameObject.Find ("bestiole_rig").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x < body.position.x - 0.6f) {
			transform.Translate (0.5f*Vector3.right);
		} else if (transform.position.x > body.position.x + 0.6f) {
			transform.Translate (0.5f*-Vector3.right);
		}

		if (transform.position.y < body.position.y - 0.6f) {
			transform.Translate (0.5f*Vector3.up);
		} else if (transform.position.y > body.position.y + 0.6f) {
			transform.Translate (0.5f*-Vector3.up);
		}
	}
}
