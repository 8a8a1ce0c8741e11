using UnityEngine;

public class checkIfInterest : MonoBehaviour {

	public float accuracy = 5.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {
		// Random.Range(0, accuracy) <= 1 gives a 1-in-accuracy chance per entry. With accuracy 5,
		// that is 20%.
		if (col.tag == "interestPoint" && !col.GetComponent<interest>().isWasted && Random.Range(0f,accuracy) <= 1f) {
			transform.parent.GetComponent<cutie>().SetupNewInterestPoint(col.transform, col.GetComponent<interest>().typeOfInterest);
		}
	}
}
