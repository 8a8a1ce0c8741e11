/*
 * A draggable toy that startles the cutie. Pressing makes its body kinematic and drags it with the
 * cursor; releasing throws it with physics. When it hits a wall, or is dragged more than 0.3 units
 * past one, it quacks and calls deconcentre on every collider named cutie within 4 units.
 */
using UnityEngine;

public class duckie : MonoBehaviour {

	private Transform[] walls;
	private Transform accentuation;
	private int currentWall;
	public AudioClip couac;

	// Use this for initialization
	void Start () {
		// Reads the cutie's walls array at start, so it uses the same wall order and indices.
		walls = GameObject.Find ("cutie").GetComponent<cutie> ().walls;
		accentuation = GameObject.Find ("accentuation").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Kinematic means it is being held. Dragging it past a wall drops it there before the
		// mouse is released, and because drag only moves a kinematic body, the cursor stops
		// carrying it.
		if (rigidbody.isKinematic) {
			if (transform.position.x > walls [2].position.x + 0.3f) {
				rigidbody.isKinematic = false;
				currentWall = 2;
				letsPlay(transform.position);
			} else if (transform.position.x < walls [1].position.x - 0.3f) {
				rigidbody.isKinematic = false;
				currentWall = 1;
				letsPlay(transform.position);
			}else if (transform.position.y > walls [3].position.y + 0.3f) {
				rigidbody.isKinematic = false;
				currentWall = 3;
				letsPlay(transform.position);
			} else if (transform.position.y < walls [0].position.y - 0.3f) {
				rigidbody.isKinematic = false;
				currentWall = 0;
				letsPlay(transform.position);
			}
		}
	}

	void OnMouseDown () {
		rigidbody.isKinematic = true;
	}
	
	void OnMouseDrag () {
		if (rigidbody.isKinematic) {
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.position.z - Camera.main.transform.position.z));
		}
	}
	
	void OnMouseUp () {
			rigidbody.isKinematic = false;
			// The throw force is the latest mouse movement on each axis times 1000.
			rigidbody.AddForce (new Vector3 (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y"), 0f) * 1000);
	}

	void OnCollisionEnter (Collision col) {
		if (col.collider.tag == "wall") {
			// The wall collider's name must parse as an int, or int.Parse throws.
			currentWall = int.Parse(col.collider.name);
			letsPlay(transform.position);
		}
	}


	void letsPlay (Vector3 position) {
		GameObject.Find ("cutieSounds").audio.PlayOneShot(couac);
		// Finds colliders within a radius of 4 of the toy. Only a collider
		// named exactly "cutie" reacts.
		foreach(Collider hit in Physics.OverlapSphere (transform.position, 4f)) {
			if(hit.name == "cutie") {
				hit.GetComponent<cutie>().deconcentre(currentWall);
			}
		}
	}
}
