/*
 * Runs a jump-and-flap flight for PJ, started by the space key through miFuncion. From the ground
 * it lowers gravity, plays lift-off animations and raises PJ through timed Invoke steps. In the
 * air, each call spends one of five flaps for a stronger one-second rise. StopFlying polls every
 * 0.2 seconds until the CharacterController is grounded, then restores gravity and blocks input
 * for 1.2 seconds before reset refills the flaps.
 */
using UnityEngine;

public class Vuela : MonoBehaviour {
	public GameObject PJ;
	public Animator myAnimator;
	public GameObject alas;
	public Animator misAlas;
	public Texture shot;
	private bool volando = false;
	private bool amunt = false;
	private bool relax = true;
	private int saltos = 5;
	private float salt = 11f;	
	private bool okey = true;

	void Start () {
		myAnimator = PJ.GetComponent<Animator> ();
		misAlas = alas.GetComponent<Animator> ();
	}
	
	void StopFlying()
	{
		CharacterController controller = PJ.GetComponent<CharacterController>();
		if(!controller.isGrounded)
		{
			Invoke("StopFlying",0.2f);
		}
		else
		{
			okey = false;
			volando = false;
			Invoke("reset",1.2f);
			myAnimator.SetInteger("Flying", 2);
			misAlas.SetBool("Fast",false);
			Physics.gravity = new Vector3(1,-9.81f,0);
		}
	}
	void SetInt()
	{
		Invoke ("Saltar", 0.4f);
		myAnimator.SetInteger("Flying", 3);
	}
	void Saltar()
	{
		salt = 11f;
		amunt = true;
		relax = true;
		Invoke("Avall",0.7f);
	}
	void Avall()
	{
		relax = true;
		amunt = false;
	}
	public void miFuncion(){
		if(okey)
		{
			// relax stays false from lift-off until Saltar runs, so no flap can start before the
			// first rise begins.
			if(volando && relax && saltos > 0)
			{
				saltos--;
				relax = false;
				misAlas.SetBool("Flap",true);
				Invoke ("DesFlap", 0.1f);
				salt = 15f;
				amunt = true;
				// The lift-off's pending Avall would cut this flap's rise short.
				CancelInvoke("Avall");
				Invoke("Avall",1);
				Invoke("StopFlying",1f);
			}
			CharacterController controller = PJ.GetComponent<CharacterController>();
			if (!volando && controller.isGrounded){
				myAnimator.SetInteger("Flying", 1);
				relax = false;
				Physics.gravity = new Vector3(1,-1,0);
				misAlas.SetBool("Fast",true);
				// Timeline from lift-off: SetInt at 0.2 s sets Flying to 3, Saltar at 0.6 s starts
				// rising at 11 units per second, Avall at 1.3 s ends the rise, and the first
				// landing check runs at 2 s.
				Invoke ("SetInt", 0.2f);
				volando = true;
				Invoke("StopFlying",2f);
			}
		}
	}
	void DesFlap(){
		misAlas.SetBool ("Flap", false);
	}
	void reset(){
		okey = true;
		saltos = 5;
	}
	void OnGUI(){
		if (volando) {
			if(saltos > 0)
			{
				// One icon is drawn per flap left, stacked 50 pixels apart; with three left, the
				// icons at 300, 250 and 200 pixels above the bottom appear.
				GUI.DrawTexture (new Rect (Screen.width - 50, Screen.height - 300, 40, 40), shot, ScaleMode.ScaleToFit, true, 0f);
			}
			if(saltos > 1)
			{
				GUI.DrawTexture (new Rect (Screen.width - 50, Screen.height - 250, 40, 40), shot, ScaleMode.ScaleToFit, true, 0f);
			}
			if(saltos > 2)
			{
				GUI.DrawTexture (new Rect (Screen.width - 50, Screen.height - 200, 40, 40), shot, ScaleMode.ScaleToFit, true, 0f);
			}
			if(saltos > 3)
			{
				GUI.DrawTexture (new Rect (Screen.width - 50, Screen.height - 150, 40, 40), shot, ScaleMode.ScaleToFit, true, 0f);
			}
			if(saltos > 4)
			{
				GUI.DrawTexture (new Rect (Screen.width - 50, Screen.height - 100, 40, 40), shot, ScaleMode.ScaleToFit, true, 0f);
			}
		}
	}
	void Update()
	{
		if(Input.GetKeyDown("space"))
		{
			miFuncion();
		}
		if (amunt)
		{
			PJ.transform.Translate (Vector3.up * Time.deltaTime * salt);
		}
	}
}
