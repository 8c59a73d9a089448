// The start: loads a scene and plays it from typed commands, one a line on standard input; each
// command runs one frame (wait runs many) and then prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps one session between prints: visto holds each object's last printed state, primero holds
/// the first object of the scene last printed, and ambiente holds the last printed sky and volume
/// line.
/// </summary>
public class Sesion
{
    readonly Dictionary<GameObject, string> visto = new Dictionary<GameObject, string>();
    GameObject primero;
    string ambiente;

    /// <summary>
    /// The steps run in this order so that one frame has already run Start and the first OnGUI
    /// before the first print; Load by itself sends only Awake.
    /// </summary>
    public Sesion(string escena, string prefs, bool android)
    {
        PlayerPrefs.UseFile(prefs);
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Engine.Quitting = false;
        Escenas.Registrar();
        Engine.Load(escena);
        Engine.Frame();
    }

    public GameObject Objeto(string nombre) => Engine.Find(nombre);

    /// <summary>
    /// Turns one command into input for the next frame; a command it cannot read returns a message
    /// without running any frame. Otherwise one frame runs (wait runs many), plus one more when
    /// that frame loaded a scene, and the screen is printed.
    /// </summary>
    public string Ejecutar(string linea)
    {
        string[] partes = linea.Trim().Split(' ', 2);
        string resto = partes.Length > 1 ? partes[1].Trim() : "";
        string[] numeros = resto.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (partes[0])
        {
            case "click":
                // Looks at the buttons drawn last frame and takes the first whose text, with
                // leading spaces trimmed, starts with the given words; "click" with nothing after
                // it never matches. The full text is recorded, which the click pass then compares
                // exactly.
                string boton = GUI.drawn.Where(d => d.kind == "button").Select(d => d.text)
                    .FirstOrDefault(texto => resto != "" && texto.TrimStart().StartsWith(resto));
                if (boton == null) return "no hay ningún botón «" + resto + "»\n";
                GUI.Click(boton);
                break;
            case "key":
                // Case is ignored, so "escape" reads as Escape.
                if (!Enum.TryParse(resto, true, out KeyCode tecla) || tecla == KeyCode.None) return "no conozco la tecla «" + resto + "»\n";
                Input.Press(tecla);
                break;
            case "enter":
            case "exit":
                // "enter casaYuna" makes Alfa the one touching; "enter casaYuna Yuna" names the
                // one touching by object name instead.
                GameObject quien = numeros.Length > 1 ? Engine.Find(numeros[1]) : Engine.Objects.FirstOrDefault(o => o.tag == "Alfa");
                if (numeros.Length == 0 || quien == null) return "no entiendo «" + linea + "»\n";
                // The other side is found by tag, and if none exists a new object with that tag is
                // created and stays in the scene. Touch does nothing when either side is hidden.
                GameObject otro = Engine.Objects.FirstOrDefault(o => o.tag == numeros[0]) ?? new GameObject(numeros[0]) { tag = numeros[0] };
                Engine.Touch(quien, otro, partes[0] == "enter");
                break;
            case "ground":
                // The engine's physics tells whether the player stands on the ground; here the command does.
                CharacterController pies = Engine.Objects.FirstOrDefault(o => o.tag == "Alfa")?.GetComponent<CharacterController>();
                if (pies == null || (resto != "yes" && resto != "no")) return "no entiendo «" + linea + "»\n";
                // The value stays until another "ground" command changes it.
                pies.isGrounded = resto == "yes";
                break;
            case "drag":
                if (numeros.Length != 2 || !Numero(numeros[0], out float dx) || !Numero(numeros[1], out float dy)) return "no entiendo «" + linea + "»\n";
                // One finger at the centre of the 1280×720 screen moves by dx and dy, and the
                // mouse axes get the same values; both are cleared when the frame ends.
                Input.Fingers(dx, dy, Dedo(640, 360, dx, dy));
                break;
            case "pinch":
                if (!Numero(resto, out float d)) return "no entiendo «" + linea + "»\n";
                // Two fingers on the centre line move apart by d together. For d = 100, mitad is
                // 150: the fingers sit at 490 and 790 with deltas of −50 and +50, so they were 200
                // apart before the move and 300 after. A negative d brings them closer.
                float mitad = (200 + d) / 2;
                Input.Fingers(0, 0, Dedo(640 - mitad, 360, -d / 2, 0), Dedo(640 + mitad, 360, d / 2, 0));
                break;
            case "type":
                TouchScreenKeyboard teclado = TouchScreenKeyboard.opened;
                if (teclado == null) return "no hay ningún teclado abierto\n";
                teclado.text = resto;
                // The script reads the text in the next frame; the keyboard stays "opened" after
                // that.
                teclado.done = true;
                break;
            case "wait":
                if (!Numero(resto, out float segundos)) return "no entiendo «" + linea + "»\n";
                // The loop runs one frame fewer than the count because the frame after the switch
                // makes up the rest: "wait 1" rounds 1/0.02 to 50, runs 49 frames here and one
                // below. It stops early if the game quits.
                for (int n = (int)Math.Round(segundos / Time.deltaTime); n > 1 && !Engine.Quitting; n--) Engine.Frame();
                break;
            default:
                return "no entiendo «" + linea + "»\n";
        }
        // A load clears the object list and rebuilds it, so a different first object shows that
        // the frame changed the scene.
        GameObject antes = Engine.Objects[0];
        if (!Engine.Quitting) Engine.Frame();
        // A scene loaded at the end of that frame shows itself in the next one.
        if (Engine.Objects[0] != antes) Engine.Frame();
        return Pantalla();
    }

