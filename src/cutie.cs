/*
 * Moves a creature along the inside of four walls as a state machine keyed by the string
 * currentState. FixedUpdate handles walking, idling, approaching an interest point and snapping to
 * a wall while dragged. Mouse handlers and wall collisions switch between dragging, falling and
 * walking. checkIfInterest, duckie and animEvents call the public methods to enter or leave the
 * interest, surprise, eating and ventilo states. A coroutine started in Start reverses the walking
 * direction at random intervals, whatever the state.
 */
using UnityEngine;
using System.Collections;

public class cutie : MonoBehaviour {

	/// <summary>
	/// Index into walls. As FixedUpdate compares them, 0 and 3 are the lower and upper y limits,
	/// and 1 and 2 are the left and right x limits.
	/// </summary>
	private int currentWall;
	public Transform[] walls;
	public float speedWalk = 1f;
	public float responsivity = 1f;
	/// <summary>
	/// Signed speed along moveAxis. A direction switch negates both, so the creature slows through
	/// zero and then speeds up the other way instead of turning at once.
	/// </summary>
	private float actualSpeedWalk;
	private Vector3 moveAxis;
	/// <summary>
	/// Percent chance, tested once per physics step while walking, of stopping to idle; 0.2 means
	/// 0.2% per step.
	/// </summary>
	public float probaIdleOver100 = 0.2f;
	public float timeIdle = 3f;
	private float startIdle;
	public float timeSwitchAxisMin = 1.0f;
	public float timeSwitchAxisMax = 10.0f;
	private rotateAccordingly rotationScript;
	public Transform interest;
	private string typeOfInterest;
	private Animator animator;
	/// <summary>
	/// States with no branch in FixedUpdate (eating, ventilo, surprise, fall) leave movement to
	/// animation or physics until an event or collision changes the state.
	/// </summary>
	public string currentState = "fall";
	private float startTimeInterest = -10.0f;
	public float timeInterestBeforeAction = 1.5f;
	public Transform poufChute;
	public AudioClip footStep;
	public AudioClip nomnom;
	public AudioClip nom;
	public AudioClip aaa;
	public AudioClip secouay;
	/// <summary>
	/// Selects which half of the Animator speed range is used. updateMoveAxis sets it true only
	/// when it reverses the wall's default axis, and switchDirection toggles it.
	/// </summary>
	private bool rightDirection = true;
	private AudioSource audioS;

	// Use this for initialization
	void Start () {
		// cutie sets this script's tangentVector to the direction pointing from the current wall
		// into the area, for example up on wall 0.
		rotationScript = transform.GetChild (0).GetComponent<rotateAccordingly> ();
		animator = transform.Find ("GameObject").Find ("bestiole_rig").GetComponent<Animator> ();
		audioS = GameObject.Find ("cutieSounds").audio;

		StartCoroutine ("switchDirection");
	}

