/*
 * Steers an NPC toward story targets by reacting to trigger collisions, with the behaviour chosen
 * by the saved level of the current save slot. OnTriggerEnter reads that level and then does one
 * of four things: it turns the NPC to face its target (yaw only), stops it through a delayed
 * stopme call, teleports it, or clears the stop and busca flags. In a fixed set of levels,
 * OnTriggerExit sets busca so that Update keeps facing Alfa every frame until an Alfa trigger is
 * entered again. OnTriggerExit and stopme use the level cached by the last qualifying
 * OnTriggerEnter.
 */
using UnityEngine;
using UnityEngine.UI;

public class NPCCollider : MonoBehaviour
{

	/// <summary>
	/// Static, so one value is shared by all NPCCollider instances; here it is only read, in
	/// OnTriggerExit.
	/// </summary>
	public static bool parata = false;
	public GameObject Alfa;
	public GameObject camara;
	public GameObject EA;
	public GameObject casaYuna;
	public GameObject casaPhyxius;
	public GameObject casaZapphire;
	public GameObject Zapphire;
	private Animator myAnimator;
	/// <summary>
	/// Level cached on each trigger entry while the camera is disabled; read later by OnTriggerExit
	/// and stopme.
	/// </summary>
	private int lvl;
	/// <summary>
	/// Set once a target is reached in levels that test it, so further triggers neither re-aim the
	/// NPC nor re-schedule stopme until a later level clears it.
	/// </summary>
	private bool stop;
	/// <summary>
	/// True while Update should keep the NPC turned toward Alfa each frame.
	/// </summary>
	private bool busca;

	// Use this for initialization
	void Start ()
	{
		// The Animator must be on this same object; the VSpeed and Run parameters are driven
		// through it.
		myAnimator = GetComponent<Animator> ();
	}
	