    static bool Numero(string texto, out float valor) =>
        float.TryParse(texto, NumberStyles.Float, CultureInfo.InvariantCulture, out valor);

    static Touch Dedo(float x, float y, float dx, float dy) => new Touch
    {
        phase = TouchPhase.Moved,
        position = new Vector2(x, y),
        deltaPosition = new Vector2(dx, dy),
        deltaTime = Time.deltaTime,
    };

    /// <summary>What the last frame drew, then each object that changed since the last print.</summary>
    public string Pantalla()
    {
        var texto = new System.Text.StringBuilder();
        foreach (var (kind, text) in GUI.drawn) texto.AppendLine(kind + ": " + text.Replace("\n", "\\n"));
        // A new first object means a new scene: visto is emptied and the scene name is printed.
        if (primero != Engine.Objects[0])
        {
            primero = Engine.Objects[0];
            visto.Clear();
            texto.AppendLine("escena " + Engine.Scene);
        }
        string ahora = "cielo " + RenderSettings.skybox?.name + ", volumen " + AudioListener.volume;
        // Printed only when it changes, and always on the first print because ambiente starts as
        // null.
        if (ahora != ambiente) texto.AppendLine(ambiente = ahora);
        // Right after the first print or a scene change, every state is recorded without being
        // printed; after that, only new objects and objects whose state string changed are
        // printed, with "* ".
        bool inicial = visto.Count == 0;
        foreach (GameObject objeto in Engine.Objects)
        {
            string estado = Estado(objeto);
            if (visto.TryGetValue(objeto, out string antes) && antes == estado) continue;
            if (!inicial) texto.AppendLine("* " + objeto.name + ": " + estado);
            visto[objeto] = estado;
        }
        return texto.ToString();
    }

    static string Estado(GameObject objeto)
    {
        Transform t = objeto.transform;
        // The state is kept as a single string so that two prints can be compared; animator
        // parameters come out sorted by name, because the animator keeps them in a
        // SortedDictionary.
        string estado = (objeto.activeSelf ? "visible " : "oculto ") + t.position + " giro " + t.eulerAngles;
        if (t.localPosition.magnitude > 0) estado += " local " + t.localPosition;
        Animator animator = objeto.GetComponent<Animator>();
        if (animator != null)
            estado += " |" + string.Concat(animator.parameters.Select(p => " " + p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)))
                + " velocidad=" + animator.speed.ToString("0.##", CultureInfo.InvariantCulture);
        Camera camara = objeto.GetComponent<Camera>();
        if (camara != null) estado += " | cámara " + (camara.enabled ? "encendida" : "apagada") + " fov " + camara.fieldOfView;
        CanvasGroup grupo = objeto.GetComponent<CanvasGroup>();
        if (grupo != null) estado += " | opacidad " + grupo.alpha.ToString("0.##", CultureInfo.InvariantCulture);
        return estado;
    }
}

public static class Program
{
    /// <summary>
    /// "--scene" takes the next argument as the scene name, and a trailing "--scene" with nothing
    /// after it is ignored. "--android" anywhere sets the platform. Preferences go to prefs.json in
    /// the working directory.
    /// </summary>
    public static void Main(string[] args)
    {
        string escena = "Main";
        for (int n = 0; n < args.Length; n++)
            if (args[n] == "--scene" && n + 1 < args.Length) escena = args[++n];
        var sesion = new Sesion(escena, Path.Combine(Environment.CurrentDirectory, "prefs.json"), args.Contains("--android"));
        Console.Write(sesion.Pantalla());
        string linea;
        // Reads until input ends or the game quits, skipping blank lines. A command that throws,
        // script exceptions included since Engine.Send rethrows them, is printed and the loop goes
        // on.
        while (!Engine.Quitting && (linea = Console.ReadLine()) != null)
        {
            if (linea.Trim() == "") continue;
            try
            {
                Console.Write(sesion.Ejecutar(linea));
            }
            catch (Exception e)
            {
                Console.WriteLine("excepción: " + e);
            }
        }
    }
}
