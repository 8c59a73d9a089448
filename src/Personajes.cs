/*
 * Shows one of the pj models at a time. Two OnGUI arrow buttons cycle through them and show the
 * matching name from nom, while touch input rotates the shown model or zooms the camera. Start
 * writes the current slot's saved name into the first entry, locks portrait orientation and picks
 * a night or day skybox from the local hour. On Android the Escape key loads the Main scene.
 */
using UnityEngine;

public class Personajes : MonoBehaviour {
	private const float TOUCH_POINT_SPACE = 1.0f;
	public Camera selectedCamera;
	public int speed = 4;	
	public float minPinchSpeed = 4.0f;
	public float varianceInDistance = 5.0f;
	private float touchDelta = 0.0f;
	private float speedTouch0 = 0.0f;
	private float speedTouch1 = 0.0f;
	private Vector2 prevDist = new Vector2(0,0);
	private Vector2 curDist = new Vector2(0,0);
	public Material dia;
	public Material noche;
	public GameObject[] pj;
	public GUISkin skin;
	private int pos;
	/// <summary>
	/// Names are matched to pj by index up to 6, so pj needs at least seven entries in the same
	/// order.
	/// </summary>
	private string[] nom = {"?","Flurry","Phyxius","Zapphire","Kery","Yuna","Árual"};
	// Use this for initialization
	void Start () {
		// Slot 0 shows the current slot's name ("Nombre" + slot) in place of the placeholder.
		nom[0] = PlayerPrefs.GetString("Nombre" + PlayerPrefs.GetInt("slot"));
		Screen.orientation = ScreenOrientation.Portrait;
		// HH gives the 24-hour hour, so hours 19 to 23 and 0 to 7 get the night skybox and 8 to 18
		// the day one.
		int tiempoInt = int.Parse(System.DateTime.Now.ToString("HH"));
		
		if( tiempoInt >= 19 || tiempoInt <= 7)
		{
			RenderSettings.skybox = noche;
		}
		else 
		{
			RenderSettings.skybox = dia;
		}
	}
	void OnGUI(){
		GUI.skin = skin;
		if (GUI.Button (new Rect (50, Screen.height - 200, 150, 60), "<")) {
			// Only the model at pos is hidden and its neighbour shown, which assumes only that one
			// is active; pressing < at 0 wraps to 6.
			pj[pos].SetActive (false);
			pos--;
			if (pos==-1){pos=6;}
			
			pj[pos].SetActive (true);
		}
		GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height - 200, 200, 60), nom[pos]); 
		if (GUI.Button (new Rect (Screen.width - 200, Screen.height - 200, 150, 60), ">")) {   
			pj[pos].SetActive (false);
			pos++;
			if (pos==7){pos=0;}
			pj[pos].SetActive(true);
		}
	}
	void Update()
	{
		// One moving finger rotates the shown model 5 degrees per frame about Y; a negative Mouse
		// X axis turns one way, zero or positive the other.
		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved) {
			if(Input.GetAxis("Mouse X") < 0)
			{
				pj[pos].transform.Rotate(new Vector3(0,5,0));
			}else{
				pj[pos].transform.Rotate(new Vector3(0,-5,0));
			}
		}
		else if( Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
		{
			curDist = Input.GetTouch(0).position - Input.GetTouch(1).position; //current distance between finger touches
			// Subtracting each deltaPosition recovers last frame's finger positions, so touchDelta
			// is how much the gap between the fingers grew this frame.
			prevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition)); //difference in previous locations using delta positions
			touchDelta = curDist.magnitude - prevDist.magnitude;
			speedTouch0 = Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
			speedTouch1 = Input.GetTouch(1).deltaPosition.magnitude / Input.GetTouch(1).deltaTime;
			
			// With varianceInDistance 5 and TOUCH_POINT_SPACE 1, fingers closing by 4 pixels or
			// more (touchDelta -10 gives -5) widen the view by speed; anything else, even a small
			// shrink, narrows it. Both need each finger faster than minPinchSpeed, and the result
			// stays clamped to 15..90.
			if ((touchDelta + varianceInDistance <=TOUCH_POINT_SPACE)&& (speedTouch0 > minPinchSpeed) && (speedTouch1 > minPinchSpeed)){
				selectedCamera.fieldOfView = Mathf.Clamp (selectedCamera.fieldOfView + speed,15,90);
			}if ((touchDelta + varianceInDistance > TOUCH_POINT_SPACE) && (speedTouch0 > minPinchSpeed) && (speedTouch1 > minPinchSpeed)){
				selectedCamera.fieldOfView = Mathf.Clamp (selectedCamera.fieldOfView - speed,15,90);
			}
		}
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) {
			
			Application.LoadLevel("Main");
			
		}
	}
}
