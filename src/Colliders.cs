/*
 * Runs a chapter-based story scene. A per-slot chapter number, lvl, decides which setup method
 * runs on load, which objective label is drawn, and what each step of a conversation does to
 * characters, fades and the skybox. Trigger entries load a script from a Resources text asset into
 * mensaje, then either start it at once or arm a talk button. OnGUI shows one line per click,
 * indexed by i, and opens a three-way choice on lines containing '|', storing the pick in option.
 * At set indexes that pick loads a follow-up script and i restarts; LvlUp alone writes the chapter
 * to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;


/// <summary>
/// Needs an Animator on the same GameObject, which Start reads as myAnimator. OnTriggerEnter and
/// OnTriggerExit fire only when this object's collider touches trigger colliders, and most
/// conversations are armed from those contacts.
/// </summary>
public class Colliders : MonoBehaviour {

    /// <summary>
    /// These two cameras are swapped for the falling sequence of chapter 44. At script index 5,
    /// fall is enabled and norm disabled. cam() reverses that about 10.75 s later: black runs after
    /// 10.5 s and then invokes cam after another 0.25 s.
    /// </summary>
    public Camera fall, norm;
    /// <summary>
    /// The Camera on camara gates everything: OnGUI draws and changes story state, and Update
    /// handles Escape, only while that Camera is disabled. POV is the view rig; its local offset
    /// comes from the "camara" preference, and moveCam places it in world space during the intro.
    /// canv holds the on-screen controls and is hidden while a conversation runs.
    /// </summary>
    public GameObject canv, camara, POV;
    /// <summary>
    /// The GUI skin is switched per element. saveB covers the date, save and pause controls, dialog
    /// covers conversation lines and choices, and miSkin covers notices and objective labels.
    /// </summary>
    public GUISkin miSkin, saveB, dialog;
    /// <summary>
    /// Portraits indexed by speaker digit, the same number that indexes pjnom and PJ. A script line
    /// starting with digit d draws pj[d] at the bottom-left.
    /// </summary>
    public Texture[] pj;
    /// <summary>
    /// Scene characters, indexed by speaker number. The code reaches indexes 0 to 8, so the array
    /// needs at least nine entries. Index 0 is hidden and shown again around the fall. Index 7 is
    /// the one seated on benches, and its CharacterController must be grounded for the talk and sit
    /// buttons to appear. Index 8 is activated during the fall.
    /// </summary>
    public GameObject[] PJ;
    /// <summary>
    /// save is drawn as a button only while saved is false. pause leaves for the Main scene.
    /// </summary>
    public Texture save, pause;
    /// <summary>
    /// Full-screen overlay whose alpha FadeIn, FadeIn0 and FadeOut drive between 0 (clear) and 1
    /// (opaque). Many story steps move characters while it is opaque so the jump is not seen.
    /// </summary>
    public CanvasGroup fade;
    /// <summary>
    /// Fixed targets. PJ[5] is turned toward one of these before it is given a VSpeed animator
    /// value and sent off. On some talk actions the player is turned toward casaYuna.
    /// </summary>
    public GameObject casaAlfa, casaYuna, casaPhyxius, casaZapphire, casaArual;
    /// <summary>
    /// Objects toggled by story state. muro, banco, seta1 and seta2 follow per-slot PlayerPrefs
    /// flags on restore. ItA, ItF, ItV and ItT are pickups that Start hides once their pj flag is
    /// 1. vuela is shown with canv when a conversation ends. florEchizada is hidden when touched in
    /// chapter 44, salida is what PJ[5] runs toward in chapter 64, and escAgua is a walk target.
    /// </summary>
    public GameObject escAgua, vuela, muro, ItA, ItF, ItV, ItT, alas, seta1, seta2, banco, alasYuna, florEchizada, salida;
    /// <summary>
    /// Day and night skyboxes, assigned to RenderSettings.skybox by chapter setup and by scripted
    /// cues. The skybox is not saved, so each LoadLvl method sets it again on restore.
    /// </summary>
    public Material dia, noche;
    /// <summary>
    /// Animators of alas and alasYuna. Their Sit bool is set in step with the sitDown bool of the
    /// player (myAnimator) and of PJ[5] respectively.
    /// </summary>
    Animator misAlas, misAlasY;

    /// <summary>
    /// Current chapter. It is read from the "nivel"+slot key during restore and afterwards changed
    /// only by LvlUp. It selects the switch case that reacts to each dialogue click, the objective
    /// label, the talk-button staging and which trigger tags respond.
    /// </summary>
    int lvl;
    /// <summary>
    /// While this is false, the save icon is drawn. ReSave sets it false after a delay: following
    /// load (chapters above 1), a chapter change (except into chapter 1) or a manual save. Clicking
    /// the icon sets it true again, so the button keeps coming back rather than staying up.
    /// </summary>
    bool saved = true;
    /// <summary>
    /// Gate on the dialogue button. It is cleared after every accepted click and restored by Click
    /// 0.5 s later, so at most one line advances per half second. In chapter 44 at index 5 it stays
    /// cleared until black() sets it, about 10.5 s later.
    /// </summary>
    bool clickme = true;
    /// <summary>
    /// The Animator on this GameObject. The sitDown, TurningLeft, TurningRight, VSpeed, Flying and
    /// talk parameters are set on it.
    /// </summary>
    Animator myAnimator;

    /// <summary>
    /// True while a conversation line is on screen. OnGUI's dialogue, choice, notice and default
    /// branches are exclusive, so while this is set no objective, notice or talk/sit button is
    /// drawn. LvlUp clears it, so branches that chain straight into a new conversation set it again
    /// afterwards.
    /// </summary>
    bool dialogin;
    /// <summary>
    /// Current script: a TextAsset's text split on '\n'. A displayed line starts with a speaker
    /// digit and one separator character, and Substring(2) removes both. A line with '|' after its
    /// first character is a three-way choice.
    /// </summary>
    string[] mensaje;
    /// <summary>
    /// i is the index into mensaje of the line on screen. lapo is the speaker number, parsed from
    /// the first character of that line or set by a trigger. It picks the name, the portrait, the
    /// animator that talks, and the character faced when the talk button is pressed.
    /// </summary>
    int i, lapo;
    
    /// <summary>
    /// hablar arms the talk button, help the help button, sitDown the sit button and sitUp the
    /// stand button. c and y are proximity flags: chapters 1, 5 and 8 need both to be true before
    /// their conversation is armed, and chapter 14 uses only c. OnTriggerExit clears them.
    /// </summary>
    bool hablar, help, sitDown, sitUp, c, y;
    /// <summary>
    /// slot suffixes every per-save PlayerPrefs key; for slot 2 the keys are "nivel2", "x2",
    /// "fecha2" and so on. talk is 1 or 2 and picks the "talk1" or "talk2" animator bool.
    /// </summary>
    int slot, talk = 1;
    /// <summary>
    /// True while the three choice buttons replace the dialogue button.
    /// </summary>
    bool options;
    /// <summary>
    /// Holds the last pick, 1 to 3. It is 0 until a choice is made, and LvlUp resets it. The branch
    /// loads treat any value other than 1 or 2, including 0, as the third branch.
    /// </summary>
    int option;
    /// <summary>
    /// When true, the next line drawn starts its speaker's talk animation. Drawing consumes it and
    /// each click sets it again. Branches that end a conversation clear it so no animation starts
    /// on the index LvlUp resets to.
    /// </summary>
    bool anim = true;
    /// <summary>
    /// Only the first LoadLvl method that runs after this component is created does its setup. Each
    /// one sets this flag false, and nothing in this class sets it true again.
    /// </summary>
    bool justonce = true;

    /// <summary>
    /// Seat pose copied from the last bench trigger: x, y, z and yaw, applied to PJ[7] when the sit
    /// button is pressed.
    /// </summary>
    float[] coord;
    /// <summary>
    /// Date label drawn at the top-left. It is stored per slot as "fecha"+slot and reloaded for
    /// chapters above 0.
    /// </summary>
    string lafecha;
    /// <summary>
    /// Caption of the talk button. Triggers change it, and the talk click resets it to this
    /// default.
    /// </summary>
    string hablarText = "Hablar";
    private string[] pjnom = { "<b>?</b>", "<b>?</b>", "<b>?</b>", "<b>?</b>", "<b>?</b>", "<b>?</b>", "<b>?</b>", "<b>?</b>" };
    
    /// <summary>
    /// Notice state set by lanzarMensaje. While aviso is true, the notice is drawn in place of the
    /// objective label and the action buttons.
    /// </summary>
    bool aviso;
    string avisoText;

    /// <summary>
    /// Taken from the "palabrotas" preference on restore (1 means true). It chooses which half of a
    /// line split by a backslash is shown.
    /// </summary>
    bool palabrotas;

    /// <summary>
    /// Static flags shared with other classes. While check is true, the next OnGUI pass (with
    /// camara's Camera off) restores state and runs chapter setup, then clears it. While yunamove
    /// is true, Update moves PJ[5] forward and keeps the player turned toward it.
    /// </summary>
    public static bool yunamove, check = false;

    /// <summary>
    /// Caches the animators, then hides pickups already collected on an earlier run. The pj3, pj1,
    /// pj6 and pj4 keys are written when ItemA, ItemV, ItemT and ItemF are touched.
    /// </summary>
    void Start()
    {
        misAlas = alas.GetComponent<Animator>();
        misAlasY = alasYuna.GetComponent<Animator>();
        myAnimator = GetComponent<Animator>();
        fade = fade.GetComponent<CanvasGroup>();
        // Each flag hides its matching pickup: pj3 hides ItA, pj1 hides ItV, pj6 hides ItT and pj4
        // hides ItF.
        if (PlayerPrefs.GetInt("pj3") == 1) ItA.SetActive(false);
        if (PlayerPrefs.GetInt("pj1") == 1) ItV.SetActive(false);
        if (PlayerPrefs.GetInt("pj6") == 1) ItT.SetActive(false);
        if (PlayerPrefs.GetInt("pj4") == 1) ItF.SetActive(false);
    }

    /// <summary>
    /// OnGUI runs once per GUI event, several times per frame, so work here either repeats
    /// harmlessly or is guarded. check limits the restore to one pass, justonce limits chapter
    /// setup, and clickme limits dialogue advances.
    /// </summary>
    void OnGUI()
    {
        // Nothing below runs while camara's Camera is enabled, including the date, save and pause
        // controls.
        if(!camara.GetComponent<Camera>().enabled)
        {
            // Restore pass. It applies per-slot world flags, reads the chapter, puts the player
            // back, picks the opening fade, names the speakers, schedules the save icon, runs the
            // chapter's setup by name and applies the view preference. slot is read first because
            // every later key is built from it.
            if (check) {
                slot = PlayerPrefs.GetInt("slot");
                // World edits made by story events persist per slot: chapter 25's ending writes
                // "muro"+slot and "setas"+slot, and chapter 44's writes "banco"+slot. Each flag
                // drives both showing and hiding, so the scene always matches the saved values
                // after a restore.
                if (PlayerPrefs.GetInt("muro" + slot) == 1) muro.SetActive(false);
                else muro.SetActive(true);
                if (PlayerPrefs.GetInt("banco" + slot) == 1) banco.SetActive(true);
                else banco.SetActive(false);
                if (PlayerPrefs.GetInt("setas" + slot) == 1)
                {
                    seta1.SetActive(true);
                    seta2.SetActive(true);
                }
                else
                {
                    seta1.SetActive(false);
                    seta2.SetActive(false);
                }
                check = false;
                // The preference is read only during restore, so a change made while this scene
                // runs takes effect at the next restore.
                if (PlayerPrefs.GetInt("palabrotas") == 1) palabrotas = true;
                else palabrotas = false;

            lvl = PlayerPrefs.GetInt("nivel" + slot);
            // A saved x of exactly 0 counts as no saved position, and chapter 0 never restores
            // one. Example: x=10, y=40, z=-5 and ry=90 put the player at (10, 40, -5) facing yaw
            // 90. Pitch and roll are reset to 0 because only yaw is stored.
            if (PlayerPrefs.GetFloat("x" + slot) != 0 && lvl > 0)
            {
                float rox = PlayerPrefs.GetFloat("x" + slot);
                float roy = PlayerPrefs.GetFloat("y" + slot);
                float roz = PlayerPrefs.GetFloat("z" + slot);
                Vector3 posi = new Vector3(rox, roy, roz);

                float ry = PlayerPrefs.GetFloat("ry" + slot);
                Vector3 posiry = new Vector3(0, ry, 0);

                transform.position = posi;
                transform.eulerAngles = posiry;
            }
            // Chapter 0 is the intro. The dialogue is forced on and FadeIn0 takes the screen to
            // black. It stays black until the intro script reaches index 5, where FadeOut starts.
            if (lvl == 0)
            {
                dialogin = true;
                StartCoroutine("FadeIn0");
            }
            else
            {
                // Past the intro every speaker name is known. The intro sets the same eight
                // strings when it reaches index 13.
                pjnom[0] = "<color=#008080ff><b>@nombre</b></color>";
                pjnom[1] = "<color=#808000ff><b>Árual</b></color>";
                pjnom[2] = "<color=#383838><b>Flurry</b></color>";
                pjnom[3] = "<color=#800000ff><b>Kery</b></color>";
                pjnom[4] = "<color=#800080ff><b>Phyxius</b></color>";
                pjnom[5] = "<color=#0A7472><b>Yuna</b></color>";
                pjnom[6] = "<color=#0000ffff><b>Zapphire</b></color>";
                pjnom[7] = "<color=#800080ff><b>Ako</b></color>";

                // Chapter 42 starts held black because its setup opens a conversation that starts
                // FadeOut at index 9. Every other chapter above 0 starts with FadeOut: a cut to
                // black that clears in about 0.25 s.
                if(lvl == 42) StartCoroutine("FadeIn0");
                else StartCoroutine("FadeOut");
            }
            // The date label is restored only past the intro; LoadLvl0 writes the first one.
            if (lvl > 0) lafecha = PlayerPrefs.GetString("fecha" + slot);
            // From chapter 2 on, the save icon appears 10 s after load. Chapters 0 and 1 do not
            // schedule it here.
            if (lvl > 1) Invoke("ReSave", 10);
            // Setup is run by method name: chapter 12 invokes LoadLvl12. A chapter with no
            // matching method gets no setup. If justonce is already false, the method does
            // nothing.
            Invoke("LoadLvl" + lvl, 0);
            // The "camara" preference picks one of three POV offsets: 0, 1, or any other value for
            // the third. The intro's camera tour ends by applying the same choice.
            if (PlayerPrefs.GetInt("camara") == 0)
            {
                POV.transform.localPosition = new Vector3(0, 2.1F, -2.8F);
            }
            else if (PlayerPrefs.GetInt("camara") == 1)
            {
                POV.transform.localPosition = new Vector3(0.2F, 2.1F, -1.28F);
            }
            else
            {
                POV.transform.localPosition = new Vector3(0F, 3F, -3.8F);
            }
        }
        // Drawn on every pass, whatever the dialogue state.
        GUI.skin = saveB;
        GUI.Label(new Rect(20, 100, 130, 60), lafecha);
            if (!saved)
            {
                // Sized from screen width alone. At 1920 wide the icon sits at x=1728, y=57.6 and
                // is 115.2 pixels square.
                if (GUI.Button(new Rect(Screen.width - Screen.width * 0.1f, Screen.width * 0.03f, Screen.width * 0.06f, Screen.width * 0.06f), save))
                {
                    // Saving hides the icon and writes position and yaw. ReSave brings the icon
                    // back 10 s later.
                    saved = true;
                    SavePositions();
                    Invoke("ReSave", 10);
                }
            }
            if (GUI.Button(new Rect(0, 0, 100, 100), pause))
            {
                // Leaving writes the position only when "autosave" is 1, while LvlUp writes it
                // only when "autosave" is 0. Update applies the same check on Escape.
                if (PlayerPrefs.GetInt("autosave") == 1) SavePositions();
                Application.LoadLevel("Main");
            }
        // Conversation branch. It draws the current line as a large button, advances on click and
        // runs the chapter's cue for the new index, then draws the speaker's name and portrait.
        if (dialogin)
        {
            // During the intro, the setup is also called from here on every pass; justonce makes
            // only the first call act.
            if (lvl == 0) LoadLvl0();
            GUI.skin = dialog;
            GUIStyle mbutton = new GUIStyle(GUI.skin.button);
            // Font size follows screen width: 1920 * 0.02 = 38.4, which the cast truncates to 38.
            mbutton.fontSize = (int)(Screen.width * 0.02f);
            // A '|' past the first character marks a choice line. This pass still draws it through
            // the normal button. From the next pass the choice branch takes over until a pick
            // turns dialogin back on.
            if (mensaje[i].IndexOf("|") > 0)
            {
                dialogin = false;
                options = true;
            }
            // The order matters. First, literal backslash-n pairs become line breaks, so the
            // variant split below only sees single backslashes. Then Substring(2) drops the
            // speaker digit and separator, and '@nombre' becomes the stored name. Example: '4: Hi
            // @nombre' becomes ' Hi ' plus the name, keeping the space that followed the colon.
            string buton = mensaje[i].Replace("\\n", "\n").Substring(2).Replace("@nombre", PlayerPrefs.GetString("Nombre" + slot));
            // A remaining backslash past index 0 splits the line into two variants. With
            // palabrotas on, the part before the first backslash is shown; otherwise everything
            // after it. Example: ' A\B' shows ' A' or 'B'.
            if (buton.IndexOf("\\") > 0)
            {
                if (palabrotas) buton = buton.Substring(0, buton.IndexOf("\\"));
                else buton = buton.Substring(buton.IndexOf("\\") + 1);
            }
            // Needs both the click and clickme; the cue switch below runs once per accepted click.
            if (GUI.Button(new Rect(Screen.width * 0.08f, Screen.height - (Screen.width * 0.16f), Screen.width - (Screen.width * 0.03f), Screen.width * 0.2f), buton, mbutton) && clickme)
                {
                    // Stops the talk bool the previous line started, using that line's speaker:
                    // PJ[lapo] for speakers 1 and up, this object's own Animator for speaker 0.
                    if(lapo != 0)
                    {
                        PJ[lapo].GetComponent<Animator>().SetBool("talk"+talk, false);
                    }
                    else GetComponent<Animator>().SetBool("talk" + talk, false);
                // Re-armed on every accepted click, so the next line's speaker starts talking
                // once. Switch branches that end a conversation clear it again.
                anim = true;
                    // i moves to the next element before the cue switch, so every case tests the
                    // index of the line about to be shown.
                    i++;
                // Every case first tests i == mensaje.Length - 1, the element after the script's
                // last line break, as the end of the conversation. When that branch calls LvlUp, i
                // returns to 0 in the same pass, so that element is never drawn. Other tests fire
                // cues at fixed indexes. Many also check mensaje.Length to tell a base script from
                // the branch loaded after a choice.
                switch (lvl)
                {
                    case 0:
                        // End of the intro. PJ[5] is turned toward casaAlfa and given walking
                        // speed, chapter 1 starts, and the controls return with vuela still
                        // hidden.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            // LookAt turns PJ[5] toward the target, and a VSpeed of 0.95 on its
                            // animator starts it walking.
                            PJ[5].transform.LookAt(casaAlfa.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                            LvlUp(1);
                            canv.SetActive(true);
                            vuela.SetActive(false);
                        }
                        else if (i == 5) StartCoroutine("FadeOut");
                        else if (i == 13)
                        {
                            // Index 13 of the intro reveals all speaker names, the same set used
                            // when restoring any later chapter.
                            pjnom[0] = "<color=#008080ff><b>@nombre</b></color>";
                            pjnom[1] = "<color=#808000ff><b>Árual</b></color>";
                            pjnom[2] = "<color=#383838><b>Flurry</b></color>";
                            pjnom[3] = "<color=#800000ff><b>Kery</b></color>";
                            pjnom[4] = "<color=#800080ff><b>Phyxius</b></color>";
                            pjnom[5] = "<color=#0A7472><b>Yuna</b></color>";
                            pjnom[6] = "<color=#0000ffff><b>Zapphire</b></color>";
                            pjnom[7] = "<color=#800080ff><b>Ako</b></color>";
                        }
                        else if (i == 18 && mensaje.Length == 20)
                        {
                            // Runs only in the 20-element base intro at index 18. Option 1 or 2
                            // loads 1Intro1 or 1Intro2, anything else loads 1Intro3, and i
                            // restarts at 0. The length test keeps this from firing again in the
                            // branch script, so branch files must not also have 20 elements.
                            if (option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("1Intro1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if (option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("1Intro2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("1Intro3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            // Resetting i makes the branch file's first element the next line
                            // shown.
                            i = 0;
                            // After the swap, PJ[6] is turned to face PJ[5] for the first branch
                            // line.
                            PJ[6].transform.LookAt(PJ[5].transform);
                        }
                        // Camera-tour cues for indexes 4 to 28, active once a choice exists.
                        // option stays set until LvlUp, so these key off whichever script is
                        // current after the pick.
                        if (option > 0)
                        {
                            if (i == 4)
                            {
                                // A pattern used throughout. FadeIn blacks out in about 0.25 s and
                                // fades back, and the 0.25 s delay on movePj or moveCam lands the
                                // jump while the screen is black. At 60 fps alpha gains about
                                // 0.067 per frame, so full black arrives after roughly 15 frames.
                                StartCoroutine("FadeIn");
                                StartCoroutine(movePj(6, 279.4F, 40.1F, 179, 0.25f));
                            }
                            else if (i == 8)
                            {
                                StartCoroutine("FadeIn");
                                StartCoroutine(movePj(4, -122, 60, 164.3F, 0.25f));
                                StartCoroutine(movePj(2, -432.7F, 60, 183.4F, 0.25f));
                                transform.LookAt(PJ[5].transform);
                            }
                            else if (i == 12)
                            {
                                StartCoroutine("FadeIn");
                                // moveCam takes a world position, then Euler angles (x, y, z),
                                // then the delay. POV is placed in world space, not by its local
                                // offset.
                                StartCoroutine(moveCam(-69.2F, 95.9F, 252.8F, 5.8F,-110.4F, 0, 0.25f));
                            }
                            else if (i == 15)
                            {
                                StartCoroutine("FadeIn");
                                StartCoroutine(moveCam(-5.9f, 325.5F, 130.8F, 35.9F, 57.2F, 1.8F, 0.25f));
                            }
                            else if (i == 23)
                            {
                                StartCoroutine("FadeIn");
                                StartCoroutine(moveCam(214.2F, 92.8F, -221.4F, 0, -168.2F, 0, 0.25f));
                            }
                            else if (i == 26)
                            {
                                StartCoroutine("FadeIn");
                                StartCoroutine(moveCam(69.7F, 150.8F, -247.3F, 0, -122.1F, 0, 0.25f));
                            }
                            else if (i == 28)
                            {
                                // Last stop of the tour, with no delay. The POV local offset is
                                // then set from the "camara" preference, as on load.
                                StartCoroutine("FadeIn");
                                StartCoroutine(moveCam(280.1f, 50.6F, 218.9F, 10.8F, 91.1F, 0, 0));
                                if (PlayerPrefs.GetInt("camara") == 0)
                                {
                                    POV.transform.localPosition = new Vector3(0, 2.1F, -2.8F);
                                }
                                else if (PlayerPrefs.GetInt("camara") == 1)
                                {
                                    POV.transform.localPosition = new Vector3(0.2F, 2.1F, -1.28F);
                                }
                                else
                                {
                                    POV.transform.localPosition = new Vector3(0F, 3F, -3.8F);
                                }
                            }
                        }
                        break;
                    case 1:
                        // End of chapter 1. Option 1 leads to chapter 2. Any other value jumps to
                        // chapter 5: PJ[5] is placed and sent toward escAgua, c and y are cleared
                        // so chapter 5's proximity pair starts empty, and a notice is shown. Both
                        // paths re-enable canv and vuela.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            hablar = false;
                            if (option == 1) LvlUp(2);
                            else
                            {
                                LvlUp(5);
                                y = false;
                                c = false;
                                movePJ(5, 446.5F, 39, 245f, -108.4f);
                                PJ[5].transform.LookAt(escAgua.transform);
                                PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                                anim = false;
                                canv.SetActive(true);
                                vuela.SetActive(true);
                                lanzarMensaje("Ve a la escultura del Agua", 4f);
                            }
                            canv.SetActive(true);
                            vuela.SetActive(true);
                        }
                        else if (i == 2 && mensaje.Length == 12) saved = false;
                        else if (i == 10 && mensaje.Length == 12)
                        {
                            // In the 12-element base script, index 2 makes the save icon appear.
                            // Index 10 loads 2Casa1, 2Casa2 or 2Casa3 (the third for any other
                            // option value) and restarts at 0.
                            if (option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("2Casa1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if (option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("2Casa2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("2Casa3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            i = 0;
                        }
                        break;
                    case 2:
                        // Chapter 2 ends by moving to chapter 3 and showing a four-second notice.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(3);
                            lanzarMensaje("Has recibido hiervas para Árual", 4f);
                        }
                        break;
                    case 3:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(4);
                            lanzarMensaje("Haz caso a Árual y déjala en paz", 4f);
                        }
                        else if (i == 16)
                        {
                            // At index 16 of chapter 3's script, FadeOut's cut to black hides the
                            // placing and turning of PJ[1].
                            StartCoroutine("FadeOut");
                            movePJ(1, 303.7f, 70.2f, -501.2f, 343);
                        }
                        break;
                    case 4:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(escAgua.transform);
                            // LookAt can tilt PJ[5] when escAgua is higher or lower than it.
                            // Keeping only the yaw keeps it upright before it walks off.
                            PJ[5].transform.eulerAngles = new Vector3(0, PJ[5].transform.eulerAngles.y, 0);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                            y = false;
                            c = false;
                            LvlUp(5);
                            lanzarMensaje("Ve a la escultura del Agua", 4f);
                        }
                        break;
                    case 5:
                        // The pick made in chapter 5's script selects the next chapter: option 2
                        // gives 6, option 1 gives 30 and option 3 gives 50. Each path hands back
                        // control the same way: controls on, c and y cleared, PJ[5] sent toward
                        // casaYuna. With option 0, nothing happens at this index.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            if (option == 2)
                            {
                                LvlUp(6);
                                canv.SetActive(true);
                                vuela.SetActive(true);
                                y = false;
                                c = false;
                                PJ[5].transform.LookAt(casaYuna.transform);
                                PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                            }
                            else if (option == 1)
                            {
                                LvlUp(30);
                                canv.SetActive(true);
                                vuela.SetActive(true);
                                y = false;
                                c = false;
                                PJ[5].transform.LookAt(casaYuna.transform);
                                PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                            }
                            else if (option == 3)
                            {
                                LvlUp(50);
                                canv.SetActive(true);
                                vuela.SetActive(true);
                                y = false;
                                c = false;
                                PJ[5].transform.LookAt(casaYuna.transform);
                                PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                            }
                        }
                        else if(mensaje.Length == 11)
                        {
                            // mensaje.Length tells the scripts apart: 11 is handled here, 39 and
                            // 64 below, and any other length only by the end test. In the
                            // 11-element script, index 9 loads 4Escultura1 to 3, and index 5
                            // switches to the night sky behind FadeOut.
                            if (i == 9)
                            {
                                if (option == 1)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("4Escultura1", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else if (option == 2)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("4Escultura2", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("4Escultura3", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                i = 0;
                            }
                            else if (i == 5)
                            {
                                StartCoroutine("FadeOut");
                                RenderSettings.skybox = noche;
                            }
                        }
                        else if (mensaje.Length == 39)
                        {
                            if (i == 3) StartCoroutine("FadeOut");
                            else if (i == 4)
                            {
                                StartCoroutine("FadeOut");
                                movePJ(2, 74, 60, 460, 0);
                                PJ[2].transform.LookAt(transform);
                            }
                            else if (i == 21)
                            {
                                StartCoroutine("FadeOut");
                                movePJ(2, -432.7f, 60, 183.4f, 155f);
                            }
                        }
                        else if (mensaje.Length == 64)
                        {
                            // The 64-element script has its own second pick at index 62, loading
                            // 4Escultura31 to 33. It also moves PJ[2] there and back at indexes 35
                            // and 50, as the 39-element script does at 4 and 21.
                            if (i == 62)
                            {
                                if (option == 1)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("4Escultura31", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else if (option == 2)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("4Escultura32", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("4Escultura33", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                i = 0;
                            }
                            else if (i == 35)
                            {
                                StartCoroutine("FadeOut");
                                movePJ(2, 74, 60, 460, 0);
                                PJ[2].transform.LookAt(transform);
                            }
                            else if (i == 50)
                            {
                                StartCoroutine("FadeOut");
                                movePJ(2, -432.7f, 60, 183.4f, 155f);
                            }
                        }
                        break;
                    case 6:
                        // Chapter 6 ends in daylight behind FadeOut. This lifts the black that
                        // chapter 6's talk action held with FadeIn0.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            RenderSettings.skybox = dia;
                            StartCoroutine("FadeOut");
                            LvlUp(7);
                        }
                        else if (i == 1)
                        {
                            // At index 1, PJ[7] is placed at a fixed spot and the player is turned
                            // toward casaYuna while the screen is still black.
                            movePJ(7, 443.3F, 37.6F, 243, -108);
                            transform.LookAt(casaYuna.transform);
                        }
                        break;
                    case 7:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(casaPhyxius.transform);
                            PJ[5].transform.eulerAngles = new Vector3(0, PJ[5].transform.eulerAngles.y, 0);
                            // PJ[5] is sent toward casaPhyxius with a VSpeed of 1.4; LoadLvl8
                            // gives it the same target and value on restore.
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 1.4f);
                            LvlUp(8);
                        }
                        else if (i == 1)
                        {
                            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                            StartCoroutine("FadeOut");
                        }
                        break;
                    case 8:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            // PJ[3] is placed for chapter 9. LoadLvl9 and LoadLvl10 repeat this
                            // placement on restore.
                            movePJ(3, -164.5F, 90, -456.3F, 90);
                            LvlUp(9);
                        }
                        else if (mensaje.Length != 18)
                        {
                            // The branch scripts from the chapter 8 pick, told apart by length 22,
                            // 20 or 19, share three beats at different indexes. First PJ[4] is
                            // moved behind FadeIn. Then the characters are turned to face each
                            // other behind FadeOut. Last, PJ[5] is sent toward casaYuna and parked
                            // by YunaDesape 5 s later. For length 22 these beats are at indexes 9,
                            // 10 and 18.
                            if(mensaje.Length == 22)
                            {
                                if(i == 18)
                                {
                                    PJ[5].transform.LookAt(casaYuna.transform);
                                    PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                                    // The Invoke gives PJ[5] five seconds of walking before
                                    // YunaDesape stops it and moves it to its fixed spot.
                                    Invoke("YunaDesape", 5);
                                }
                                else if(i == 9)
                                {
                                    StartCoroutine("FadeIn");
                                    StartCoroutine(movePj(4, -122, 60, 164.3F, 0.25f));
                                }
                                else if (i == 10)
                                {
                                    StartCoroutine("FadeOut");
                                    PJ[5].transform.LookAt(transform);
                                    transform.LookAt(PJ[5].transform);
                                }
                            }
                            else if (mensaje.Length == 20)
                            {
                                if (i == 16)
                                {
                                    PJ[5].transform.LookAt(casaYuna.transform);
                                    PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                                    Invoke("YunaDesape", 5);
                                }
                                else if (i == 7)
                                {
                                    StartCoroutine("FadeIn");
                                    StartCoroutine(movePj(4, -122, 60, 164.3F, 0.25f));
                                }
                                else if (i == 8)
                                {
                                    StartCoroutine("FadeOut");
                                    PJ[5].transform.LookAt(transform);
                                    transform.LookAt(PJ[5].transform);
                                }
                            }
                            else if (mensaje.Length == 19)
                            {
                                if (i == 15)
                                {
                                    PJ[5].transform.LookAt(casaYuna.transform);
                                    PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
                                    Invoke("YunaDesape", 5);
                                }
                                else if (i == 6)
                                {
                                    StartCoroutine("FadeIn");
                                    StartCoroutine(movePj(4, -122, 60, 164.3F, 0.25f));
                                }
                                else if (i == 7)
                                {
                                    StartCoroutine("FadeOut");
                                    PJ[5].transform.LookAt(transform);
                                    transform.LookAt(PJ[5].transform);
                                }
                            }
                        }
                        // A separate if, after the branch handling. In the 18-element base script,
                        // index 16 loads 7HolaPhyxius1 to 3 and restarts at 0.
                        if (i == 16 && mensaje.Length == 18)
                        {
                            if (option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("7HolaPhyxius1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if (option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("7HolaPhyxius2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("7HolaPhyxius3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            i = 0;
                        }
                        break;
                    case 9:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(10);
                        }
                        break;
                    case 10:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            lanzarMensaje("Métete en tus asuntos", 4f);
                            LvlUp(11);
                            movePJ(3, -164.5F, 90, -456.3F, 90);
                        }
                        else if (i == 1 && mensaje.Length == 18)
                        {
                            // In the 18-element base script, index 1 turns the player and PJ[3] to
                            // face each other as FadeOut cuts in, and index 16 loads 9Kery1 to 3.
                            StartCoroutine("FadeOut");
                            PJ[3].transform.LookAt(transform);
                            transform.LookAt(PJ[3].transform);
                        }
                        else if (i == 16 && mensaje.Length == 18)
                        {
                            if (option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("9Kery1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if (option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("9Kery2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("9Kery3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            i = 0;
                        }
                            break;
                    case 11:
                        // PJ[5] ends at the same fixed spot LoadLvl12 uses, heading for
                        // casaZapphire with a VSpeed of 1.3, so a restore matches the live path.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
                            PJ[5].transform.LookAt(casaZapphire.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 1.3f);
                            LvlUp(12);
                        }
                        else if (i == 1)
                        {
                            // At index 1, PJ[5] is placed and it and the player are turned toward
                            // each other behind FadeOut, while PJ[3] is moved to a new fixed spot.
                            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
                            StartCoroutine("FadeOut");
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                            movePJ(3, -290.5F, 120.5f, -306f, 90f);
                        }
                            break;
                    case 12:
                        // Chapter 12 chains straight into chapter 13 without returning control.
                        // LvlUp clears dialogin, so it is set again; night falls; FadeIn covers
                        // alBanco0, which seats the player and PJ[5] 0.25 s later; and 12Lago0
                        // replaces the script. LoadLvl13 builds the same scene when chapter 13 is
                        // restored.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            LvlUp(13);
                            dialogin = true;
                            RenderSettings.skybox = noche;
                            StartCoroutine("FadeIn");
                            // alBanco0 is delayed 0.25 s so the seating happens once FadeIn has
                            // reached black.
                            Invoke("alBanco0", 0.25f);
                            TextAsset mytxt = (TextAsset)Resources.Load("12Lago0", typeof(TextAsset));
                            mensaje = mytxt.text.Split('\n');
                        }
                        else if (i == 1)
                        {
                            // Index 1 places PJ[6] behind FadeOut. Index 17 moves it again behind
                            // FadeIn and turns the player and PJ[5] toward each other.
                            StartCoroutine("FadeOut");
                            movePJ(6, 282.2f, 40.1f, 191.6f, 12);
                        }
                        else if (i == 17)
                        {
                            StartCoroutine("FadeIn");
                            StartCoroutine(movePj(6, 279.4F, 40.1F, 179, 0.25f));
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                        }
                            break;
                    case 13:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            // Ending the bench conversation stands the player up. The body's
                            // sitDown and the wings' Sit are cleared together, just as alBanco0
                            // set them together.
                            myAnimator.SetBool("sitDown", false);
                            misAlas.SetBool("Sit", false);
                            LvlUp(14);
                        }
                            break;
                    case 14:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(15);
                        }
                        else if (i == 13)
                        {
                            // At index 13, PJ[5] starts walking toward casaYuna while the
                            // conversation continues.
                            PJ[5].transform.LookAt(casaYuna.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                        }
                            break;
                    // Reached through chapter 15's talk action, which calls LvlUp(16) before
                    // opening 14Dia24, so this case handles those lines. Index 1 places PJ[5] and
                    // PJ[7] behind FadeOut.
                    case 16:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(17);
                        }
                        else if (i == 1)
                        {
                            movePJ(5, 442.2f, 37.4f, 235.4f, 20f);
                            movePJ(7, 443f, 38f, 242.5f, -170f);
                            StartCoroutine("FadeOut");
                        }
                            break;
                    case 17:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            // Like chapter 12, this ends by chaining into the next chapter's
                            // conversation. 16PaseoArual is loaded, dialogin is set after LvlUp
                            // cleared it, and paseoArual places three characters 0.25 s into
                            // FadeIn. LoadLvl18 does the same on restore without the fade.
                            LvlUp(18);
                            dialogin = true;
                            TextAsset mytxt = (TextAsset)Resources.Load("16PaseoArual", typeof(TextAsset));
                            mensaje = mytxt.text.Split('\n');
                            StartCoroutine("FadeIn");
                            Invoke("paseoArual", 0.25f);
                        }
                        else if (i == 3 && mensaje.Length == 28)
                        {
                            // In the 28-element base script, index 3 places PJ[1] behind FadeOut
                            // and index 26 loads 15Arual1 to 3.
                            StartCoroutine("FadeOut");
                            movePJ(1, 301.8f, 70.2f, -496.1f, 336.2f);
                        }
                        else if (i == 26 && mensaje.Length == 28)
                        {
                            if (option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("15Arual1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if (option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("15Arual2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("15Arual3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            i = 0;
                        }
                            break;
                    case 18:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeIn");
                            RenderSettings.skybox = noche;
                            // The chapter ends with a FadeIn and the night sky as chapter 19
                            // begins, and PJ[6] is placed back at a fixed spot.
                            movePJ(6, 279.4F, 40.1F, 179, 0f);
                            LvlUp(19);
                        }
                        else if (i == 8)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(6, -122, 60, 164.3F, 227);
                        }
                        else if (i == 21)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(1, 303.7f, 70.2f, -501.2f, 343);
                        }
                            break;
                    // Reached from chapter 19's talk action, which calls LvlUp(20) before opening
                    // 17PhyxParty. Indexes 1 and 13 move PJ[4] behind FadeOut cuts, and the ending
                    // sends PJ[5] toward casaYuna.
                    case 20:
                        if (i == mensaje.Length - 1)
                        { 
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeIn");
                            PJ[5].transform.LookAt(casaYuna.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(21);
                        }
                        else if (i == 1)
                        {
                            PJ[5].transform.LookAt(PJ[4].transform);
                            StartCoroutine("FadeOut");
                            movePJ(4, -107.3f, 60, 165.5f, 90);
                        }
                        else if (i == 13)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(4, -122, 60, 164.3F, 227.3f);
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                        }
                            break;
                    case 21:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(22);
                        }
                        else if (i == 1)
                        {
                            movePJ(7, 443f, 38f, 242.5f, -170f);
                            StartCoroutine("FadeOut");
                        }
                            break;
                    case 22:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(23);
                        }
                        else if (i == 5)
                        {
                            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                            StartCoroutine("FadeOut");
                        }
                            break;
                    case 23:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(24);
                        }
                        break;
                    case 24:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(25);
                        }
                        else if (i == 2)
                        {
                            // Index 2 places PJ[1] and turns PJ[5] toward it. Index 7 turns PJ[1]
                            // toward casaArual, keeping yaw only, index 9 turns it back to the
                            // player, and index 14 moves it to a fixed spot behind FadeOut.
                            StartCoroutine("FadeOut");
                            movePJ(1, 301.8f, 70.2f, -496.1f, 336.2f);
                            PJ[5].transform.LookAt(PJ[1].transform);
                        }
                        else if (i == 7)
                        {
                            PJ[1].transform.LookAt(casaArual.transform);
                            PJ[1].transform.eulerAngles = new Vector3(0, PJ[1].transform.eulerAngles.y, 0);
                        }
                        else if (i == 9)
                        {
                            PJ[1].transform.LookAt(transform);
                        }
                        else if (i == 14)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(1, 303.7f, 70.2f, -501.2f, 343);
                        }
                            break;
                    case 25:
                        // Chapter 25's ending makes persistent world changes. The muro and setas
                        // flags are written per slot and applied at once; these are the flags the
                        // restore pass reads. A three-second notice is shown.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            PlayerPrefs.SetInt("muro" + slot, 1);
                            PlayerPrefs.SetInt("setas" + slot, 1);
                            muro.SetActive(false);
                            seta1.SetActive(true);
                            seta2.SetActive(true);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                            lanzarMensaje("El muro ha sido demolido",3f);
                            LvlUp(26);
                        }
                        else if (i == 4)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(6, -273.1f, 60, 156.5f, 12.4f);
                        }
                        else if (i == 5)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(2, -275.6f, 60, 162.9f, 115.6f);
                        }
                        else if (i == 12)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(3, -271.1f, 60, 163.9f, 249f);
                        }
                        else if (i == 18)
                        {
                            // Index 18 gives PJ[1] walking speed from a new spot. At 20 everyone
                            // faces it and its CharacterController is enabled. At 21 it stops and
                            // is placed, and at 25 the controller is disabled again.
                            movePJ(1, -143f, 60, 125.4f, 290);
                            PJ[3].transform.LookAt(PJ[1].transform);
                            PJ[1].GetComponent<Animator>().SetFloat("VSpeed", 0.92f);
                        }
                        else if (i == 20)
                        {
                            StartCoroutine("FadeOut");
                            PJ[2].transform.LookAt(PJ[1].transform);
                            PJ[4].transform.LookAt(PJ[1].transform);
                            PJ[5].transform.LookAt(PJ[1].transform);
                            PJ[6].transform.LookAt(PJ[1].transform);
                            transform.LookAt(PJ[1].transform);
                            // PJ[1]'s CharacterController is on only between indexes 20 and 25.
                            PJ[1].GetComponent<CharacterController>().enabled = true;
                        }
                        else if (i == 21)
                        {
                            StartCoroutine("FadeOut");
                            PJ[1].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                            movePJ(1, -266.3f, 60, 162.8f, 289.2f);
                            PJ[2].transform.LookAt(PJ[1].transform);
                            PJ[4].transform.LookAt(PJ[1].transform);
                            PJ[5].transform.LookAt(PJ[1].transform);
                            PJ[6].transform.LookAt(PJ[1].transform);
                            transform.LookAt(PJ[1].transform);
                        }
                        else if (i == 25) PJ[1].GetComponent<CharacterController>().enabled = false;
                        else if(i == 35)
                        {
                            // Index 35 holds black with FadeIn0 under a night sky, and index 36
                            // lifts it with FadeOut while seven characters are placed. Index 41
                            // holds black again. Index 45 writes the pj2 unlock flag and moves
                            // PJ[4] and PJ[5] back, with the screen dark until the ending's
                            // FadeOut.
                            StartCoroutine("FadeIn0");
                            RenderSettings.skybox = noche;
                        }
                        else if (i == 36)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(1, -166.5F, 90, -456.3F, 90);
                            movePJ(2, -432.7f, 60, 183.4f, 90f);
                            movePJ(3, -164.5F, 90, -456.3F, 90);
                            movePJ(4, -276.7f, 60, 159.1f, 64.2f);
                            movePJ(5, -276.1f, 60, 164.5f, 156.1f);
                            movePJ(6, 279.4f, 40.1f, 179f, 0f);
                            movePJ(7, -271.6f, 60, 160.4f, 265.4f);
                        }
                        else if(i == 41) StartCoroutine("FadeIn0");
                        else if(i == 45)
                        {
                            PlayerPrefs.SetInt("pj2", 1);
                            movePJ(4, -107.3f, 60, 165.5f, 90);
                            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
                        }
                            break;
                    // Chapter 30 is reached from chapter 5 with option 1. Index 2 places PJ[4] and
                    // has the player, PJ[4] and PJ[5] face each other behind FadeOut.
                    case 30:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            StartCoroutine("FadeOut");
                            movePJ(4, -122, 60, 164.3F, 227);
                            LvlUp(31);
                        }
                        else if (i == 2)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(4, -107.3f, 60, 165.5f, 0);
                            PJ[5].transform.LookAt(PJ[4].transform);
                            PJ[4].transform.LookAt(transform);
                            transform.LookAt(PJ[4].transform);
                        }
                            break;
                    case 31:
                        if (i == mensaje.Length - 1)
                        {
                            // Chains into chapter 32's lake bench just as chapter 12 does into 13,
                            // loading 32Lago. i is reset explicitly here as well as by LvlUp.
                            StartCoroutine("FadeIn");
                            LvlUp(32);
                            dialogin = true;
                            anim = false;
                            // alBanco0 again lands at full black, 0.25 s into FadeIn.
                            Invoke("alBanco0", 0.25f);
                            i = 0;
                            TextAsset mytxt = (TextAsset)Resources.Load("32Lago", typeof(TextAsset));
                            mensaje = mytxt.text.Split('\n');
                        }
                        else if(i == 5)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(6, 282.2f, 40.1f, 191.6f, 12);
                            PJ[5].transform.LookAt(PJ[6].transform);
                            PJ[6].transform.LookAt(transform);
                            transform.LookAt(PJ[6].transform);
                        }
                        else if(i == 13)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(6, 279.4F, 40.1F, 179, 0);
                            transform.LookAt(PJ[5].transform);
                            PJ[5].transform.LookAt(transform);
                        }
                            break;
                    case 32:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            // The same stand-up as at the end of chapter 13.
                            myAnimator.SetBool("sitDown", false);
                            misAlas.SetBool("Sit", false);
                            LvlUp(33);
                        }
                        break;
                    case 33:
                        if (i == mensaje.Length - 1)
                        {
                            StartCoroutine("FadeOut");
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(34);
                        }
                        else if (i == 1) movePJ(7, 443f, 38f, 242.5f, -170f);
                        break;
                    case 34:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(35);
                        }
                        else if (i == 2)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                        }
                            break;
                    case 35:
                        // Chapter 35's script is opened by caida, which leaves the screen black.
                        // Index 1 sets night and index 2 lifts the black.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            // The ending blacks out with FadeIn0 and seats the pair on the lake
                            // bench 0.25 s later. After 1 s, stopAlfa lifts the black and opens
                            // 36PostSuelo as chapter 36's conversation.
                            StartCoroutine("FadeIn0");
                            Invoke("alBanco0", 0.25f);
                            movePJ(1, 303.7f, 70.2f, -501.2f, 343);
                            LvlUp(36);
                            Invoke("stopAlfa", 1f);
                        }
                        else if (i == 1) RenderSettings.skybox = noche;
                        else if (i == 2) StartCoroutine("FadeOut");
                        else if(i == 7)
                        {
                            // Index 7 turns PJ[5] and PJ[1] toward each other, and index 9 turns
                            // both to the player.
                            PJ[5].transform.LookAt(PJ[1].transform);
                            PJ[1].transform.LookAt(PJ[5].transform);
                        }
                        else if (i == 9)
                        {
                            PJ[5].transform.LookAt(transform);
                            PJ[1].transform.LookAt(transform);
                        }
                            break;
                    case 36:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(37);
                            myAnimator.SetBool("sitDown", false);
                            misAlas.SetBool("Sit", false);
                            misAlasY.SetBool("Sit", false);
                            PJ[5].GetComponent<Animator>().SetBool("sitDown", false);
                            PJ[5].transform.LookAt(casaYuna.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                        }
                        else if (i == 29 && mensaje.Length == 31)
                        {
                            // In the 31-element base script, index 29 loads 36PostSuelo1 to 3.
                            // When the conversation ends, everyone stands and PJ[5] walks toward
                            // casaYuna.
                            if (option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("36PostSuelo1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if (option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("36PostSuelo2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("36PostSuelo3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            i = 0;
                        }
                        break;
                    case 37:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            // hablar is cleared so a talk button armed before the conversation is
                            // not drawn again afterwards.
                            hablar = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(38);
                        }
                        else if (i == 1)
                        {
                            // Index 1 stops PJ[5] and places it. Index 3 places PJ[7] and turns
                            // PJ[5] to the player behind FadeOut.
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                            movePJ(5, 442.2f, 37.4f, 235.4f, 20f);
                        }
                            else if (i == 3)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(7, 443f, 38f, 242.5f, -170f);
                            PJ[5].transform.LookAt(transform);
                        }
                            break;
                    case 38:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(39);
                        }
                        else if (i == 1)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(4, -107.3f, 60, 165.5f, 0);
                            PJ[5].transform.LookAt(PJ[4].transform);
                            PJ[4].transform.LookAt(transform);
                            transform.LookAt(PJ[4].transform);
                        }
                        else if(i == 16)
                        {
                            StartCoroutine("FadeOut");
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                            movePJ(4, -122, 60, 164.3F, 227);
                        }
                        break;
                    case 39:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(40);
                        }
                        else if(i == 4)
                        {
                            // Chapter 39's talk action held the screen black with FadeIn0. Index 4
                            // switches to night and places PJ[4] and PJ[5] at the same spot while
                            // it is still black, and index 5 lifts the black.
                            RenderSettings.skybox = noche;
                            movePJ(4, 430.4f, 40f, 206.6f, 328.1f);
                            movePJ(5, 430.4f, 40f, 206.6f, 328.1f);
                            PJ[4].transform.LookAt(transform);
                            PJ[5].transform.LookAt(transform);

                        }
                        else if(i == 5)
                        {
                            StartCoroutine("FadeOut");
                        }
                        else if (i == 17)
                        {
                            StartCoroutine("FadeOut");
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                            movePJ(4, -122, 60, 164.3F, 227);
                        }
                            break;
                    case 41:
                        // Chapter 41 is entered from the AguaV trigger in chapter 40. It ends by
                        // chaining into chapter 42's 41MananaYuna conversation, with controls
                        // hidden, the screen held black and a new date label.
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(false);
                            LvlUp(42);
                            StartCoroutine("FadeIn0");
                            i = 0;
                            TextAsset mytxt = (TextAsset)Resources.Load("41MananaYuna", typeof(TextAsset));
                            mensaje = mytxt.text.Split('\n');
                            dialogin = true;
                            // The date label set here is also saved per slot, so the restore pass
                            // shows it again.
                            lafecha = "25 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                        }
                        else if (mensaje.Length == 19)
                        {
                            // In the 19-element base script, index 6 places PJ[3] and index 17
                            // loads 40BancoReal1 to 3. The three branch scripts reach the beat
                            // that sends PJ[3] back at different indexes, so the tests below pair
                            // each option with its own index: 9, 7 and 5.
                            if (i == 17)
                            {
                                if(option == 1)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("40BancoReal1", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else if (option == 2)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("40BancoReal2", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("40BancoReal3", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }

                                i = 0;
                            }
                            else if(i == 6)
                            {
                                StartCoroutine("FadeOut");
                                movePJ(3, -356f, 60f, 219.6f, -45);
                            }
                        }
                        else if(option == 1 && i == 9)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(3, -290.5F, 120.5f, -306f, 90f);
                        }
                        else if(option == 2 && i == 7)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(3, -290.5F, 120.5f, -306f, 90f);
                        }
                        else if (option == 3 && i == 5)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(3, -290.5F, 120.5f, -306f, 90f);
                        }
                        break;
                    case 42:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(43);
                        }
                        // These are separate ifs, not else-ifs, so the end test and the index cues
                        // are checked independently. Index 4 brings back daylight, places PJ[7]
                        // and PJ[5] and stands everyone up while the screen is still black. Index
                        // 9 lifts the black held since the chapter began. Index 21 of the
                        // 23-element base script loads 41MananaYuna1 to 3.
                        if (i == 4)
                        {
                            RenderSettings.skybox = dia;
                            movePJ(7, 433.4f, 40, 207.6f, 240.1f);
                            movePJ(5, 430.4f, 40, 206.6f, -240.1f);
                            transform.LookAt(PJ[5].transform);
                            PJ[5].transform.LookAt(transform);
                            misAlasY.SetBool("Sit", false);
                            PJ[5].GetComponent<Animator>().SetBool("sitDown", false);
                            myAnimator.SetBool("sitDown", false);
                            misAlas.SetBool("Sit", false);
                        }
                        if (i == 9) StartCoroutine("FadeOut");

                        if (i == 21 && mensaje.Length == 23)
                        {
                            if(option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("41MananaYuna1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if(option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("41MananaYuna2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("41MananaYuna3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }

                            i = 0;
                        }
                        break;
                    case 43:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            // The help button is armed 180 s after this chapter ends; LoadLvl44
                            // arms it again on restore.
                            Invoke("helping", 180);
                            LvlUp(44);
                        }
                        else if (i == 2)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(4, -107.3f, 60, 165.5f, 0);
                            PJ[5].transform.LookAt(PJ[4].transform);
                            PJ[4].transform.LookAt(transform);
                            transform.LookAt(PJ[4].transform);
                        }
                        else if(i == 17)
                        {
                            // At index 17, FadeIn covers Prepare placing four characters 0.25 s
                            // later.
                            StartCoroutine("FadeIn");
                            Invoke("Prepare", 0.25f);
                        }
                        else if (i == 22) transform.LookAt(PJ[5].transform);
                            break;
                    // This conversation is opened by touching the flower. Index 1 holds black.
                    // Index 5 starts the fall: PJ[0] is hidden, the fall camera is switched on
                    // with the camara animator's fallin bool, PJ[8] is shown, and black() is
                    // scheduled 10.5 s later. clickme stays off at that index, so the script
                    // cannot advance until black() restores it.
                    case 44:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            PlayerPrefs.SetInt("banco" + slot, 1);
                            LvlUp(45);
                        }
                        else if(i == 1)
                        {
                                StartCoroutine("FadeIn0");
                        }
                        else if (i == 5)
                        {
                            StartCoroutine("FadeOut");
                            PJ[0].SetActive(false);
                            fall.enabled = true;
                            norm.enabled = false;
                            // This drives the camara object's Animator, separate from its Camera
                            // component, which is what gates OnGUI.
                            camara.GetComponent<Animator>().SetBool("fallin",true);
                            PJ[8].SetActive(true);
                            Invoke("black", 10.5f);
                        }
                        else if(i == 11)
                        {
                            // Index 11 writes the pj7 unlock flag.
                            PlayerPrefs.SetInt("pj7",1);
                        }
                        else if(i == 18)
                        {
                            // Index 18 gathers seven characters at fixed spots, seats the player
                            // and shows PJ[0] again while black persists from black(); index 20
                            // lifts it. Index 29 blacks out again, and index 30 returns everyone
                            // to their usual spots and stands the player up. Yaw 539.7 points the
                            // same way as 179.7.
                            movePJ(1, 196.3F, 50, -327.2F, 39.5F);
                            movePJ(2, 200.3F, 50, -329.5F, 15.8F);
                            movePJ(4, 204.6F, 50, -329.8F, -8.4F);
                            movePJ(5, 199.5F, 50, -326.2F, 35.0F);
                            movePJ(6, 211.6F, 50, -325.7F, -54.8F);
                            myAnimator.SetBool("sitDown", true);
                            misAlas.SetBool("Sit", true);
                            PJ[0].SetActive(true);
                            movePJ(7, 203.7F, 49, -321.5f, 539.7f);
                            movePJ(8, 208.9F, 50, -328.5F, -33.9F);
                        }
                        else if (i == 20)
                        {
                            StartCoroutine("FadeOut");
                        }
                        else if(i == 29)
                        {
                            StartCoroutine("FadeIn0");
                        }
                        else if(i == 30)
                        {
                            movePJ(1, 303.7f, 70.2f, -501.2f, 343);
                            movePJ(2, -432.7f, 60, 183.4f, 90f);
                            movePJ(3, -164.5F, 90, -456.3F, 90);
                            movePJ(4, -107.3f, 60, 165.5f, 0);
                            movePJ(5, 70.8F, 60, 457.1f, 135);
                            movePJ(6, 279.4F, 40.1F, 179, 90);
                            movePJ(8, -100.0F, 60, 163.2F, -85f);
                            myAnimator.SetBool("sitDown", false);
                            misAlas.SetBool("Sit", false);
                        }
                        break;
                    // Chapter 50 is reached from chapter 5 with option 3. In the 29-element base
                    // script, index 3 stops and places PJ[5] and PJ[7], index 4 lifts the talk
                    // action's black, and index 27 loads 50DiaUno1 to 3.
                    case 50:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(51);
                        }
                        else if (mensaje.Length == 29)
                        {
                            if (i == 27)
                            {
                                if(option == 1)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("50DiaUno1", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else if (option == 2)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("50DiaUno2", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("50DiaUno3", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                i = 0;
                            }
                            else if(i == 3)
                            {
                                PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                                movePJ(5, 442.2f, 37.4f, 235.4f, 20f);
                                movePJ(7, 443f, 38f, 242.5f, -170f);
                                PJ[5].transform.LookAt(transform);
                            }
                            else if(i == 4) StartCoroutine("FadeOut");
                        }
                            break;

                    case 51:
                        // Ends by chaining into chapter 52's bench conversation, loading
                        // 52BancoReal, with alBanco1 providing the second bench pose.
                        if (i == mensaje.Length - 1)
                        {
                            StartCoroutine("FadeIn");
                            LvlUp(52);
                            dialogin = true;
                            anim = false;
                            Invoke("alBanco1", 0.25f);
                            i = 0;
                            TextAsset mytxt = (TextAsset)Resources.Load("52BancoReal", typeof(TextAsset));
                            mensaje = mytxt.text.Split('\n');
                        }
                        else if (mensaje.Length == 21)
                        {
                            // There are three script shapes. The 21-element base picks at index
                            // 19, loading 51Phyx1 to 3, and places PJ[4] at index 4. A 5-element
                            // branch loads a second-level branch at index 3: 51Phyx11, 51Phyx22 or
                            // 51Phyx33. A 10-element script puts PJ[4] back at index 6 and turns
                            // the player and PJ[5] to each other.
                            if (i == 19)
                            {
                                if (option == 1)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("51Phyx1", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else if (option == 2)
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("51Phyx2", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                else
                                {
                                    TextAsset mytxt = (TextAsset)Resources.Load("51Phyx3", typeof(TextAsset));
                                    mensaje = mytxt.text.Split('\n');
                                }
                                i = 0;
                            }
                            else if(i == 4)
                            {
                                StartCoroutine("FadeOut");
                                movePJ(4, -107.3f, 60, 165.5f, 90);
                                PJ[5].transform.LookAt(PJ[4].transform);
                            }
                        }
                        else if(i == 3 && mensaje.Length == 5)
                        {
                            if(option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("51Phyx11", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if (option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("51Phyx22", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("51Phyx33", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            i = 0;
                        }
                        else if(i == 6 && mensaje.Length == 10)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(4, -122, 60, 164.3F, 227);
                            PJ[5].transform.LookAt(transform);
                            transform.LookAt(PJ[5].transform);
                            // Keeps only the player's yaw after it turns to face PJ[5].
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                        }
                        break;
                    case 52:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            misAlasY.SetBool("Sit", false);
                            PJ[5].GetComponent<Animator>().SetBool("sitDown", false);
                            myAnimator.SetBool("sitDown", false);
                            misAlas.SetBool("Sit", false);
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.88f);
                            LvlUp(53);
                        }
                            break;
                    case 53:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            movePJ(6, 279.4F, 40.1F, 179, 90);
                            // Calls YunaDesape at once rather than by Invoke, then turns PJ[5]
                            // toward the player from its parked spot.
                            YunaDesape();
                            PJ[5].transform.LookAt(transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            LvlUp(54);
                        }
                        else if (i == 2)
                        {
                            // Sets a static flag on NPCCollider for the rest of this chapter and
                            // through the next. Chapter 54's ending clears it.
                            NPCCollider.parata = true;
                            StartCoroutine("FadeOut");
                            movePJ(6, 282.2f, 40.1f, 191.6f, 12);
                            PJ[5].transform.LookAt(PJ[6].transform);
                        }
                        else if (i == 7) PJ[5].transform.LookAt(transform);
                        else if (i == 10)
                        {
                            // Index 10 turns the player to PJ[5] and sends PJ[5] toward casaYuna.
                            // Index 12 turns the player to PJ[6].
                            transform.LookAt(PJ[5].transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                            PJ[5].transform.LookAt(casaYuna.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                        }
                        else if (i == 12)
                        {
                            transform.LookAt(PJ[6].transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                        }
                            break;
                    case 54:
                        if (i == mensaje.Length - 1)
                        {
                            StartCoroutine("FadeIn");
                            // Clears the NPCCollider flag set in chapter 53, then chains into
                            // chapter 55's lake bench with 55BancoLago.
                            NPCCollider.parata = false;
                            LvlUp(55);
                            dialogin = true;
                            anim = false;
                            Invoke("alBanco0", 0.25f);
                            i = 0;
                            TextAsset mytxt = (TextAsset)Resources.Load("55BancoLago", typeof(TextAsset));
                            mensaje = mytxt.text.Split('\n');
                        }
                        else if(i == 12)
                        {
                            RenderSettings.skybox = noche;
                            movePJ(5, 430.4f, 40f, 206.6f, 328.1f);
                            StartCoroutine("FadeOut");
                            transform.LookAt(PJ[5].transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                        }
                        break;
                    case 55:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            misAlasY.SetBool("Sit", false);
                            PJ[5].GetComponent<Animator>().SetBool("sitDown", false);
                            myAnimator.SetBool("sitDown", false);
                            misAlas.SetBool("Sit", false);
                            PJ[5].transform.LookAt(casaYuna.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                            lanzarMensaje("Impídeselo", 4f);
                            LvlUp(56);
                        }
                        else if (mensaje.Length == 3 && i == 1)
                        {
                            // In the three-element script, the pick at index 1 loads 55BancoLago1
                            // to 3. The ending stands both up, sends PJ[5] toward casaYuna and
                            // shows a notice.
                            if(option == 1)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("55BancoLago1", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else if(option == 2)
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("55BancoLago2", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            else
                            {
                                TextAsset mytxt = (TextAsset)Resources.Load("55BancoLago3", typeof(TextAsset));
                                mensaje = mytxt.text.Split('\n');
                            }
                            i = 0;
                        }
                            break;
                    case 56:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            movePJ(6, 279.4F, 40.1F, 179, 90);
                            LvlUp(57);
                        }
                        else if (i == 2)
                        {
                            StartCoroutine("FadeOut");
                            // Index 2 moves PJ[5] to the position YunaDesape uses and places
                            // PJ[6], behind FadeOut.
                            movePJ(5, 632f, 40f, -118f, 0f);
                            movePJ(6, 430.4f, 40f, 206.6f, 328.1f);
                            transform.LookAt(PJ[6].transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                        }
                        break;
                    case 57:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            LvlUp(58);
                        }
                            break;
                    case 58:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            movePJ(5, 70.8F, 60, 457.1f, 135);
                            LvlUp(59);
                        }
                        break;
                    case 59:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(60);
                        }
                        break;
                    case 60:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(61);
                        }
                        else if (i == 1)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(3, -151.5f, 110f, -215.8f, 57.5f);
                        }
                        else if (i == 20)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(3, -290.5F, 120.5f, -306f, 90f);
                        }
                        break;
                    case 61:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(62);
                        }
                        else if(i == 19)
                        {
                            PJ[5].transform.LookAt(casaYuna.transform);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
                        }
                        break;
                    case 62:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(63);
                        }
                        break;
                    case 63:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            movePJ(6, 279.4F, 40.1F, 179, 90);
                            LvlUp(64);
                        }
                        else if (i == 1)
                        {
                            // Indexes 1 and 10 move PJ[2] there and back, and index 4 places PJ[6]
                            // and turns the player to it, each behind FadeOut.
                            StartCoroutine("FadeOut");
                            movePJ(2, -418.7f, 60f, 185.3f, 83.5f);
                        }
                        else if (i == 4)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(6, -417.2f, 60, 181.9f, 64.1f);
                            transform.LookAt(PJ[6].transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                        }
                        else if (i == 10)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(2, -432.7f, 60, 183.4f, 90f);
                        }
                        break;
                    case 64:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            // Chapter 64's ending stops Update from driving PJ[5] and sets gravity
                            // to (1, -9.81, 0). Physics.gravity is global, so the values set here
                            // and at index 6 apply to every rigidbody until changed again.
                            yunamove = false;
                            Physics.gravity = new Vector3(1, -9.81f, 0);
                            PJ[5].GetComponent<Animator>().SetBool("Run", false);
                            movePJ(5, 632f, 40f, -118f, 0f);
                            LvlUp(65);
                        }
                        else if(i == 6)
                        {
                            // Index 6 sets gravity to (1, 0, 0), places PJ[5], points it at salida
                            // with its Run bool on, and sets yunamove. Update then moves PJ[5] 25
                            // units per second while the player keeps turning to follow.
                            Physics.gravity = new Vector3(1, 0, 0);
                            StartCoroutine("FadeOut");
                            movePJ(5, 430.4f, 40f, 206.6f, 328.1f);
                            PJ[5].transform.LookAt(salida.transform);
                            PJ[5].GetComponent<Animator>().SetBool("Run", true);
                            yunamove = true;
                        }
                        break;
                    case 65:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(66);
                            // Chapter 66's conversation is opened by a timer: wait runs 6 s after
                            // this ending, or 60 s after load if chapter 66 is restored.
                            Invoke("wait", 6);
                        }
                        else if(i == 1)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(4, -107.3f, 60, 165.5f, 90);
                            PJ[4].transform.LookAt(transform);
                        }
                        else if (i == 7)
                        {
                            StartCoroutine("FadeOut");
                            movePJ(4, -122, 60, 164.3F, 227);
                        }
                            break;
                    case 66:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            LvlUp(67);
                        }
                        break;
                    case 67:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            LvlUp(68);
                        }
                        break;
                    case 68:
                        if (i == mensaje.Length - 1)
                        {
                            anim = false;
                            canv.SetActive(true);
                            vuela.SetActive(true);
                            StartCoroutine("FadeOut");
                            // The final ending writes the pj5 unlock flag and returns five
                            // characters to fixed spots. LoadLvl69 repeats these placements on
                            // restore, plus one for PJ[7].
                            PlayerPrefs.SetInt("pj5", 1);
                            LvlUp(69);
                            movePJ(2, -432.7f, 60, 183.4f, 90f);
                            movePJ(3, -164.5F, 90, -456.3F, 90);
                            movePJ(6, 279.4F, 40.1F, 179, 0);
                            movePJ(4, -107.3f, 60, 165.5f, 90);
                            movePJ(5, 70.8F, 60, 457.1f, 135);
                        }
                        else if(i == 3)
                        {
                            // Index 3 holds black, brings back daylight and stores a new date
                            // label; the ending's FadeOut lifts the black.
                            StartCoroutine("FadeIn0");
                            lafecha = "25 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            RenderSettings.skybox = dia;
                        }
                        break;

                }
                // After any accepted click the button is locked. Click unlocks it 0.5 s later,
                // except in chapter 44 at index 5, where black() does so after 10.5 s.
                clickme = false;
                if(lvl != 44 || i != 5) Invoke("Click", 0.5f);
            }
                // The speaker is the first character of the current line, so the line must be
                // non-empty. TryParse accepts only a digit. On failure it sets lapo to 0 and
                // nothing below is drawn, leaving the line with no name or portrait.
                string digito = mensaje[i][0] + string.Empty;
                if (Int32.TryParse(digito, out lapo))
                {

                // anim limits the talk animation to the first pass that draws this line.
                if (anim)
                {
                    anim = false;
                    // Random.Range with ints excludes the upper bound, so talk is 1 or 2.
                    talk = UnityEngine.Random.Range(1, 3);
                    if (lapo == 0)
                    {
                        GetComponent<Animator>().SetBool("talk" + talk, true);
                    }
                    else if (lvl != 13)
                    {
                        // In chapter 13, characters other than speaker 0 get no talk animation.
                        PJ[lapo].GetComponent<Animator>().SetBool("talk" + talk, true);
                    }
                }

                    // Name plate drawn above the line's button at x = 0.125W, y = H - 0.182W. At
                    // 1920x1080 that is x=240, y about 730.6, sized 384 by 115.2.
                    GUI.Button(new Rect(Screen.width * 0.125f, Screen.height - (Screen.width * 0.182f), Screen.width * 0.2f, Screen.width * 0.06f), pjnom[lapo].Replace("@nombre", PlayerPrefs.GetString("Nombre" + slot)));
                    // Portrait pj[lapo] at the bottom-left corner, 0.15W wide and 0.3W tall,
                    // scaled to fit without stretching.
                    GUI.DrawTexture(new Rect(0, Screen.height - (Screen.width * 0.25f), Screen.width * 0.15f, Screen.width * 0.3f), pj[lapo], ScaleMode.ScaleToFit);

                }
        }

            else if (options)
            {
                // Choice mode: three stacked buttons, each 0.07W tall with tops 0.07W apart, so
                // they touch. At 1920x1080 their tops are at y=312, 446.4 and 580.8, and each is
                // 1536 wide from x=192.
                GUI.skin = dialog;
                GUIStyle mbutton = new GUIStyle(GUI.skin.button);
                mbutton.fontSize = (int)(Screen.width * 0.02f);
                // First option: the text before the first '|'. Picking it rewrites the line in
                // place as '0: ' plus that text, so it is shown next as spoken by speaker 0, with
                // Substring(2) leaving a leading space. i does not move, so the chosen text is the
                // next line shown, and the following click continues the script.
                if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height - (Screen.width * 0.4f), Screen.width - (Screen.width * 0.2f), Screen.width * 0.07f), mensaje[i].Substring(0, mensaje[i].IndexOf("|")), mbutton))
                {
                    mensaje[i] = "0: " + mensaje[i].Substring(0, mensaje[i].IndexOf("|"));
                    dialogin = true;
                    options = false;
                    option = 1;
                }
                else if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height - (Screen.width * 0.33f), Screen.width - (Screen.width * 0.2f), Screen.width * 0.07f), mensaje[i].Substring(mensaje[i].IndexOf("|") + 1, mensaje[i].LastIndexOf("|") - mensaje[i].IndexOf("|") - 1), mbutton))
                {
                    // Middle option: from just past the first '|' to just before the last. For
                    // 'A|B|C', first is 1 and last is 3, giving Substring(2, 1) = 'B'. With only
                    // one '|' the length would be -1, so choice lines carry at least two.
                    mensaje[i] = "0: " + mensaje[i].Substring(mensaje[i].IndexOf("|") + 1, mensaje[i].LastIndexOf("|") - mensaje[i].IndexOf("|") - 1);
                    dialogin = true;
                    options = false;
                    option = 2;
                }
                // Third option: everything after the last '|', so 'A|B|C' gives 'C'. Any '|' in
                // between stays part of the middle option.
                if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height - (Screen.width * 0.26f), Screen.width - (Screen.width * 0.2f), Screen.width * 0.07f), mensaje[i].Substring(mensaje[i].LastIndexOf("|") + 1), mbutton))
                {
                    mensaje[i] = "0: " + mensaje[i].Substring(mensaje[i].LastIndexOf("|") + 1);
                    dialogin = true;
                    options = false;
                    option = 3;
                }
            }
            else if (aviso)
            {
                // Notice centred in a 600-wide box at x = W/2 - 300, which is 660 at 1920 wide.
                GUI.skin = miSkin;
                GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), avisoText);
            }
            else
            {
                GUI.skin = miSkin;
                // Objective label per chapter. Chapters with no entry here, such as 13, 26 or 69,
                // show none.
                if (lvl == 1)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Sigue a Yuna");
                }
                if (lvl == 2)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vuelve con Yuna cuando termines");
                }
                if (lvl == 3)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a casa de Árual");
                }
                if (lvl == 4)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vuelve con Yuna");
                }
                if (lvl == 5)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Sigue a Yuna");
                }
                if (lvl == 6)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vete a la cama");
                }
                if (lvl == 7)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Despierta a Yuna");
                }
                if (lvl == 8)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a ver a la reina Phyxius");
                }
                if (lvl == 9)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Encuentra la casa de Kery");
                }
                if (lvl == 10)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Encuentra a Kery");
                }
                if (lvl == 11)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a casa de Yuna");
                }
                if (lvl == 12)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a casa de Zapphire");
                }
                if (lvl == 14)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Tírate al lago");
                }
                if (lvl == 15)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vuelve a casa");
                }
                if (lvl == 17)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a casa de Árual");
                }
                if (lvl == 19)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a hablar con Phyxius");
                }
                if (lvl == 21)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vete a la cama");
                }
                if (lvl == 22)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Despierta a Yuna");
                }
                if (lvl == 23)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a Viento");
                }
                if (lvl == 24)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a convencer a Árual");
                }
                if (lvl == 25)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Volved a Viento");
                }
                if (lvl == 30)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a hablar con Phyxius");
                }
                if (lvl == 31)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a espavilar a Zapphire");
                }
                if (lvl == 33)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vete a la cama");
                }
                if (lvl == 34)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Despierta a Yuna");
                }
                if (lvl == 35)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Sube al árbol de Tierra por las rocas");
                }
                if (lvl == 37)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vete a la cama");
                }
                if (lvl == 38)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a hablar con Phyxius");
                }
                if (lvl == 39)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a casa de Yuna");
                }
                if (lvl == 40)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a la plaza real");
                }
                if (lvl == 43)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Hablad con Phyxius");
                }
                if (lvl == 44)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Sube a lo alto del árbol");
                }
                if (lvl == 50)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vete a la cama");
                }
                if (lvl == 51)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a hablar con Phyxius");
                }
                if (lvl == 53)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Id a ver a Zapphire");
                }
                if (lvl == 54)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a por Yuna");
                }
                if (lvl == 56)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a casa de Yuna");
                }
                if (lvl == 57)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Desiste y vete a dormir");
                }
                if (lvl == 58)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Despierta a Yuna");
                }
                if (lvl == 59)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Encuentra a Yuna");
                }
                if (lvl == 60)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Habla con Kery");
                }
                if (lvl == 61)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vuelve con Yuna");
                }
                if (lvl == 62)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Habla con Zapphire");
                }
                if (lvl == 63)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Búscala en casa de Flurry");
                }
                if (lvl == 64)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a casa de Yuna");
                }
                if (lvl == 65)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Ve a avisar a Phyxius, rápido");
                }
                if (lvl == 66)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Espera a que Phyxius la encuentre");
                }
                if (lvl == 67)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Espérala en su casa");
                }
                if (lvl == 68)
                {
                    GUI.Label(new Rect(Screen.width / 2 - 300, 10, 600, 50), "Vuelve a casa");
                }


                // The talk and sit buttons appear only while PJ[7]'s CharacterController reports
                // isGrounded.
                CharacterController ccr = PJ[7].GetComponent<CharacterController>();
                if (hablar && ccr.isGrounded)
            {
                // The caption comes from hablarText, set by the trigger that armed the button or
                // by helping.
                if (GUI.Button(new Rect(Screen.width / 2 - (Screen.width * 0.1f), Screen.height - (Screen.width * 0.12f), Screen.width * 0.2f, Screen.width * 0.06f), hablarText))
                    {
                    // Per-chapter staging applied when the talk button is pressed, before the
                    // conversation opens. Characters are placed beside the player and turned, and
                    // in chapters 15 and 19 the chapter is advanced so the next case handles the
                    // script.
                    if (lvl == 62) YunaDesape();
                    // Chapters 54, 56 and 64 turn the player to casaYuna before the conversation,
                    // yaw only.
                    if (lvl == 54 || lvl == 56 || lvl == 64)
                    {
                        transform.LookAt(casaYuna.transform);
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    }
                    // Chapters 38, 43 and 51 use the same two spots for PJ[5] and PJ[7] as
                    // chapters 8, 19 and 30 below.
                    if (lvl == 38 || lvl == 43 || lvl == 51)
                    {
                        movePJ(5, -100f, 60, 163.2f, -90f);
                        movePJ(7, -100f, 60, 166.2f, -90f);
                        PJ[5].transform.LookAt(PJ[4].transform);
                        transform.LookAt(PJ[4].transform);
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    }
                    // Chapter 31 places PJ[5] at the player's own position with yaw 90.
                    if (lvl == 31) movePJ(5, transform.position.x, transform.position.y, transform.position.z, 90);
                    if (lvl == 30)
                    {
                        movePJ(5, -100f, 60, 163.2f, -90f);
                        movePJ(7, -100f, 60, 166.2f, -90f);
                    }
                    // Chapters 24 and 17 put PJ[5] at the same spot; chapter 24 also stops its
                    // walk.
                    if (lvl == 24)
                    {
                        PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0);
                        movePJ(5, 303.7f, 70, -488.6f, 194);
                    }
                    if(lvl == 22)
                    {
                        transform.LookAt(casaYuna.transform);
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    }
                    if (lvl == 19)
                    {
                        // LvlUp(20) clears dialogin and i, which the shared code below sets back.
                        // Case 20 then handles the 17PhyxParty lines the trigger loaded.
                        LvlUp(20);
                        PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0);
                        movePJ(5, -100f, 60, 163.2f, -90f);
                        movePJ(7, -100f, 60, 166.2f, -90f);
                    }
                    if (lvl == 17)
                    {
                        movePJ(5, 303.7f, 70, -488.6f, 194);
                    }
                    // Chapters 12 and 53 share placements for PJ[5] and PJ[7].
                    if (lvl == 12 || lvl == 53)
                    {
                        movePJ(5, 287f, 40, 195.5f, -133.6f);
                        movePJ(7, 282f, 40, 197.7f, -175.6f);
                    }
                    if (lvl == 10)
                    {
                        transform.LookAt(PJ[3].transform);
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    }
                    if (lvl == 8)
                    {
                        movePJ(4, -107.3f, 60, 165.5f, 0);
                        movePJ(5, -100f, 60, 163.2f, -90f);
                        movePJ(7, -100f, 60, 166.2f, -90f);
                        PJ[5].transform.LookAt(PJ[4].transform);
                        transform.LookAt(PJ[4].transform);
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    }
                    // The chapters in this chain hold the screen black with FadeIn0, switch the
                    // sky and, except 39 and 67, write a new date label. A later cue in that
                    // chapter's case lifts the black. Any chapter not in the chain takes the final
                    // else: FadeOut, a quick flash to black and back.
                    if (lvl == 6)
                        {
                            StartCoroutine("FadeIn0");
                            lafecha = "23 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            movePJ(5, 487f, 42f, 185.7f, 328f);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                            RenderSettings.skybox = dia;
                        }
                        else if (lvl == 15)
                        {
                            // Chapter 15 also moves straight to chapter 16 here. LoadLvl16 reopens
                            // the same 14Dia24 script on restore.
                            StartCoroutine("FadeIn0");
                            lafecha = "24 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                            RenderSettings.skybox = dia;
                            LvlUp(16);
                        }
                        else if (lvl == 21)
                        {
                            StartCoroutine("FadeIn0");
                            lafecha = "25 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                            RenderSettings.skybox = dia;
                        }
                        else if (lvl == 33)
                        {
                            StartCoroutine("FadeIn0");
                            lafecha = "23 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            movePJ(5, 632f, 40f, -118f, 328f);
                            misAlasY.SetBool("Sit", false);
                            PJ[5].GetComponent<Animator>().SetBool("sitDown", false);
                            RenderSettings.skybox = dia;
                        }
                        else if (lvl == 37)
                        {
                            StartCoroutine("FadeIn0");
                            lafecha = "24 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            movePJ(5, 632f, 40f, -118f, 328f);
                            RenderSettings.skybox = dia;
                        }
                        else if (lvl == 39) StartCoroutine("FadeIn0");
                        else if (lvl == 50)
                        {
                            StartCoroutine("FadeIn0");
                            lafecha = "23 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            movePJ(5, 487f, 42f, 185.7f, 328f);
                            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
                            RenderSettings.skybox = dia;
                        }
                        else if (lvl == 57)
                        {
                            StartCoroutine("FadeIn0");
                            lafecha = "24 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            RenderSettings.skybox = dia;
                        }
                        else if (lvl == 67)
                        {
                            // Chapter 67 holds black under a night sky with no date change.
                            StartCoroutine("FadeIn0");
                            RenderSettings.skybox = noche;
                        }
                        else if (lvl == 68)
                        {
                            StartCoroutine("FadeIn0");
                            lafecha = "25 / Abril";
                            PlayerPrefs.SetString("fecha" + slot, lafecha);
                            RenderSettings.skybox = dia;
                        }
                        else StartCoroutine("FadeOut");

                        // Chapter 5 places PJ[5] and PJ[7] at fixed spots beside each other.
                        if (lvl == 5)
                        {
                            movePJ(5, 70.8f, 60, 457.1f, 135);
                            movePJ(7, 77.4f, 60, 451.4f, -38f);
                        }
                        if(lvl == 3)
                        {
                            // Chapter 3 places PJ[1] relative to PJ[lapo]. The casaArual trigger
                            // set lapo to 1, so PJ[1] is offset from itself by -2.3 in x and +5.7
                            // in z. Example: from (300, 70, -500) it goes to (297.7, 70, -494.3)
                            // with yaw -343.6, which faces the same way as 16.4.
                            movePJ(1, PJ[lapo].transform.position.x - 2.3f, PJ[lapo].transform.position.y, PJ[lapo].transform.position.z + 5.7f, -343.6f);
                        }
                        // When the speaker is not the player, both turn to face each other,
                        // keeping only yaw so neither tilts when heights differ.
                        if (lapo != 0)
                        {
                            transform.LookAt(PJ[lapo].transform);
                            PJ[lapo].transform.LookAt(transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                            PJ[lapo].transform.eulerAngles = new Vector3(0, PJ[lapo].transform.eulerAngles.y, 0);
                        }
                        // Clears the player's movement animator values so it does not keep
                        // walking, turning or flying in place during the conversation.
                        myAnimator.SetBool("TurningLeft", false);
                        myAnimator.SetBool("TurningRight", false);
                        myAnimator.SetFloat("VSpeed", 0f);
                        myAnimator.SetInteger("Flying", 0);
                        // Starts the armed script from element 0 with the controls hidden. hablar
                        // and the caption are reset, so the button stays gone until a trigger arms
                        // it again.
                        canv.SetActive(false);
                        i = 0;
                        dialogin = true;
                        hablar = false;
                        hablarText = "Hablar";
                        // PJ[0]'s local rotation is zeroed; stopme and the sit button reset it the
                        // same way.
                        PJ[0].transform.localEulerAngles = new Vector3(0, 0, 0);

                    }
            }
            else if (sitDown && ccr.isGrounded)
            {
                // Sit: FadeOut covers moving PJ[7] to the bench pose in coord. The body and wings
                // switch to sitting, and the stand button replaces this one.
                if (GUI.Button(new Rect(Screen.width / 2 - (Screen.width * 0.14f), Screen.height - (Screen.width * 0.07f), Screen.width * 0.2f, Screen.width * 0.06f), "Sentar"))
                {
                    StartCoroutine("FadeOut");
                    myAnimator.SetBool("sitDown", true);
                    // Yaw values above 360 from the bench triggers wrap: 409 faces the same way as
                    // 49.
                    movePJ(7, coord[0], coord[1], coord[2], coord[3]);
                    sitDown = false;
                    sitUp = true;
                    canv.SetActive(false);
                    misAlas.SetBool("Sit", true);
                    PJ[0].transform.localEulerAngles = new Vector3(0, 0, 0);
                    }
                }
                else if (sitUp)
                {
                    // Stand: reverses the sit flags and shows canv. The position stays where the
                    // bench put it.
                    if (GUI.Button(new Rect(Screen.width / 2 - (Screen.width * 0.14f), Screen.height - (Screen.width * 0.07f), Screen.width * 0.2f, Screen.width * 0.06f), "Levantar"))
                    {
                        StartCoroutine("FadeOut");
                        myAnimator.SetBool("sitDown", false);
                        sitUp = false;
                        canv.SetActive(true);
                        misAlas.SetBool("Sit", false);
                    }
                }
            else if(help)
            {
                // Drawn only when no talk, sit or stand button is up. helping enables it 180 s
                // into chapter 44. FadeIn covers alaflor moving PJ[7] to a fixed spot 0.25 s
                // later.
                if(GUI.Button(new Rect(Screen.width / 2 - (Screen.width * 0.1f), Screen.height - (Screen.width * 0.12f), Screen.width * 0.2f, Screen.width * 0.06f), hablarText))
                {
                    StartCoroutine("FadeIn");
                    Invoke("alaflor", 0.25f);
                    help = false;
                }
            }
        }
        }
    }

    /// <summary>
    /// Each tag-and-chapter pair either arms the talk button or starts a conversation at once by
    /// setting dialogin. Arming sets the script, a caption, and lapo for the speaker. The tests run
    /// one after another without else, so one contact can match several. Bench, pickup and
    /// sculpture tags are checked regardless of the story pairs.
    /// </summary>
    void OnTriggerEnter(Collider hit)
    {
        if (hit.tag == "casaAlfa" && lvl == 68)
        {
            // Arming only: the script is loaded and the button shows 'Entrar'. Nothing starts
            // until the talk button is pressed. lapo 0 means no one else is turned to face the
            // player.
            TextAsset mytxt = (TextAsset)Resources.Load("68AlaCama", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        if (hit.tag == "casaYuna" && lvl == 67)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("67CasaYuna", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        // lapo 4 makes the talk click turn the player and PJ[4] to face each other.
        if (hit.tag == "casaPhyxius" && lvl == 65)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("65PhyxiusLol", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 4;
        }
        if (hit.tag == "casaYuna" && lvl == 64)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("64YunaJoder", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "¡Sal!";
            lapo = 0;
        }
        if (hit.tag == "casaFlurry" && lvl == 63)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("63Zeta", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 2;
        }
        if (hit.tag == "casaZapphire" && lvl == 62)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("62NoZeta", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 6;
        }
        if (hit.tag == "Yuna" && lvl == 61)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("61Yuu", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Hablar";
            lapo = 5;
        }
        if (hit.tag == "casaKery" && lvl == 60)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("60Kery", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 3;
        }
        if (hit.tag == "Yuna" && lvl == 59)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("59Yuna", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Hablar";
            lapo = 5;
        }
        if (hit.tag == "casaYuna" && lvl == 58)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("58NoEsta", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 0;
        }
        if (hit.tag == "casaAlfa" && lvl == 57)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("57Nasnoches", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        if (hit.tag == "casaYuna" && lvl == 56)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("56Stop", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "¡Yuna!";
            lapo = 5;
        }
        if (hit.tag == "casaYuna" && lvl == 54)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("54Yuna", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 0;
        }
        if (hit.tag == "casaZapphire" && lvl == 53)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("53Zapphire", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 6;
        }
        if (hit.tag == "casaPhyxius" && lvl == 51)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("51Pyx", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 4;
        }
        if (hit.tag == "casaAlfa" && lvl == 50)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("50DiaUno", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        // Touching the flower starts chapter 44's closing conversation at once. The flower is
        // hidden, the controls go away and stopme runs 0.2 s later. anim is cleared so the first
        // line starts no talk animation.
        if (hit.tag == "florechizada" && lvl == 44)
        {
            StartCoroutine("FadeOut");
            florEchizada.SetActive(false);
            canv.SetActive(false);
            vuela.SetActive(false);
            Invoke("stopme", 0.2f);
            TextAsset mytxt = (TextAsset)Resources.Load("43FlorEnd", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            anim = false;
        }
        if (hit.tag == "casaPhyxius" && lvl == 43)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("42Phyx", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 4;
        }
        // In chapter 40, contact moves straight to chapter 41. FadeIn covers alBanco1 seating the
        // pair at the second bench, and 40BancoReal starts. LoadLvl41 rebuilds this on restore.
        if (hit.tag == "AguaV" && lvl == 40)
        {
            StartCoroutine("FadeIn");
            canv.SetActive(false);
            vuela.SetActive(false);
            Invoke("stopme", 0.2f);
            TextAsset mytxt = (TextAsset)Resources.Load("40BancoReal", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            // LvlUp runs before dialogin is set, because LvlUp clears it.
            LvlUp(41);
            dialogin = true;
            anim = false;
            Invoke("alBanco1", 0.25f);
        }
        if(hit.tag == "casaYuna" && lvl == 39)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("39CasaYuna", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        if(hit.tag == "casaPhyxius" && lvl == 38)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("38Phyxius", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 4;
        }
        if(hit.tag == "casaAlfa" && lvl == 37)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("37Dia2", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        // In chapter 35, contact blacks out with FadeIn0, and caida stages 35Suelo 0.25 s later.
        // The black lasts until that script's index 2.
        if(hit.tag == "arbol1" && lvl == 35)
        {
            StartCoroutine("FadeIn0");
            Invoke("caida", 0.25f);
        }
        if (hit.tag == "casaYuna" && lvl == 34)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("34DiaY", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 5;
        }
        if (hit.tag == "casaAlfa" && lvl == 33)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("33Dia", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        if(hit.tag == "casaZapphire" && lvl == 31)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("31Zapphire", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 6;
        }
        if (hit.tag == "casaPhyxius" && lvl == 30)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("30Phyxius", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 4;
        }
        // Chapters 23 and 25 start their AguaV conversations at once, with PJ[4], PJ[5] and PJ[7]
        // placed at the same three spots LoadLvl24 uses.
        if (hit.tag == "AguaV" && lvl == 25)
        {
            StartCoroutine("FadeOut");
            canv.SetActive(false);
            vuela.SetActive(false);
            Invoke("stopme", 0.2f);
            movePJ(4, -276.7f, 60, 159.1f, 64.2f);
            movePJ(5, -276.1f, 60, 164.5f, 156.1f);
            movePJ(7, -271.6f, 60, 160.4f, 265.4f);
            TextAsset mytxt = (TextAsset)Resources.Load("21FinRuta1", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
        }
        if(hit.tag == "casaArual" && lvl == 24)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("20ArualVamos", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 1;
        }
        if (hit.tag == "AguaV" && lvl == 23)
        {
            StartCoroutine("FadeOut");
            canv.SetActive(false);
            vuela.SetActive(false);
            Invoke("stopme", 0.2f);
            movePJ(4, -276.7f, 60, 159.1f, 64.2f);
            movePJ(5, -276.1f, 60, 164.5f, 156.1f);
            movePJ(7, -271.6f, 60, 160.4f, 265.4f);
            TextAsset mytxt = (TextAsset)Resources.Load("19PhyxInfo", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
        }
        if (hit.tag == "casaYuna" && lvl == 22)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("18Dia252", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 0;
        }
        if (hit.tag == "casaAlfa" && lvl == 21)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("18Dia25", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        if (hit.tag == "casaPhyxius" && lvl == 19)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("17PhyxParty", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 4;
        }
        if (hit.tag == "casaArual" && lvl == 17)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("15Arual", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 1;
        }
        if (hit.tag == "casaAlfa" && lvl == 15)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("14Dia24", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Entrar";
            lapo = 0;
        }
        // Chapter 14 needs c from the agua trigger first. Then touching the Yuna-tagged trigger
        // starts 13AguaLago directly, with both characters turned to face each other.
        if(hit.tag == "Yuna" && lvl == 14 && c)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("13AguaLago", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            transform.LookAt(PJ[5].transform);
            PJ[5].transform.LookAt(transform);
            PJ[0].transform.localEulerAngles = new Vector3(0, 0, 0);
            PJ[5].transform.eulerAngles = new Vector3(0, PJ[5].transform.eulerAngles.y, 0);
            dialogin = true;
        }
        // Entering the water in chapter 14 stands PJ[5] up, sends it toward the player, sets c and
        // hides the controls. OnTriggerExit clears c if the player leaves the water first.
        if(hit.tag == "agua" && lvl == 14)
        {
            misAlasY.SetBool("Sit", false);
            PJ[5].GetComponent<Animator>().SetBool("sitDown", false);
            PJ[5].transform.LookAt(transform);
            PJ[5].transform.eulerAngles = new Vector3(0, PJ[5].transform.eulerAngles.y, 0);
            transform.LookAt(PJ[5].transform);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
            c = true;
            canv.SetActive(false);
            vuela.SetActive(false);
            // stopme, 0.2 s later, halts the player's walking animation.
            Invoke("stopme", 0.2f);
        }
        if(hit.tag == "casaZapphire" && lvl == 12)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("11Zapphire", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 6;
        }
        if(hit.tag == "casaYuna" && lvl == 11)
        {
            TextAsset mytxt = (TextAsset)Resources.Load("10YunaK", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            hablar = true;
            hablarText = "Llamar";
            lapo = 5;
            }
            // Touching the Kery-tagged trigger in chapter 9 or 10 loads 9Kery, arms the talk
            // button with whatever caption is current, and sets chapter 10.
            if (hit.tag == "Kery")
            {
                if (lvl == 10 || lvl == 9)
                {
                    TextAsset mytxt = (TextAsset)Resources.Load("9Kery", typeof(TextAsset));
                    mensaje = mytxt.text.Split('\n');
                    hablar = true;
                    lapo = 0;
                    LvlUp(10);
                }
            }
            // casaKery in chapter 9 calls LvlUp with the same chapter. lvl stays 9, but i and
            // option reset, the position may be saved and the save icon is rescheduled.
            if (hit.tag == "casaKery" && lvl == 9)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("8CasaKery", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                hablarText = "Llamar";
                lapo = 0;
                LvlUp(9);
            }
            if (c && y && lvl == 8)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("7HolaPhyxius", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                hablarText = "Llamar";
                lapo = 4;
            }
            if(hit.tag == "casaYuna" && lvl == 7)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("6BuenosDias", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                hablarText = "Llamar";
                lapo = 5;
            }
            if(hit.tag == "casaAlfa" && lvl == 6)
            {
            TextAsset mytxt = (TextAsset)Resources.Load("5Dia23", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
                hablar = true;
                hablarText = "Entrar";
                lapo = 0;
            }
            if (c && y && lvl == 5)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("4Escultura", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                lapo = 5;
            }
            if (hit.tag == "Yuna" && lvl == 4)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("3FavorArual1", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                lapo = 5;
            }
            if (hit.tag == "casaArual" && lvl == 3)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("3FavorArual0", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                hablarText = "Llamar";
                lapo = 1;
            }
            if (hit.tag == "Yuna" && lvl == 2)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("3FavorArual", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                lapo = 5;
            }
            // Proximity halves. y tracks the Yuna-tagged trigger, and c tracks the chapter's place
            // trigger: casaAlfa in chapter 1, EA in 5 and casaPhyxius in 8. OnTriggerExit clears
            // each on leaving.
            if (hit.tag == "Yuna")
            {
                if (lvl == 1 || lvl == 5 || lvl == 8)
                {
                    y = true;
                }
            }
            if (hit.tag == "casaPhyxius" && lvl == 8)
            {
                c = true;
            }
            if (hit.tag == "EA" && lvl == 5)
            {
                c = true;
            }
            if (hit.tag == "casaAlfa" && lvl == 1)
            {
                c = true;
            }
            // Chapter 1's pair check runs after the flags are set above, so entering the second
            // trigger arms 2Casa in the same call.
            if (c && y && lvl == 1)
            {
                TextAsset mytxt = (TextAsset)Resources.Load("2Casa", typeof(TextAsset));
                mensaje = mytxt.text.Split('\n');
                hablar = true;
                lapo = 5;
            }
            // Respawn puts the player back at a fixed point.
            if (hit.tag == "Respawn")
            {
                transform.position = new Vector3(266.2f, 50, 107.1f);
            }
            // Bench triggers store a seat pose for the sit button: x, y, z and yaw for PJ[7].
            // Example: the 'banco' tag stores (366.5, 9.1, 324.4) with yaw 48. Leaving any trigger
            // clears sitDown.
            if (hit.tag == "banco")
            {
                coord = new float[] { 366.5f, 9.1f, 324.4f, 48f };
                sitDown = true;
            }
            if (hit.tag == "banco1")
            {
                coord = new float[] { -246.5f, 59.4f, 220f, 223f };
                sitDown = true;
            }
            if (hit.tag == "banco2")
            {
                coord = new float[] { -250f, 59.4f, 105f, 315f };
                sitDown = true;
            }
            if (hit.tag == "banco3")
            {
                coord = new float[] { -357f, 59.4f, 112f, 409f };
                sitDown = true;
            }
            if (hit.tag == "banco4")
            {
                coord = new float[] { -360f, 59.4f, 223f, 494f };
                sitDown = true;
            }
            if (hit.tag == "banco5")
            {
                coord = new float[] { 242f, 49f, -337.5f, 594f };
                sitDown = true;
            }
            if (hit.tag == "banco6")
            {
                coord = new float[] { 203.7f, 49f, -321.5f, 539.7f };
                sitDown = true;
            }
            if (hit.tag == "banco7")
            {
                coord = new float[] { 167f, 49f, -337.6f, 484.1f };
                sitDown = true;
            }
            // && binds tighter than ||, so this reads as (AguaT and chapter below 3) or (AguaV and
            // chapter below 8). Either way the player is put back at a fixed point and shown a
            // notice. Example: AguaV is blocked in chapter 7 but not in chapter 8.
            if (hit.tag == "AguaT" && lvl < 3 || hit.tag == "AguaV" && lvl < 8)
            {
                transform.position = new Vector3(294, 40, 219);
                lanzarMensaje("Aún no puedes visitar esa zona", 4);
            }
            // VientoF is blocked below chapter 9, with its own return point.
            if (hit.tag == "VientoF" && lvl < 9)
            {
                transform.position = new Vector3(-244.0f, 74.73f, -77.2f);
                lanzarMensaje("Aún no puedes visitar esa zona", 4);
            }
            // Pickups hide the touched object and show a five-second notice. They write their
            // unlock flag without a slot suffix, so the unlock is shared by all slots. Start hides
            // them on later loads.
            if (hit.tag == "ItemA")
            {
                hit.gameObject.SetActive(false);
                PlayerPrefs.SetInt("pj3", 1);
                lanzarMensaje("¡Has desbloqueado a Zapphire!", 5);
            }
            if (hit.tag == "ItemV")
            {
                hit.gameObject.SetActive(false);
                PlayerPrefs.SetInt("pj1", 1);
                lanzarMensaje("¡Has desbloqueado a Flurry!", 5);
            }
            if (hit.tag == "ItemT")
            {
                hit.gameObject.SetActive(false);
                PlayerPrefs.SetInt("pj6", 1);
                lanzarMensaje("¡Has desbloqueado a Árual!", 5);
            }
            if (hit.tag == "ItemF")
            {
                hit.gameObject.SetActive(false);
                PlayerPrefs.SetInt("pj4", 1);
                lanzarMensaje("¡Has desbloqueado a Kery!", 5);
            }
            // Sculpture notices last two seconds. EA stays silent in chapter 5, where it is the
            // place half of the proximity pair.
            if (hit.tag == "EA" && lvl != 5) lanzarMensaje("Escultura de poder del Agua", 2);
            if (hit.tag == "EV") lanzarMensaje("Escultura de poder del Viento", 2);
            if (hit.tag == "EF") lanzarMensaje("Escultura de poder del Fuego", 2);
            if (hit.tag == "ET") lanzarMensaje("Escultura de poder de la Tierra", 2);
    }

    /// <summary>
    /// Clears the proximity halves for the chapters that use them. hablar and sitDown are cleared
    /// on leaving any trigger, so stepping out of an unrelated trigger also hides an armed talk or
    /// sit button.
    /// </summary>
    void OnTriggerExit(Collider hit)
    {
        if (hit.tag == "agua" && lvl == 14)
        {
            c = false;
        }
        if (hit.tag == "Yuna")
        {
            if (lvl == 1 || lvl == 5 || lvl == 8)
            {
                y = false;
            }
        }
        if (hit.tag == "casaAlfa" && lvl == 1)
        {
            c = false;
        }
        if (hit.tag == "EA" && lvl == 5)
        {
            c = false;
        }
        if (hit.tag == "casaPhyxius" && lvl == 8)
        {
            c = false;
        }
        hablar = false;
        sitDown = false;
    }

    /// <summary>
    /// Timer target that makes the save icon appear.
    /// </summary>
    void ReSave()
    {
        saved = false;
    }

    /// <summary>
    /// The single path for chapter changes. Example: LvlUp(13) with slot 2 writes nivel2 = 13, sets
    /// lvl to 13, resets i and option, and saves position and yaw when "autosave" is 0. It then
    /// shows the save icon 5 s later and ends the conversation. Callers that chain into a new
    /// script set dialogin again after this.
    /// </summary>
    void LvlUp(int n)
    {
        PlayerPrefs.SetInt("nivel" + slot, n);
        lvl = n;
        i = 0;
        option = 0;
        if (PlayerPrefs.GetInt("autosave") == 0) SavePositions();
        // Moving into chapter 1 from the intro does not schedule the save icon.
        if (n != 1) Invoke("ReSave", 5);
        dialogin = false;
    }

    /// <summary>
    /// Stores only this object's position and yaw, per slot. Other characters are placed again by
    /// each chapter's LoadLvl method.
    /// </summary>
    void SavePositions()
    {
        PlayerPrefs.SetFloat("x" + slot, transform.position.x);
        PlayerPrefs.SetFloat("y" + slot, transform.position.y);
        PlayerPrefs.SetFloat("z" + slot, transform.position.z);
        // Only yaw is kept; restore rebuilds the rotation as (0, ry, 0).
        PlayerPrefs.SetFloat("ry" + slot, transform.eulerAngles.y);

    }

    /// <summary>
    /// Timer target that re-enables the dialogue button.
    /// </summary>
    void Click()
    {
        clickme = true;
    }

    /// <summary>
    /// Intro staging, also called from OnGUI on each pass while the intro dialogue runs; justonce
    /// makes it act once. It loads 1Intro, places four characters, and sets daylight and the first
    /// date label.
    /// </summary>
    void LoadLvl0()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            dialogin = true;
            TextAsset mytxt = (TextAsset)Resources.Load("1Intro", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            movePJ(2, 296f, 40f, 226f, 203);
            movePJ(4, 300f, 40f, 223f, 227);
            movePJ(5, 304f, 40f, 219f, 264);
            movePJ(6, 301.8F, 40.0F, 220.2F, 251.6F);
            lafecha = "22 / Abril";
            PlayerPrefs.SetString("fecha" + slot, lafecha);
        }
    }

    /// <summary>
    /// The LoadLvl methods rebuild what a restored chapter expects, since only the player's
    /// position is saved. That means the skybox, canv and NPC placement, and for chapters that open
    /// mid-conversation, the script and seating too. This one repeats the intro ending: PJ[5] at
    /// its start spot heading for casaAlfa, with vuela hidden.
    /// </summary>
    void LoadLvl1()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            vuela.SetActive(false);
            movePJ(5, 304f, 40f, 219f, 264);
            PJ[5].transform.LookAt(casaAlfa.transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);

        }
    }

    void LoadLvl2()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 446.5F, 39, 245f, -108.4f);
        }
    }

    void LoadLvl3()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 446.5F, 39, 245f, -108.4f);
            }
    }

    void LoadLvl4()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 446.5F, 39, 245f, -108.4f);
        }
    }

    /// <summary>
    /// Chapter 5 restore sends PJ[5] toward escAgua, as chapter 1's second path and chapter 4's
    /// ending do.
    /// </summary>
    void LoadLvl5()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 446.5F, 39, 245f, -108.4f);
            PJ[5].transform.LookAt(escAgua.transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
        }
    }

    void LoadLvl6()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 70.8F, 60, 457.1f, 135);
            PJ[5].transform.LookAt(casaYuna.transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
        }
    }

    void LoadLvl7()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 632f, 40f, -118f, 328f);
        }
    }

    void LoadLvl8()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
            PJ[5].transform.LookAt(casaPhyxius.transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 1.4f);
        }
    }

    void LoadLvl9()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(3, -164.5F, 90, -456.3F, 90);
        }
    }

    void LoadLvl10()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(3, -164.5F, 90, -456.3F, 90);
        }
    }

    void LoadLvl11()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }

    void LoadLvl12()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
            PJ[5].transform.LookAt(casaZapphire.transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 1.3f);
        }
    }

    /// <summary>
    /// Mirrors chapter 12's ending without the fade: night sky, controls hidden, 12Lago0 started
    /// and alBanco0 called directly.
    /// </summary>
    void LoadLvl13()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(false);
            TextAsset mytxt = (TextAsset)Resources.Load("12Lago0", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            alBanco0();
        }
    }

    /// <summary>
    /// Loads 13AguaLago and seats PJ[5] but does not start the script. The lake contact in
    /// OnTriggerEnter starts it once c is set.
    /// </summary>
    void LoadLvl14()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            TextAsset mytxt = (TextAsset)Resources.Load("13AguaLago", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            misAlasY.SetBool("Sit", true);
            PJ[5].GetComponent<Animator>().SetBool("sitDown", true);
            movePJ(5, 368f, 9f, 323.1f, 403.5f);
        }
    }

    void LoadLvl15()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
        }
    }

    /// <summary>
    /// Reopens the 14Dia24 conversation handled by case 16, held black by FadeIn0 until that case's
    /// index 1.
    /// </summary>
    void LoadLvl16()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            TextAsset mytxt = (TextAsset)Resources.Load("14Dia24", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            // lapo 0 makes the first click stop the player's own talk animation.
            lapo = 0;
            StartCoroutine("FadeIn0");
            justonce = false;
            dialogin = true;
        }
    }

    void LoadLvl17()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 442.2f, 37.4f, 235.4f, 20f);
            movePJ(7, 443f, 38f, 242.5f, -170f);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    /// <summary>
    /// Restores chapter 18 mid-walk: places PJ[5] and PJ[7], loads 16PaseoArual and calls
    /// paseoArual directly.
    /// </summary>
    void LoadLvl18()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(false);
            movePJ(5, 200.5f, 50.4f, 254.6f, 0);
            movePJ(7, 197.2f, 50.4f, 261.5f, 142.6f);
            TextAsset mytxt = (TextAsset)Resources.Load("16PaseoArual", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            lapo = 0;
            paseoArual();
            dialogin = true;
        }
    }

    void LoadLvl19()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 200.5f, 50.4f, 254.6f, 0);
            movePJ(7, 197.2f, 50.4f, 261.5f, 142.6f);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    /// <summary>
    /// Reopens 17PhyxParty with lapo 4 and the two characters at the spots chapter 19's talk action
    /// uses.
    /// </summary>
    void LoadLvl20()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(false);
            movePJ(5, -100f, 60, 163.2f, -90f);
            movePJ(7, -100f, 60, 166.2f, -90f);
            TextAsset mytxt = (TextAsset)Resources.Load("17PhyxParty", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            lapo = 4;
            dialogin = true;
        }
    }

    void LoadLvl21()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, -100f, 60, 163.2f, -90f);
            PJ[5].transform.LookAt(casaYuna.transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    void LoadLvl22()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }

    void LoadLvl23()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 430.4F, 40f, 206.6f, 328.1f);
            movePJ(7, 430.4F, 40f, 206.6f, 328.1f);
            transform.LookAt(casaYuna.transform);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    void LoadLvl24()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(4, -276.7f, 60, 159.1f, 64.2f);
            movePJ(5, -276.1f, 60, 164.5f, 156.1f);
            movePJ(7, -271.6f, 60, 160.4f, 265.4f);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    void LoadLvl25()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 303.7f, 70, -488.6f, 194);
            movePJ(7, 303.7f, 70, -488.6f, 194);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    /// <summary>
    /// Chapter 26 has no case and no objective here; its setup only places six characters.
    /// </summary>
    void LoadLvl26()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(1, -166.5F, 90, -456.3F, 90);
            movePJ(2, -432.7f, 60, 183.4f, 90f);
            movePJ(3, -164.5F, 90, -456.3F, -90);
            movePJ(4, -276.7f, 60, 159.1f, 64.2f);
            movePJ(5, -276.1f, 60, 164.5f, 156.1f);
            movePJ(6, 279.4F, 40.1F, 179, 0);
        }
    }

    void LoadLvl30()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 70.8F, 60, 457.1f, 135);
            movePJ(7, 70.8F, 60, 457.1f, 155);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    void LoadLvl31()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, -100f, 60, 163.2f, -90f);
            movePJ(7, -100f, 60, 166.2f, -90f);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    /// <summary>
    /// Chapter 32 restore mirrors chapter 31's ending: night, 32Lago started, bench seating.
    /// </summary>
    void LoadLvl32()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(false);
            TextAsset mytxt = (TextAsset)Resources.Load("32Lago", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            alBanco0();
        }
    }

    void LoadLvl33()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            misAlasY.SetBool("Sit", true);
            PJ[5].GetComponent<Animator>().SetBool("sitDown", true);
            movePJ(5, 368f, 9f, 323.1f, 403.5f);
        }
    }

    void LoadLvl34()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 632f, 40f, -118f, 328f);
        }
    }
    void LoadLvl35()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 430.4F, 40, 206.6f, 328.1f);
        }
    }
    /// <summary>
    /// Chapter 36 restore skips caida and stopAlfa and opens 36PostSuelo on the lake bench.
    /// </summary>
    void LoadLvl36()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(false);
            TextAsset mytxt = (TextAsset)Resources.Load("36PostSuelo", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            alBanco0();
        }
    }
    void LoadLvl37()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
        }
    }
    void LoadLvl38()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 442.2f, 37.4f, 235.4f, 20f);
            movePJ(7, 443f, 38f, 242.5f, -170f);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }
    void LoadLvl39()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, -100f, 60, 163.2f, -90f);
            movePJ(7, -100f, 60, 166.2f, -90f);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }
    void LoadLvl40()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(7, 433.4f, 40, 207.6f, 240.1f);
            movePJ(5, 430.4f, 40, 206.6f, -240.1f);
            transform.LookAt(PJ[5].transform);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }

    /// <summary>
    /// Chapter 41 restore: 40BancoReal at the second bench with alBanco1, as when AguaV is touched
    /// in chapter 40.
    /// </summary>
    void LoadLvl41()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(false);
            TextAsset mytxt = (TextAsset)Resources.Load("40BancoReal", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            alBanco1();
        }
    }

    /// <summary>
    /// Chapter 42 restore opens 41MananaYuna, the same conversation chapter 41's ending sets up,
    /// held black by FadeIn0 until index 9. The restore pass also chose FadeIn0 for chapter 42.
    /// </summary>
    void LoadLvl42()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(false);
            TextAsset mytxt = (TextAsset)Resources.Load("41MananaYuna", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            StartCoroutine("FadeIn0");
            movePJ(7, 433.4f, 40, 207.6f, 240.1f);
            movePJ(5, 430.4f, 40, 206.6f, -240.1f);
            transform.LookAt(PJ[5].transform);
            PJ[5].transform.LookAt(transform);
        }
    }
    void LoadLvl43()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(7, 433.4f, 40, 207.6f, 240.1f);
            movePJ(5, 430.4f, 40, 206.6f, -240.1f);
            transform.LookAt(PJ[5].transform);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.9f);
        }
    }
    /// <summary>
    /// Chapter 44 restore re-arms the 180 s help timer and repeats Prepare's placements.
    /// </summary>
    void LoadLvl44()
    {
        if (justonce)
        {
            Invoke("helping", 180);
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            Prepare();
        }
    }
    /// <summary>
    /// After chapter 44: sends seven characters to their usual fixed spots, the same set that
    /// conversation's index 30 uses.
    /// </summary>
    void LoadLvl45()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(1, 303.7f, 70.2f, -501.2f, 343);
            movePJ(2, -432.7f, 60, 183.4f, 90f);
            movePJ(3, -164.5F, 90, -456.3F, 90);
            movePJ(4, -107.3f, 60, 165.5f, 0);
            movePJ(5, 70.8F, 60, 457.1f, 135);
            movePJ(6, 279.4F, 40.1F, 179, 90);
            movePJ(8, -100.0F, 60, 163.2F, -85f);
        }
    }

    void LoadLvl50()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 70.8F, 60, 457.1f, 135);
            PJ[5].transform.LookAt(casaYuna.transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
        }
    }

    void LoadLvl51()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 70.8F, 60, 457.1f, 135);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
        }
    }
    /// <summary>
    /// Chapter 52 restore: 52BancoReal at the second bench.
    /// </summary>
    void LoadLvl52()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(false);
            TextAsset mytxt = (TextAsset)Resources.Load("52BancoReal", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            alBanco1();
        }
    }

    void LoadLvl53()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, -358.5f, 59.4f, 224.7f, 499.4f);
            PJ[5].transform.LookAt(transform);
            PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0.95f);
        }
    }

    void LoadLvl54()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }

    /// <summary>
    /// Chapter 55 restore: 55BancoLago at the lake bench.
    /// </summary>
    void LoadLvl55()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(false);
            TextAsset mytxt = (TextAsset)Resources.Load("55BancoLago", typeof(TextAsset));
            mensaje = mytxt.text.Split('\n');
            dialogin = true;
            alBanco0();
        }
    }

    void LoadLvl56()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
        }
    }

    void LoadLvl57()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
        }
    }

    void LoadLvl58()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }

    void LoadLvl59()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 70.8F, 60, 457.1f, 135);
        }
    }

    void LoadLvl60()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 70.8F, 60, 457.1f, 135);
        }
    }

    void LoadLvl61()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(5, 70.8F, 60, 457.1f, 135);
        }
    }

    void LoadLvl62()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }

    void LoadLvl63()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }
    void LoadLvl64()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }
    void LoadLvl65()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }
    /// <summary>
    /// Chapter 66 restore waits 60 s before wait() opens its conversation, compared with 6 s when
    /// reached from chapter 65.
    /// </summary>
    void LoadLvl66()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            Invoke("wait", 60);
        }
    }
    void LoadLvl67()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
        }
    }
    void LoadLvl68()
    {
        if (justonce)
        {
            RenderSettings.skybox = noche;
            justonce = false;
            canv.SetActive(true);
        }
    }
    /// <summary>
    /// Final placement: six characters at their usual spots.
    /// </summary>
    void LoadLvl69()
    {
        if (justonce)
        {
            RenderSettings.skybox = dia;
            justonce = false;
            canv.SetActive(true);
            movePJ(2, -432.7f, 60, 183.4f, 90f);
            movePJ(3, -164.5F, 90, -456.3F, 90);
            movePJ(4, -107.3f, 60, 165.5f, 90);
            movePJ(5, 70.8F, 60, 457.1f, 135);
            movePJ(6, 279.4F, 40.1F, 179, 0);
            movePJ(7, 443f, 38f, 242.5f, -170f);
        }
    }

    /// <summary>
    /// Raises alpha by deltaTime / 0.25 per frame until it reaches 1, about 0.25 s, then starts
    /// FadeOut, which fades back over about the same time. Callers time jumps at 0.25 s so they
    /// land in the black.
    /// </summary>
    IEnumerator FadeIn()
    {
        float time = 0.25f;
        while (fade.alpha < 1)
        {
            fade.alpha += Time.deltaTime / time;
            yield return null;
        }
        StartCoroutine("FadeOut");
    }

    /// <summary>
    /// Same rise as FadeIn, but it stays black; a later FadeOut must lift it.
    /// </summary>
    IEnumerator FadeIn0()
    {
        float time = 0.25f;
        while (fade.alpha < 1)
        {
            fade.alpha += Time.deltaTime / time;
            yield return null;
        }
    }

    /// <summary>
    /// Sets alpha to 1 before fading. Started alone, it cuts straight to black and then clears over
    /// about 0.25 s; started after FadeIn0, it lifts the held black.
    /// </summary>
    IEnumerator FadeOut()
    {
        fade.alpha = 1;
        float time = 0.25f;
        while (fade.alpha > 0)
        {
            fade.alpha -= Time.deltaTime / time;
            yield return null;
        }
    }

    /// <summary>
    /// Delayed move: waits t seconds, then sets only the position and keeps the rotation. movePJ
    /// differs: it moves at once and sets yaw.
    /// </summary>
    IEnumerator movePj(int n, float x, float y, float z, float t)
    {
        yield return new WaitForSeconds(t);
        PJ[n].transform.position = new Vector3(x, y, z);
    }

  /// <summary>
  /// Delayed camera cut: after t seconds, POV gets world position (x, y, z) and Euler angles (w, h,
  /// p).
  /// </summary>
  IEnumerator moveCam(float x, float y, float z, float w, float h, float p, float t)
    {
        yield return new WaitForSeconds(t);
        POV.transform.position = new Vector3(x, y, z);
        POV.transform.eulerAngles = new Vector3(w, h, p);
    }

    /// <summary>
    /// Immediate move of PJ[n]: sets the position and replaces the rotation with yaw ry, pitch and
    /// roll 0.
    /// </summary>
    void movePJ(int n, float x, float y, float z, float ry)
    {
        PJ[n].transform.position = new Vector3(x, y, z);
        PJ[n].transform.eulerAngles = new Vector3(0, ry, 0);
    }

    /// <summary>
    /// Shows s as a notice for t seconds. Each call schedules its own StopMesaje and pending ones
    /// are not cancelled, so whichever runs first clears aviso.
    /// </summary>
    void lanzarMensaje(string s, float t)
    {
        Invoke("StopMesaje", t);
        aviso = true;
        avisoText = s;
    }

    void StopMesaje()
    {
        aviso = false;
    }

    /// <summary>
    /// Stops PJ[5]'s walk and parks it at a fixed spot. It is called by timer after PJ[5] is sent
    /// toward casaYuna, and directly in chapters 53 and 62.
    /// </summary>
    void YunaDesape()
    {
        PJ[5].GetComponent<Animator>().SetFloat("VSpeed", 0f);
        movePJ(5, 632f, 40f, -118f, 328f);
    }

    /// <summary>
    /// First bench pose. The player, its wings, PJ[5] and PJ[5]'s wings are set to sitting, and
    /// PJ[7] and PJ[5] are placed side by side. Yaw 414.1 faces the same way as 54.1.
    /// </summary>
    void alBanco0()
    {
        myAnimator.SetBool("sitDown", true);
        misAlas.SetBool("Sit", true);
        misAlasY.SetBool("Sit", true);
        PJ[5].GetComponent<Animator>().SetBool("sitDown", true);
        movePJ(7, 364.8f, 9f, 326.5f, 414.1f);
        movePJ(5, 368f, 9f, 323.1f, 403.5f);
    }

    /// <summary>
    /// Second bench pose: the same flags at other fixed spots, used for chapters 41 and 52.
    /// </summary>
    void alBanco1()
    {
        myAnimator.SetBool("sitDown", true);
        misAlas.SetBool("Sit", true);
        misAlasY.SetBool("Sit", true);
        PJ[5].GetComponent<Animator>().SetBool("sitDown", true);
        movePJ(7, -361f, 59.4f, 221.8f, 494f);
        movePJ(5, -358.5f, 59.4f, 224.7f, 499.4f);
    }

    /// <summary>
    /// Places PJ[1], PJ[5] and PJ[7] for chapter 18's walk conversation.
    /// </summary>
    void paseoArual() 
    {
            movePJ(1, 196.6f, 50.4f, 256.8f, 60);
            movePJ(5, 200.5f, 50.4f, 254.6f, 0);
            movePJ(7, 197.2f, 50.4f, 261.5f, 142.6f);
    }

    /// <summary>
    /// Zeroes the player's VSpeed and PJ[0]'s local rotation. It is scheduled 0.2 s after the
    /// triggers and timers that start a conversation.
    /// </summary>
    void stopme()
    {
        myAnimator.SetFloat("VSpeed", 0f);
        PJ[0].transform.localEulerAngles = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// Chapter 35 staging under FadeIn0's black. The controls are hidden, 35Suelo is loaded, three
    /// characters are placed with PJ[5] and PJ[1] facing the player, and the conversation starts.
    /// </summary>
    void caida()
    {
        canv.SetActive(false);
        vuela.SetActive(false);
        TextAsset mytxt = (TextAsset)Resources.Load("35Suelo", typeof(TextAsset));
        mensaje = mytxt.text.Split('\n');
        movePJ(1, 196.8f, 70f, -538.2f, 12.4f);
        movePJ(5, 194.1f, 70f, -534.2f, -284.4f);
        myAnimator.SetFloat("VSpeed", 0f);
        movePJ(7, 199.5f, 70f, -533f, 225.1f);
        PJ[5].transform.LookAt(transform);
        PJ[1].transform.LookAt(transform);
        dialogin = true;
    }

    /// <summary>
    /// Runs one second after chapter 35 ends: lifts the black, hides canv and opens 36PostSuelo for
    /// chapter 36.
    /// </summary>
    void stopAlfa()
    {
        StartCoroutine("FadeOut");
        canv.SetActive(false);
        TextAsset mytxt = (TextAsset)Resources.Load("36PostSuelo", typeof(TextAsset));
        mensaje = mytxt.text.Split('\n');
        dialogin = true;
    }

    /// <summary>
    /// Places PJ[7], PJ[5], PJ[4] and PJ[1] for the chapter 43 to 44 scene. Called at chapter 43's
    /// index 17 and by LoadLvl44.
    /// </summary>
    void Prepare()
    {
        movePJ(7, 301.3f, 60f, -330.4f, -191.5f);
        movePJ(5, 305.9f, 60f, -332.9f, -81.6f);
        movePJ(4, 302.7f, 60f, -337.2f, -17.6f);
        movePJ(1, 298f, 60f, -335.2f, 41.1f);
    }

    /// <summary>
    /// Ends the fall. It holds black, re-enables the dialogue button left locked at chapter 44's
    /// index 5, and swaps the cameras back 0.25 s later.
    /// </summary>
    void black()
    {
        StartCoroutine("FadeIn0");
        clickme = true;
        Invoke("cam", 0.25f);
    }

    /// <summary>
    /// Turns off fallin and makes norm the active camera again.
    /// </summary>
    void cam()
    {
        camara.GetComponent<Animator>().SetBool("fallin", false);
        fall.enabled = false;
        norm.enabled = true;
    }

    /// <summary>
    /// Arms the help button. hablarText is shared with the talk button, so that button also shows
    /// this caption until a talk click resets it.
    /// </summary>
    void helping()
    {
        help = true;
        hablarText = "Ayúdame a subir";
    }

    /// <summary>
    /// Moves PJ[7] to a fixed spot while FadeIn's black covers the jump.
    /// </summary>
    void alaflor()
    {
        movePJ(7, 111.18f, 973.11f, -17.21f, 45.2f);
    }

    /// <summary>
    /// Timer target for chapter 66: hides the controls, opens 66JoderNo and stops the player 0.2 s
    /// later.
    /// </summary>
    void wait()
    {
        canv.SetActive(false);
        vuela.SetActive(false);
        TextAsset mytxt = (TextAsset)Resources.Load("66JoderNo", typeof(TextAsset));
        mensaje = mytxt.text.Split('\n');
        dialogin = true;
        Invoke("stopme", 0.2f);
    }

    /// <summary>
    /// Escape leaves for Main under the same camara condition and autosave rule as the pause
    /// button.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !camara.GetComponent<Camera>().enabled)
        {
            if (PlayerPrefs.GetInt("autosave") == 1) SavePositions();
            Application.LoadLevel("Main");
        }
        // Chase in chapter 64: the player turns to PJ[5] on yaw only, and PJ[5] moves forward 25
        // units per second through its CharacterController. Example: at 50 fps that is 0.5 units
        // per frame.
        if(yunamove)
        {
            transform.LookAt(PJ[5].transform);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            PJ[5].GetComponent<CharacterController>().Move(PJ[5].transform.TransformDirection(Vector3.forward) * Time.deltaTime * 25);
        }
    }
        
}