	void OnTriggerEnter (Collider hit)
	{
		// Triggers are ignored while the Camera on camara is enabled, and lvl is not refreshed
		// either.
		if (!camara.GetComponent<Camera> ().enabled) {
			// The key is built from the slot number, so slot 2 reads "nivel2"; levels with no case
			// below do nothing.
			lvl = PlayerPrefs.GetInt ("nivel" + PlayerPrefs.GetInt ("slot"));
			switch (lvl) {
			case 1:
				if (hit.tag == "casaAlfa") {
					// stopme runs half a second later, so the NPC keeps moving briefly after
					// reaching casaAlfa.
					Invoke ("stopme", 0.5f);
				}
				break;


			case 5:
				// stop makes arrival act only once; later triggers in this level neither
				// re-schedule stopme nor re-aim.
				if (hit.tag == "EA" && !stop) {
					Invoke ("stopme", 0.5f);
					stop = true;

				} else if (!stop) {
					transform.LookAt (EA.transform);
					// LookAt can tilt the NPC toward a target at another height; rebuilding the
					// angles from yaw alone keeps it upright, and every facing step below does the
					// same.
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 6:
				// Unlike the other house levels, arrival here zeroes VSpeed at once and moves the
				// NPC to the fixed spot (632, 40, -118) without stopme; stop is cleared after
				// either branch.
				if (hit.tag == "casaYuna") {
					myAnimator.SetFloat ("VSpeed", 0);
					transform.position = new Vector3 (632, 40, -118);

				} else {
					transform.LookAt (casaYuna.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				stop = false;
				break;
			case 7:
				// Cases that only clear stop or busca drop flags left set by an earlier arrival,
				// so later levels that test them steer again.
				stop = false;
				break;
			case 8:
				if (hit.tag == "casaPhyxius") {
					Invoke ("stopme", 0.2f);
					stop = true;
				} else if (!stop) {
					transform.LookAt (casaPhyxius.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 9:
				stop = false;
				break;
			case 12:
				if (hit.tag == "casaZapphire") {
					Invoke ("stopme", 0.2f);
					stop = true;
				} else if (!stop) {
					transform.LookAt (casaZapphire.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 13:
				stop = false;
				break;
			case 14:
				// Arrival sets no stop here, so any later Alfa trigger schedules stopme again.
				if (hit.tag == "Alfa") {
					Invoke ("stopme", 0.2f);
				}
				break;
			case 15:
				if (hit.tag == "casaYuna") {
					Invoke ("stopme", 0.2f);
					stop = true;
					// The teleport happens at once, while stopme still follows 0.2 seconds later.
					transform.position = new Vector3 (632, 40, -118);
				} else if (!stop) {
					transform.LookAt (casaYuna.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 16:
				stop = false;
				break;
			case 17:
				// In these follow levels, touching Alfa zeroes VSpeed and ends the per-frame
				// facing, and any other trigger only re-aims at Alfa; OnTriggerExit restarts the
				// follow when Alfa is left.
				if (hit.tag == "Alfa") {
					
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 18:
				busca = false;
				break;

			case 19:
				if (hit.tag == "Alfa") {
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 20:
				busca = false;
				break;
			case 21:
				if (hit.tag == "casaYuna") {
					Invoke ("stopme", 0.2f);
					stop = true;
					transform.position = new Vector3 (632, 40, -118);
				} else if (!stop) {
					transform.LookAt (casaYuna.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 22:
				busca = false;
				stop = false;
				break;
			case 23:
				if (hit.tag == "Alfa") {
					
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 24:
				if (hit.tag == "Alfa") {
					
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 25:
				if (hit.tag == "Alfa") {
					
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 26:
				busca = false;
				break;

			case 30:
				if (hit.tag == "Alfa") {
					
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 31:
				if (hit.tag == "Alfa") {
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 32:
				busca = false;
				stop = false;
				break;
			case 37:
				if (hit.tag == "casaYuna") {
					Invoke ("stopme", 0.2f);
					stop = true;
					transform.position = new Vector3 (632, 40, -118);
				} else if (!stop) {
					transform.LookAt (casaYuna.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 38:
				if (hit.tag == "Alfa") {
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 39:
				if (hit.tag == "Alfa") {
					
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 40:
				if (hit.tag == "Alfa") {
					
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 41:
				busca = false;
				break;
			case 43:
				if (hit.tag == "Alfa") {
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 44:
				busca = false;
				break;
			case 51:
				if (hit.tag == "Alfa") {
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 52:
				busca = false;
				break;
			case 53:
				if (hit.tag == "Alfa") {
					myAnimator.SetFloat ("VSpeed", 0);
					busca = false;
				} else {
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break; 
			case 54:
				busca = false;
				stop = false;
				break;
			case 56:
				if (hit.tag == "casaYuna") {
					Invoke ("stopme", 0.2f);
					stop = true;
					transform.position = new Vector3 (632, 40, -118);
				} else if (!stop) {
					transform.LookAt (casaYuna.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 57:
				busca = false;
				stop = false;
				break;
			case 61:
				if (hit.tag == "casaYuna") {
					Invoke ("stopme", 0.2f);
					stop = true;
					transform.position = new Vector3 (632, 40, -118);
				} else if (!stop) {
					transform.LookAt (casaYuna.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}
				break;
			case 62:
				stop = false;
				break;
			case 64:
				// Reaching salida moves the NPC to the fixed spot, ends Run and clears the static
				// flag Colliders.yunamove; other tags do nothing.
				if (hit.tag == "salida") {
					transform.position = new Vector3 (632, 40, -118);
					myAnimator.SetBool ("Run", false);	
					Colliders.yunamove = false;
				}
				break;
			case 65:
				if (hit.tag == "salida") {
					transform.position = new Vector3 (632, 40, -118);
					myAnimator.SetBool ("Run", false);
					Colliders.yunamove = false;
				}
				break;
			}
	 }
	}

	void OnTriggerExit (Collider hit)
	{
		// While parata is true, leaving Alfa never re-arms the follow.
		if (!parata) {
			// These are exactly the levels whose enter case stops on Alfa. lvl changes only on a
			// trigger entry with the camera disabled, so a new level takes effect here only after
			// such an entry.
			if (lvl == 17 || lvl == 19 || lvl == 23 || lvl == 24 || lvl == 25 || lvl == 30 || lvl == 31 || lvl == 38 || lvl == 39 || lvl == 40 || lvl == 43 || lvl == 51 || lvl == 53) {
				if (hit.tag == "Alfa") {
					busca = true;
					transform.LookAt (Alfa.transform);
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
					// Leaving Alfa sets VSpeed back to 0.9 and turns on busca so Update keeps the
					// NPC facing Alfa.
					myAnimator.SetFloat ("VSpeed", 0.9f);
				}
			}
		}



	}
	void Update ()
	{
		// Runs every frame while following, using the same yaw-only facing.
		if (busca) {
			transform.LookAt (Alfa.transform);
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		}	
	}
	/// <summary>
	/// Reached only through Invoke by name, so renaming it breaks every scheduled stop. It zeroes
	/// VSpeed and faces Alfa; in level 12 it then faces Zapphire with a full LookAt that is not
	/// flattened to yaw.
	/// </summary>
	void stopme ()
	{
		myAnimator.SetFloat ("VSpeed", 0);
		transform.LookAt (Alfa.transform);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		if (lvl == 12) {
			transform.LookAt (Zapphire.transform);
		}
	}
}
