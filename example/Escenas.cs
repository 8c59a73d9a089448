// The start's part of the engine: builds the scenes "Main" and "Personajes" in code, as the engine
// would from its scene files, and fills each script's public fields.
using UnityEngine;

/// <summary>
/// Builds each scene in code: every object made here joins the loaded scene through the GameObject
/// constructor, and each script's fields are filled right after AddComponent. Engine.Load runs a
/// builder with Awake held back until it returns, so scripts find their fields set in Awake.
/// </summary>
public static class Escenas
{
    public static void Registrar()
    {
        // Each name maps to its builder, and registering a name again replaces the earlier
        // builder, so calling Registrar once per session is enough. Loading a name that was never
        // registered throws from the dictionary lookup.
        Engine.Register("Main", EscenaMain);
        Engine.Register("Personajes", EscenaPersonajes);
    }

    /// <summary>
    /// Creates a named object at a world position; with no tag or position it gets "Untagged" at
    /// the origin.
    /// </summary>
    static GameObject Objeto(string nombre, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject objeto = new GameObject(nombre) { tag = tag };
        objeto.transform.position = new Vector3(x, y, z);
        return objeto;
    }

    /// <summary>
    /// A character's tag is its own name, so Personaje("Yuna", ...) is tagged "Yuna", which is the
    /// tag the "enter" and "exit" commands search for. Only characters built with controlador true
    /// get a CharacterController (Arual and Yuna below).
    /// </summary>
    static GameObject Personaje(string nombre, float x, float y, float z, bool controlador = false)
    {
        GameObject personaje = Objeto(nombre, nombre, x, y, z);
        personaje.AddComponent<Animator>();
        if (controlador) personaje.AddComponent<CharacterController>();
        return personaje;
    }

    /// <summary>
    /// Wings are untagged and built active, so alasRandom gets Awake once the load ends.
    /// </summary>
    static GameObject Alas(string nombre)
    {
        GameObject alas = Objeto(nombre);
        alas.AddComponent<Animator>();
        alas.AddComponent<alasRandom>();
        return alas;
    }

    /// <summary>Models shown one at a time: the first active, the others hidden.</summary>
    static GameObject[] Modelos(int cuantos)
    {
        var modelos = new GameObject[cuantos];
        for (int n = 0; n < cuantos; n++)
        {
            modelos[n] = Objeto("modelo" + n);
            // Only the first model starts visible; for example, Modelos(7) shows modelo0 and hides
            // modelo1 to modelo6, and Modelos(0) returns an empty array.
            modelos[n].SetActive(n == 0);
        }
        return modelos;
    }

