using UnityEngine;

public class particleDestroyAfterPlay : MonoBehaviour {

	private ParticleSystem myParticle;


	// Use this for initialization
	void Start () {
		myParticle = GetComponent<ParticleSystem> ();
	}

	// Update is called once per frame
	void Update () {
		// Destroys the object once the particle system has no live particles left.
		if (!myParticle.IsAlive ()) {
						Destroy (gameObject);
				}
	}
}
