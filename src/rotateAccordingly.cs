using UnityEngine;

/// <summary>
/// Turns this object so that its up lies along tangentVector, the inward direction of the creature's wall.
/// </summary>
public class rotateAccordingly : MonoBehaviour {

	public Vector3 tangentVector = Vector3.up;

	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.LookRotation (Vector3.forward, tangentVector);
	}
}