    /// <summary>The title screen and the game.</summary>
    static void EscenaMain()
    {
        // Intro and Colliders are given these same material and skin instances.
        Material dia = new Material("dia"), noche = new Material("noche");
        GUISkin miSkin = new GUISkin("miSkin");

        GameObject camara = Objeto("camara", "Untagged", 300, 45, 210);
        // The title camera starts enabled.
        Camera titulo = camara.AddComponent<Camera>();
        camara.AddComponent<Animator>();
        GameObject canv = Objeto("canv");
        GameObject[] galeria = Modelos(8);
        // The first model is hidden as well, so all eight gallery models in this scene start
        // hidden.
        galeria[0].SetActive(false);

        GameObject intro = Objeto("intro");
        intro.AddComponent<Animator>();
        Intro menu = intro.AddComponent<Intro>();
        menu.c = titulo;
        menu.canv = canv;
        menu.estatua = Objeto("estatua");
        menu.pj = galeria;
        menu.logo = new Texture("logo");
        menu.mapa = new Texture("mapa");
        menu.dia = dia;
        menu.noche = noche;
        menu.miSkin = miSkin;

        GameObject fade = Objeto("fade");
        fade.AddComponent<CanvasGroup>();
        fade.AddComponent<Fade>();
        Camera fall = Objeto("fall").AddComponent<Camera>();
        // fall starts switched off and norm on, and Colliders receives both; Pantalla prints them
        // as "apagada" and "encendida".
        fall.enabled = false;
        Camera norm = Objeto("norm").AddComponent<Camera>();

        // The player is tagged "Alfa", and the "ground" command and the default subject of "enter"
        // and "exit" find it by that tag.
        GameObject alfa = Objeto("Alfa", "Alfa", 298, 40, 224);
        alfa.AddComponent<Animator>();
        alfa.AddComponent<CharacterController>();
        GameObject caida = Personaje("caida", -100, 60, 163.2f);
        caida.SetActive(false);
        // The order of this array matters to the code below: index 0 is a plain object with no
        // Animator, index 5 is Yuna, 6 is Zapphire, 7 is Alfa and 8 is caida, nine entries in all.
        GameObject[] pj =
        {
            Objeto("modeloAlfa"),
            Personaje("Arual", 303.7f, 70.2f, -501.2f, true),
            Personaje("Flurry", -432.7f, 60, 183.4f),
            Personaje("Kery", -164.5f, 90, -456.3f),
            Personaje("Phyxius", -122, 60, 164.3f),
            Personaje("Yuna", 304, 40, 219, true),
            Personaje("Zapphire", 279.4f, 40.1f, 179),
            alfa,
            caida,
        };
        GameObject alas = Alas("alas"), alasYuna = Alas("alasYuna");

        // Colliders sits on Alfa itself, so "enter casaYuna" sends Alfa's Colliders OnTriggerEnter
        // with the house's collider.
        Colliders juego = alfa.AddComponent<Colliders>();
        juego.fall = fall;
        juego.norm = norm;
        juego.canv = canv;
        juego.camara = camara;
        juego.POV = Objeto("POV");
        juego.miSkin = miSkin;
        juego.saveB = new GUISkin("saveB");
        juego.dialog = new GUISkin("dialog");
        // The eight textures pj0 to pj7 are a separate array from PJ, the nine objects below; the
        // two field names differ only in case.
        juego.pj = new Texture[8];
        for (int n = 0; n < 8; n++) juego.pj[n] = new Texture("pj" + n);
        juego.PJ = pj;
        juego.save = new Texture("save");
        juego.pause = new Texture("pause");
        juego.fade = fade.GetComponent<CanvasGroup>();
        // Commands find these objects by tag, not by name: the water object is found by "EA" and
        // the flower by "florechizada".
        juego.casaAlfa = Objeto("casaAlfa", "casaAlfa", 446, 39, 250);
        juego.casaYuna = Objeto("casaYuna", "casaYuna", 632, 40, -118);
        juego.casaPhyxius = Objeto("casaPhyxius", "casaPhyxius", -110, 60, 165);
        juego.casaZapphire = Objeto("casaZapphire", "casaZapphire", 285, 40, 195);
        juego.casaArual = Objeto("casaArual", "casaArual", 303, 70, -495);
        juego.escAgua = Objeto("escAgua", "EA", 74, 60, 454);
        juego.muro = Objeto("muro", "Untagged", -200, 60, 140);
        juego.ItA = Objeto("ItA", "ItemA", 120, 40, 300);
        juego.ItF = Objeto("ItF", "ItemF", -300, 60, -200);
        juego.ItV = Objeto("ItV", "ItemV", -280, 60, 160);
        juego.ItT = Objeto("ItT", "ItemT", 250, 70, -450);
        juego.alas = alas;
        juego.alasYuna = alasYuna;
        juego.seta1 = Objeto("seta1", "Untagged", -260, 60, 150);
        juego.seta2 = Objeto("seta2", "Untagged", -262, 60, 152);
        juego.banco = Objeto("banco", "Untagged", 366.5f, 9.1f, 324.4f);
        juego.florEchizada = Objeto("florEchizada", "florechizada", 111, 973, -17);
        juego.salida = Objeto("salida", "salida", 700, 40, -160);
        juego.dia = dia;
        juego.noche = noche;

        juego.vuela = Objeto("vuela");
        Vuela vuelo = juego.vuela.AddComponent<Vuela>();
        vuelo.PJ = alfa;
        vuelo.alas = alas;
        vuelo.shot = new Texture("shot");

        // Yuna's CharacterController is her collider, so when Alfa touches Yuna, NPCCollider
        // receives Alfa's controller and Alfa's Colliders receives Yuna's.
        NPCCollider yuna = pj[5].AddComponent<NPCCollider>();
        yuna.Alfa = alfa;
        yuna.camara = camara;
        yuna.EA = juego.escAgua;
        yuna.casaYuna = juego.casaYuna;
        yuna.casaPhyxius = juego.casaPhyxius;
        yuna.casaZapphire = juego.casaZapphire;
        yuna.Zapphire = pj[6];
    }

    /// <summary>The character gallery.</summary>
    static void EscenaPersonajes()
    {
        // The gallery shows seven models with only modelo0 visible, and its dia and noche
        // materials are built anew on every load of this scene.
        GameObject camara = Objeto("camara", "Untagged", 0, 1, -5);
        Personajes galeria = Objeto("personajes").AddComponent<Personajes>();
        galeria.selectedCamera = camara.AddComponent<Camera>();
        galeria.pj = Modelos(7);
        galeria.skin = new GUISkin("skin");
        galeria.dia = new Material("dia");
        galeria.noche = new Material("noche");
    }
}
