using UnityEngine;

public class particleDestroyAfterPlay : MonoBehaviour {

	private ParticleSystem myPartcle;


	// Use this for initialization
	void Start () {
		myPartcle = GetComponent<ParticleSystem> ();
	}

	// Update is called once per frame
	void Update () {
		// Destroys the object once the particle system has no live particles left.
		if (!myPartcle.IsAlive ()) {
						Destroy (gameObject);
				}
	}
}
