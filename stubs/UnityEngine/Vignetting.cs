// A stand-in for the engine's Vignetting image effect (standard assets): it keeps its value and renders nothing.
using UnityEngine;

public class Vignetting : MonoBehaviour {
	public float chromaticAberration;
}
