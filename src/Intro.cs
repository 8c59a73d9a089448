/*
 * Runs a title screen built with immediate-mode GUI, where a set of boolean flags picks which
 * single view OnGUI draws: the main menu, save slots, a character viewer, settings or a map. Start
 * picks the skybox from the clock, reads the last slot and its name from PlayerPrefs, and seeds
 * default settings on first run. Menu buttons clear menu and set one view flag, and Back buttons
 * and Escape in Update set them back. Update also handles drag rotation and pinch zoom while the
 * character viewer is open, and a double Escape on the main menu quits.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class Intro : MonoBehaviour
{
		public Camera c;
		public GameObject canv, estatua;
		public GameObject[] pj;
		public Texture logo, mapa;
		public Material dia, noche;
		private string nombrePJ;
		TouchScreenKeyboard keyboard;
		private Animator anim;
		private bool personajes, menu = true, addGame = true;
		public GUISkin miSkin;
		/// <summary>
		/// Names shown under the character viewer, indexed by pos; Start replaces entry 0 with the
		/// saved character's name, and entry 7 stays "?" until that character is reached unlocked.
		/// </summary>
		private string[] nom = new string[]{"?", "Flurry", "Phyxius", "Zapphire", "Kery", "Yuna", "Árual", "?"};

		// Rotacion y Zoom
		public int speed = 4;
		/// <summary>
		/// Both fingers must move faster than this, in pixels per second, for a pinch to change the
		/// field of view.
		/// </summary>
		public float minPinchSpeed = 4f;
		/// <summary>
		/// Added to the change in finger distance before comparing with 1, so with 5 a pinch counts
		/// as closing only when the fingers come 4 or more pixels closer in a frame; anything else
		/// zooms in.
		/// </summary>
		public float varianceInDistance = 5f;
		private Vector2 prevDist = new Vector2(0f, 0f);
		private Vector2 curDist = new Vector2(0f, 0f);
		private float touchDelta = 0f, speedTouch0 = 0f, speedTouch1 = 0f;
		
		/// <summary>
		/// Index into pj and nom, kept in 0 to 7 by the wrapping in the arrow buttons.
		/// </summary>
		private int pos;
		/// <summary>
		/// Camera position saved on entering the character viewer so leaving can restore it after
		/// vertical drags.
		/// </summary>
		private Vector3 camPos;
		/// <summary>
		/// Save slot 1 to 3; 0, which GetInt returns when no key exists, means no game has been
		/// saved.
		/// </summary>
		private int slot;
		/// <summary>
		/// View flags: OnGUI draws just the first true one in the order menu, slots, personajes,
		/// ajustes, showmap; sure marks that Escape has been pressed once on the main menu.
		/// </summary>
		private bool newGame, slots, ajustes, sure = false, bloqueado, showmap;

		void Start ()
		{			
				anim = GetComponent<Animator> ();	
				// Restarts the current state on every layer at a random normalized time, so the
				// animation does not begin at its first frame.
				anim.Play (anim.GetCurrentAnimatorStateInfo (0).fullPathHash, -1, Random.Range (0.0f, 1.0f));
				Colliders.check = true;		
				// systemMemorySize is in megabytes; devices under 600 get the lowest quality
				// level.
				if (SystemInfo.systemMemorySize < 600)
						QualitySettings.SetQualityLevel (0);
				// Ambient Light
				int h = int.Parse (System.DateTime.Now.ToString ("HH")); // obtiene la Hora actual
				// Hours 19 through 23 and 0 through 7 use the night skybox; for example 7 gives
				// noche and 8 gives dia.
				if (h >= 19 || h <= 7)
						RenderSettings.skybox = noche;
				else
						RenderSettings.skybox = dia;
				canv.SetActive (false);
				c.enabled = true;
				slot = PlayerPrefs.GetInt ("slot");
				// A positive slot means a game was saved; otherwise the load button is hidden.
				if (slot > 0) {
						if (PlayerPrefs.GetString ("Nombre" + slot) == string.Empty) {
								nombrePJ = "Sin nombre";
						} else {
								nombrePJ = PlayerPrefs.GetString ("Nombre" + slot);
						}
						// The saved character's name replaces the first entry shown in the viewer.
						nom [0] = nombrePJ;
				} 
				else
					addGame = false;
				
				// GetInt returns 0 when the key is missing, so this seeds defaults only on first
				// run; afterwards sound is 1 for on and 2 for off.
				if (PlayerPrefs.GetInt ("sound") == 0) {
						PlayerPrefs.SetInt ("sound", 1);
						PlayerPrefs.SetInt ("autosave", 1);
						PlayerPrefs.SetInt ("palabrotas", 2);
						PlayerPrefs.SetInt ("camara", 0);
				}
				   // Applies the stored sound setting at startup; the settings view changes it
				   // later.
				   if (PlayerPrefs.GetInt ("sound") == 1) 
					   AudioListener.volume = 1f;
					else 
						AudioListener.volume = 0f;
		}

		void OnGUI ()
		{
				if (menu) {
						// GUI
						GUI.skin = miSkin;						
						GUI.DrawTexture (new Rect (10f, 10f, Screen.width * 0.15f, Screen.width * 0.15f), logo, ScaleMode.ScaleToFit, true, 0);
						if (GUI.Button (new Rect (Screen.width - 250, Screen.height - 220, 250, 60), "Nueva Partida")) {								
								slots = true;
								menu = false;		
								newGame = true;
								// Every menu button clears sure, so a single Escape after
								// returning to the menu does not quit.
								sure = false;
						}	
						if (addGame && GUI.Button (new Rect (Screen.width - 250, Screen.height - 80, 250, 60), "Cargar Partida")) {					
								slots = true;
								menu = false;		
								sure = false;
						}	
						if (GUI.Button (new Rect (Screen.width - 250, Screen.height - 150, 250, 60), "Personajes")) {	
								personajes = true;
								estatua.SetActive (false);
								anim.SetBool ("movin", false);
								pos = 0;
								bloqueado = false;
								// Saved so that Back or Escape can put the camera back.
								camPos = c.transform.position;
								pj [0].SetActive (true);
								menu = false;	
								sure = false;
						}				
						if (GUI.Button (new Rect (10, Screen.height - 150, 300, 60), "Mapa")) {		
								showmap = true;				
								menu = false;
								sure = false;
						}				
						if (GUI.Button (new Rect (10, Screen.height - 80, 300, 60), "Opciones")) {								
								ajustes = true;
								menu = false;	
								sure = false;
						}				
				} else if (slots) {
						// GUI
						GUI.skin = miSkin;						
						GUI.DrawTexture (new Rect (10f, 10f, Screen.width * 0.15f, Screen.width * 0.15f), logo, ScaleMode.ScaleToFit, true, 0);
						if (GUI.Button (new Rect (Screen.width - 350, Screen.height - 300, 350, 60), "Atrás")) {								
								slots = false;
								menu = true;		
								newGame = false;
						}	
						// Each of the three slots repeats this block with its own keys and button
						// row.
						string n = PlayerPrefs.GetString ("Nombre1");
						// Evaluates as (addGame and name longer than one character) or newGame:
						// loading lists only filled slots, while a new game lists all three, empty
						// ones labelled "Vacío".
						if (addGame && n.Length > 1 || newGame) {
								if (n.Length < 1)
										n = "Vacío";
								else
										n = n + " (" + PlayerPrefs.GetString ("fecha1") + ")";
								if (GUI.Button (new Rect (Screen.width - 350, Screen.height - 220, 350, 60), n)) {
										slot = 1; 
										// On Android a new game waits for the touch keyboard, and
										// the name is stored later when the keyboard reports done;
										// loading disables the camera and leaves the slot view.
										if (newGame)
												keyboard = TouchScreenKeyboard.Open ("Nombre del personaje");
										else {c.enabled = false; slots = false;}
										PlayerPrefs.SetInt ("slot", slot);
					// Off Android no keyboard input is awaited: a new game is written at once with
					// level 0 and the name "Partida".
					if (Application.platform != RuntimePlatform.Android)
					    {c.enabled = false; slots = false;
						if (newGame)
					      {
							PlayerPrefs.SetInt("nivel"+slot,0);
							PlayerPrefs.SetString("Nombre"+slot,"Partida");
					      }}
									}
						} 
						n = PlayerPrefs.GetString ("Nombre2");
						if (addGame && n.Length > 1 || newGame) {
								if (n.Length < 1)
										n = "Vacío";
								else
										n = n + " (" + PlayerPrefs.GetString ("fecha2") + ")";
								if (GUI.Button (new Rect (Screen.width - 350, Screen.height - 150, 350, 60), n)) {
										slot = 2; 
										if (newGame)
												keyboard = TouchScreenKeyboard.Open ("Nombre del personaje");
										else {c.enabled = false; slots = false;}
										PlayerPrefs.SetInt ("slot", slot);
					if (Application.platform != RuntimePlatform.Android)
					    {c.enabled = false; slots = false;
						if (newGame)
					      {
							PlayerPrefs.SetInt("nivel"+slot,0);
							PlayerPrefs.SetString("Nombre"+slot,"Partida");
					      }}
									}
						} 
						n = PlayerPrefs.GetString ("Nombre3");
						if (addGame && n.Length > 1 || newGame) {
								if (n.Length < 1)
										n = "Vacío";
								else
										n = n + " (" + PlayerPrefs.GetString ("fecha3") + ")";
								if (GUI.Button (new Rect (Screen.width - 350, Screen.height - 80, 350, 60), n)) {
										slot = 3; 
										if (newGame)
												keyboard = TouchScreenKeyboard.Open ("Nombre del personaje");
										else {c.enabled = false; slots = false;}
										PlayerPrefs.SetInt ("slot", slot);
					if (Application.platform != RuntimePlatform.Android)
					    {c.enabled = false; slots = false;
						if (newGame)
					      {
							PlayerPrefs.SetInt("nivel"+slot,0);
							PlayerPrefs.SetString("Nombre"+slot,"Partida");
					      }}
									}
						} 
						// Polled on every OnGUI pass until the keyboard closes; it then resets the
						// chosen slot's level and stores the name cut to 19 characters, so a
						// 25-character entry keeps its first 19.
						if (Application.platform == RuntimePlatform.Android && keyboard != null && keyboard.done){
						PlayerPrefs.SetInt("nivel"+slot,0);
						if (keyboard.text.Length>19)
						nombrePJ=keyboard.text.Substring (0, 19);
						else
						nombrePJ=keyboard.text;
					    PlayerPrefs.SetString("Nombre"+slot,nombrePJ);
						// With the camera off and every view flag false, OnGUI no longer draws
						// anything.
						c.enabled = false; slots = false;
					}
				} else if (personajes) {
						// GUI
						GUI.skin = miSkin;						
						GUI.DrawTexture (new Rect (10f, 10f, Screen.width * 0.15f, Screen.width * 0.15f), logo, ScaleMode.ScaleToFit, true, 0);
						if (bloqueado)
								GUI.Label (new Rect (Screen.width / 2 - 300, 10, 600, 50), "Bloqueado");
						// Back must undo everything entering this view changed, including the
						// pinch-zoom field of view and the drag's camera move.
						if (GUI.Button (new Rect (Screen.width - 250, 100, 250, 60), "Atrás")) {									
								menu = true;		
								personajes = false;
								estatua.SetActive (true);
								anim.SetBool ("movin", true);
								pj [pos].SetActive (false);
								c.fieldOfView = 60;
								c.transform.position = camPos;
						}
						// Stepping back from 0 wraps to 7; stepping forward from 7 wraps to 0.
						if (GUI.Button (new Rect (50, Screen.height - 100, 150, 60), "<")) {
								pj [pos].SetActive (false);	
								pos--;
								if (pos == -1)
										pos = 7;
								// Entry 0 is always available; the others need PlayerPrefs
								// "pj"+pos set to 1. A locked entry shows no model, only its name
								// and the "Bloqueado" label.
								if (PlayerPrefs.GetInt ("pj" + pos) == 1 || pos == 0) {
										if (pos == 7)
												nom [7] = "Ako";
										bloqueado = false;
										pj [pos].SetActive (true);	
								} else
										bloqueado = true;
						}
						GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height - 100, 200, 60), nom [pos]);
						if (GUI.Button (new Rect (Screen.width - 200, Screen.height - 100, 150, 60), ">")) {
								pj [pos].SetActive (false);	
								pos++;
								if (pos == 8)
										pos = 0;
								if (PlayerPrefs.GetInt ("pj" + pos) == 1 || pos == 0) {			
										// Reaching 7 unlocked, either way, reveals the last name.
										// Once set, it stays in nom.
										if (pos == 7)
												nom [7] = "Ako";
					
										bloqueado = false;
										pj [pos].SetActive (true);	
								} else
										bloqueado = true;
						}
				} else if (ajustes) {					
						// GUI
						GUI.skin = miSkin;						
						GUI.DrawTexture (new Rect (10f, 10f, Screen.width * 0.15f, Screen.width * 0.15f), logo, ScaleMode.ScaleToFit, true, 0);
						if (GUI.Button (new Rect (Screen.width - 400, Screen.height - 370, 400, 60), "Atrás")) {									
								ajustes = false;
								menu = true;		
						}
						// Each toggle rebuilds its label from PlayerPrefs on every pass, so the
						// stored value is the only state.
						string valor = "Sí";
						// Any value other than 2, including the missing-key 0, reads as on.
						if (PlayerPrefs.GetInt ("sound") == 2)
								valor = "No";
						if (GUI.Button (new Rect (Screen.width - 400, Screen.height - 290, 400, 60), "Sonido Activado : " + valor)) {	
								if (valor == "No") {
										PlayerPrefs.SetInt ("sound", 1);
										valor = "Sí";
										AudioListener.volume = 1f;
								} else {
										// Volume changes take effect immediately, not only on the
										// next start.
										PlayerPrefs.SetInt ("sound", 2);
										valor = "No";
										AudioListener.volume = 0f;
								}
						}
						valor = "Sí";
						if (PlayerPrefs.GetInt ("autosave") == 2)
								valor = "No";
						if (GUI.Button (new Rect (Screen.width - 400, Screen.height - 220, 400, 60), "Auto guardado : " + valor)) {	
								if (valor == "No") {
										PlayerPrefs.SetInt ("autosave", 1);
										valor = "Sí";
								} else {
										PlayerPrefs.SetInt ("autosave", 2);
										valor = "No";
								}
						}
						// Unlike the other toggles this one reads as off by default: only 1 shows
						// "Sí".
						valor = "No";
						if (PlayerPrefs.GetInt ("palabrotas") == 1)
								valor = "Sí";
						if (GUI.Button (new Rect (Screen.width - 400, Screen.height - 150, 400, 60), "Palabrotas : " + valor)) {									
								if (valor == "No") {
										PlayerPrefs.SetInt ("palabrotas", 1);
										valor = "Sí";
								} else {
										PlayerPrefs.SetInt ("palabrotas", 2);
										valor = "No";
								}
						} 	
						// Clicking cycles Cerca (1) to Normal (0) to Lejos (2) and back to Cerca.
						if (PlayerPrefs.GetInt ("camara") == 1)
								valor = "Cerca";
						if (PlayerPrefs.GetInt ("camara") == 0)
								valor = "Normal";
						if (PlayerPrefs.GetInt ("camara") == 2)
								valor = "Lejos";
						if (GUI.Button (new Rect (Screen.width - 400, Screen.height - 80, 400, 60), "Cámara : " + valor)) {	
								if (valor == "Cerca") {
										PlayerPrefs.SetInt ("camara", 0);
										valor = "Normal";
								} else if (valor == "Normal") {
										PlayerPrefs.SetInt ("camara", 2);
										valor = "Lejos";
								} else {
										PlayerPrefs.SetInt ("camara", 1);
										valor = "Cerca";
								}
			
						} 
						if (GUI.Button (new Rect (0, Screen.height - 80, 300, 60), "Sobre el juego")) {										
				
						}				
				} else if (showmap) {					
						// GUI
						GUI.skin = miSkin;						
						if (GUI.Button (new Rect (Screen.width - 400, Screen.height - 60, 400, 60), "Atrás")) {									
								showmap = false;
								menu=true;						
						}
						// The map is drawn as a square as tall as the screen, anchored at the top
						// left.
						GUI.DrawTexture (new Rect (0, 0, Screen.height, Screen.height), mapa, ScaleMode.ScaleToFit, true, 0);
				}
		}

		void Update ()
		{	
				// Escape leaves whichever view is open with the same steps as its Back button; the
				// else-if chain lets only one branch run per frame.
				if (personajes && Input.GetKeyUp (KeyCode.Escape)) {
						menu = true;		
						personajes = false;
						estatua.SetActive (true);
						anim.SetBool ("movin", true);
						pj [pos].SetActive (false);
						c.fieldOfView = 60;
						c.transform.position = camPos;
				} else if (slots && Input.GetKeyUp (KeyCode.Escape)) {
						slots = false;
						menu = true;	
						newGame=false;
				} else if (ajustes && Input.GetKeyUp (KeyCode.Escape)) {
						ajustes = false;
						menu = true;	
				} else if (showmap && Input.GetKeyUp (KeyCode.Escape)) {
						showmap = false;
						menu = true;
				} else if (menu && Input.GetKeyUp (KeyCode.Escape)) {
						// The first Escape on the main menu only sets sure; a second one quits.
						if (sure) {
							Debug.Log ("exit");
							Application.Quit ();
							return;
						}
						sure = true;
				}
				if (personajes) {
						if (Input.touchCount == 1) {
								// One-finger drags turn the shown character 5 degrees per frame
								// about Y, opposite to the horizontal axis sign, and move the
								// camera 5 units along its own Y, opposite to the vertical sign.
								if (Input.GetTouch (0).phase == TouchPhase.Moved) {
										if (Input.GetAxis ("Mouse X") < 0) {
												pj [pos].transform.Rotate (new Vector3 (0, 5, 0));
										} else if (Input.GetAxis ("Mouse X") > 0) {
												pj [pos].transform.Rotate (new Vector3 (0, -5, 0));
										}
					
										if (Input.GetAxis ("Mouse Y") < 0) {
												c.transform.Translate (new Vector3 (0, 5, 0));
										} else if (Input.GetAxis ("Mouse Y") > 0) {
												c.transform.Translate (new Vector3 (0, -5, 0));
										}						
								}
						} else if (Input.touchCount == 2) {
								if (Input.GetTouch (0).phase == TouchPhase.Moved) {
										if (Input.GetTouch (1).phase == TouchPhase.Moved) {
						
												// Separation of the two fingers now and one frame
												// earlier, the latter found by subtracting each
												// touch's deltaPosition; touchDelta is the change in
												// that distance, negative when the fingers close.
												curDist = Input.GetTouch (0).position - Input.GetTouch (1).position; 
												prevDist = ((Input.GetTouch (0).position - Input.GetTouch (0).deltaPosition) - (Input.GetTouch (1).position - Input.GetTouch (1).deltaPosition)); 
						  					touchDelta = curDist.magnitude - prevDist.magnitude;
												speedTouch0 = Input.GetTouch (0).deltaPosition.magnitude / Input.GetTouch (0).deltaTime;
												speedTouch1 = Input.GetTouch (1).deltaPosition.magnitude / Input.GetTouch (1).deltaTime;
						
												// Closing fingers widen the field of view by speed,
												// zooming out; the other case narrows it, zooming
												// in, both clamped to 15 to 90. With variance 5 and
												// speed 4, a delta of -10 gives -5, so 60 becomes
												// 64, while a delta of 0 gives 5 and 60 becomes 56.
												if (touchDelta + varianceInDistance <= 1 && speedTouch0 > minPinchSpeed && speedTouch1 > minPinchSpeed) {
														c.fieldOfView = Mathf.Clamp (c.fieldOfView + speed, 15, 90); 
												}
						
												if (touchDelta + varianceInDistance > 1 && speedTouch0 > minPinchSpeed && speedTouch1 > minPinchSpeed) {
														c.fieldOfView = Mathf.Clamp (c.fieldOfView - speed, 15, 90);
												}
										}
								}
						}
				}
		}
}