	void FixedUpdate () {
		if (currentState == "idle") {
			animator.SetBool ("isWalking", false);
			// After timeIdle seconds, walking resumes from rest.
			if (Time.time - startIdle > timeIdle) {
				currentState = "walk";
				actualSpeedWalk = 0;
			}
		} else if (currentState == "rapture") {
			animator.SetBool ("rapture", true);
			// While dragged, pulling it more than 0.3 units past a wall snaps it onto that wall
			// and resumes walking. The checks run right, left, top, bottom, so past a corner the
			// first match wins.
			if (transform.position.x > walls [2].position.x + 0.3f) {
				currentState = "walk";
				animator.SetBool ("rapture", false);
				transform.position = new Vector3 (walls [2].position.x, transform.position.y, transform.position.z);
				currentWall = 2;
				actualSpeedWalk = 0f;
				updateMoveAxis ();
				audio.Stop();
			} else if (transform.position.x < walls [1].position.x - 0.3f) {
				currentState = "walk";
				animator.SetBool ("rapture", false);
				transform.position = new Vector3 (walls [1].position.x, transform.position.y, transform.position.z);
				currentWall = 1;
				actualSpeedWalk = 0f;
				updateMoveAxis ();
				audio.Stop ();
			} else if (transform.position.y > walls [3].position.y + 0.3f) {
				currentState = "walk";
				animator.SetBool ("rapture", false);
				transform.position = new Vector3 (transform.position.x, walls [3].position.y, transform.position.z);
				currentWall = 3;
				actualSpeedWalk = 0f;
				updateMoveAxis();
				audio.Stop ();
			} else if (transform.position.y < walls [0].position.y - 0.3f) {
				currentState = "walk";
				animator.SetBool ("rapture", false);
				transform.position = new Vector3 (transform.position.x, walls [0].position.y, transform.position.z);
				currentWall = 0;
				actualSpeedWalk = 0f;
				updateMoveAxis();
				audio.Stop ();
			}
		} else if (currentState == "interest") {
			// On walls 0 and 3 it slides along x only; on walls 1 and 2 along y only, so it stays
			// on its wall.
			if (currentWall == 0 || currentWall == 3) {
				if (transform.position.x != interest.position.x) {
					// With factor Time.deltaTime, each step covers a fixed fraction of the
					// remaining gap, for example 2% at a 0.02 s step, so it closes in without
					// overshooting.
					transform.position = Vector3.Lerp (transform.position, new Vector3 (interest.position.x, transform.position.y, transform.position.z), Time.deltaTime);
				}
				// After timeInterestBeforeAction seconds the type is read from the interest
				// component itself: food starts eating, anything else starts ventilo. animEvents
				// later calls endEat or endVentilo.
				if (Time.time - startTimeInterest > timeInterestBeforeAction) {
					Debug.Log ("ACTION");
					if(interest.GetComponent<interest>().typeOfInterest == "food"){
						currentState = "eating";
						animator.SetTrigger("eat");
					} else {
						currentState = "ventilo";
						animator.SetTrigger("ventilo");
					}
				}
			} else if (currentWall == 1 || currentWall == 2) {
				if (transform.position.y != interest.position.y) {
					transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, interest.position.y, transform.position.z), Time.deltaTime);
				}
				if (Time.time - startTimeInterest > timeInterestBeforeAction) {
					Debug.Log ("ACTION");
					if(interest.GetComponent<interest>().typeOfInterest == "food"){
						currentState = "eating";
						animator.SetTrigger("eat");
					} else {
						currentState = "ventilo";
						animator.SetTrigger("ventilo");
					}
				}
			}
		} else if (currentState == "eating"){}
		else if (currentState == "walk") {
			animator.SetBool("isWalking", true);
			if(rightDirection){
				// Animator speed is 0.5 at rest. With rightDirection it rises to 1 at full speed,
				// otherwise it falls to 0, so half speed gives 0.75 or 0.25.
				animator.SetFloat("speed", 0.5f + actualSpeedWalk/speedWalk*0.5f);
			} else {
				animator.SetFloat("speed", 0.5f - actualSpeedWalk/speedWalk*0.5f);
			}
			// Entering idle doesn't stop this step; the speed update and the move below still run.
			if (Random.Range (0f, 100f) <= probaIdleOver100) {
					currentState = "idle";
					startIdle = Time.time;
				animator.SetBool ("isWalking", false);
				}
			// Speed climbs by responsivity per second up to speedWalk. After a switch it climbs
			// from a negative value, for example from -1 to 1 in 2 s with responsivity 1.
			if (actualSpeedWalk < speedWalk) {
					actualSpeedWalk = Mathf.Min (actualSpeedWalk + Time.deltaTime * responsivity, speedWalk);
				}
				// Kinematic while walking, so physics doesn't pull it off the wall. OnMouseUp and
				// endVentilo clear this to let it fly.
				rigidbody.isKinematic = true;
				transform.Translate (moveAxis * actualSpeedWalk * Time.fixedDeltaTime);
				// Passing the end of the current wall clamps the position onto the adjacent wall
				// and turns moveAxis along it, away from the corner. It also sets the matching
				// tangentVector and restores full positive speed, which cancels any slowdown from
				// a pending switch.
				if (currentWall == 0) {
					if (transform.position.x < walls [1].position.x) {
						transform.position = new Vector3 (walls [1].position.x, transform.position.y, transform.position.z);
						currentWall = 1;
						moveAxis = Vector3.up;
					rotationScript.tangentVector = Vector3.right;
						actualSpeedWalk = speedWalk;
					} else if (transform.position.x > walls [2].position.x) {
						transform.position = new Vector3 (walls [2].position.x, transform.position.y, transform.position.z);
						currentWall = 2;
						moveAxis = Vector3.up;
					rotationScript.tangentVector = -Vector3.right;
						actualSpeedWalk = speedWalk;
					}
				} else if (currentWall == 1) {
					if (transform.position.y < walls [0].position.y) {
						transform.position = new Vector3 (transform.position.x, walls [0].position.y, transform.position.z);
						currentWall = 0;
						moveAxis = Vector3.right;
					rotationScript.tangentVector = Vector3.up;
						actualSpeedWalk = speedWalk;
					} else if (transform.position.y > walls [3].position.y) {
						transform.position = new Vector3 (transform.position.x, walls [3].position.y, transform.position.z);
						currentWall = 3;
						moveAxis = Vector3.right;
					rotationScript.tangentVector = -Vector3.up;
						actualSpeedWalk = speedWalk;
					}
				} else if (currentWall == 2) {
					if (transform.position.y < walls [0].position.y) {
						transform.position = new Vector3 (transform.position.x, walls [0].position.y, transform.position.z);
						currentWall = 0;
						moveAxis = -Vector3.right;
					rotationScript.tangentVector = Vector3.up;
						actualSpeedWalk = speedWalk;
					} else if (transform.position.y > walls [3].position.y) {
						transform.position = new Vector3 (transform.position.x, walls [3].position.y, transform.position.z);
						currentWall = 3;
						moveAxis = -Vector3.right;
					rotationScript.tangentVector = -Vector3.up;
						actualSpeedWalk = speedWalk;
					}
				} else if (currentWall == 3) {
					if (transform.position.x < walls [1].position.x) {
						transform.position = new Vector3 (walls [1].position.x, transform.position.y, transform.position.z);
						currentWall = 1;
						moveAxis = -Vector3.up;
					rotationScript.tangentVector = Vector3.right;
						actualSpeedWalk = speedWalk;
					} else if (transform.position.x > walls [2].position.x) {
						transform.position = new Vector3 (walls [2].position.x, transform.position.y, transform.position.z);
						currentWall = 2;
						moveAxis = -Vector3.up;
					rotationScript.tangentVector = -Vector3.right;
						actualSpeedWalk = speedWalk;
					}
				} 
			}
	}

	IEnumerator switchDirection()
	{
		float timeStart = Time.time;
		while (true) {
						// No switch can happen in the first timeSwitchAxisMin seconds. After that,
						// each frame switches with a chance of 0.1 divided by the time left until
						// timeSwitchAxisMax, for example 2% at 5 s of 10. At timeSwitchAxisMax the
						// switch is forced.
						if (Time.time - timeStart > timeSwitchAxisMin && Time.time - timeStart < timeSwitchAxisMax && Random.Range (0f, timeSwitchAxisMax - (Time.time - timeStart))<= 0.1f) {
								moveAxis = -moveAxis;
								// Negating the speed along with the axis keeps the current
								// velocity, so the walk decelerates into the new direction.
								actualSpeedWalk = -actualSpeedWalk;
								timeStart = Time.time; 
						rightDirection = !rightDirection;
						} else if (Time.time - timeStart >= timeSwitchAxisMax){
								moveAxis = -moveAxis;
								actualSpeedWalk = -actualSpeedWalk;
								timeStart = Time.time;
						rightDirection = !rightDirection;
						}
						yield return null;
				}
	}

	/// <summary>
	/// A click enters rapture from any state, even eating, and plays the secouay clip on this
	/// object's own source.
	/// </summary>
	void OnMouseDown () {
		currentState = "rapture";
		audio.clip = secouay;
		audio.Play ();
	}

	void OnMouseDrag () {
		if (currentState == "rapture") {
			// The depth passed is the z distance from the camera, so the creature follows the
			// cursor in its own plane.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.position.z - Camera.main.transform.position.z));
		}
	}

	void OnMouseUp () {
		if (currentState == "rapture") {
			currentState = "fall";
			rigidbody.isKinematic = false;
			// The throw force is the latest mouse movement on each axis times 1000.
			rigidbody.AddForce (new Vector3 (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y"), 0f) * 1000);
			audio.Stop ();
		}
	}

	void OnCollisionEnter (Collision col) {
		if (col.collider.tag == "wall") 
		{
			// Wall contact ends only falling or dragging. The wall collider's name must be its
			// index "0" to "3", since int.Parse throws on any other text.
			if ((currentState == "fall" || currentState == "rapture")) {
				Debug.Log ("wallcollision");
				currentState = "walk";
				animator.SetBool ("rapture", false);
				currentWall = int.Parse(col.collider.name);
				updateMoveAxis ();
				audio.Stop();
			}
		}
	}

	void updateMoveAxis () {
		switch (currentWall) {
			case 0 :
				moveAxis = Vector3.right;
				rotationScript.tangentVector = Vector3.up;
				break;
			case 1 :
				moveAxis = -Vector3.up;
				rotationScript.tangentVector = Vector3.right;
				break;
			case 2 :
				moveAxis = Vector3.up;
				rotationScript.tangentVector = -Vector3.right;
				break;
			case 3 :
				moveAxis = -Vector3.right;
				rotationScript.tangentVector = -Vector3.up;
				break;
		}
		
		// After the wall's default axis is chosen, a coin flip reverses it; rightDirection records
		// whether it did.
		rightDirection = false;
		if (Random.Range (0, 2) == 0) {
			moveAxis = -moveAxis;
			rightDirection = true;
		}

		// Spawns the landing puff oriented by the wall's tangentVector.
		Instantiate (poufChute, transform.position, Quaternion.LookRotation (Vector3.forward, rotationScript.tangentVector));

	}

	public void SetupNewInterestPoint (Transform _point, string _typeOfInterest)
	{
		// Only a walking creature accepts a new point, so triggers during any other state are
		// ignored.
		if (currentState == "walk") {
			currentState = "interest";
			interest = _point;
			typeOfInterest = _typeOfInterest;
			startTimeInterest = Time.time;
		}
	}

	public void endEat ()
	{
		// Each finished action adds 7 to the glitch probability and breaks the interest point.
		GameObject.Find ("glitchManager").GetComponent<glitchManager>().ponctualGlitch();
		interest.GetComponent<interest>().trigger();
		currentState = "idle";
		startIdle = Time.time;
	}

	public void endVentilo ()
	{
		GameObject.Find ("glitchManager").GetComponent<glitchManager>().ponctualGlitch();
		interest.GetComponent<interest>().trigger();
		// Steps 0.5 units off the wall in world space, re-enables physics, then pushes it away
		// from the wall with a force of 700.
		transform.Translate(0.5f *rotationScript.tangentVector,Space.World);
		animator.SetTrigger("expulsion");
		rigidbody.isKinematic = false;
		currentState = "fall";
		rigidbody.AddForce(rotationScript.tangentVector * 700);
	}

	public void deconcentre(int wall) {
		// Surprise interrupts any state except fall and rapture, including eating and interest.
		if(currentState != "fall" && currentState != "rapture"){
			animator.SetTrigger("surprise");
			currentState = "surprise";
		}
	}

	public void endSurprise() {
		// Walking resumes with the axis and speed it had before.
		currentState = "walk";

	}

}
