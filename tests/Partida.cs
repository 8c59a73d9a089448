using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the start (example/) with its own PlayerPrefs file: the commands a player types, and
/// what the screen, the prefs and the objects show afterwards.
/// </summary>
sealed class Partida : IDisposable
{
    readonly string prefs;
    public readonly Sesion Sesion;

    public Partida(string escena = "Main", bool android = false, string prefs = null)
    {
        this.prefs = prefs ?? ArchivoNuevo();
        Colliders.yunamove = false;
        NPCCollider.parata = false;
        Sesion = new Sesion(escena, this.prefs, android);
    }

    /// <summary>A PlayerPrefs file of a test's own, not there yet.</summary>
    public static string ArchivoNuevo() => Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    /// <summary>Runs the commands in turn; the screen after the last one.</summary>
    public string Hacer(params string[] ordenes)
    {
        string pantalla = "";
        foreach (string orden in ordenes)
        {
            pantalla = Sesion.Ejecutar(orden);
            Assert.DoesNotContain("no hay ningún botón", pantalla);
        }
        return pantalla;
    }

    public bool Muestra(string texto) => GUI.drawn.Any(d => d.text == texto);
    public bool Boton(string texto) => GUI.drawn.Any(d => d.kind == "button" && d.text == texto);
    public GameObject Objeto(string nombre) => Sesion.Objeto(nombre);
    public int Nivel => PlayerPrefs.GetInt("nivel" + PlayerPrefs.GetInt("slot"));

    /// <summary>Nueva Partida in the first slot: level 0 and the intro open.</summary>
    public void Nueva() => Hacer("click Nueva Partida", "click Vacío");

    /// <summary>A game saved in slot 1 at that level (with the given prefs set before), loaded from the title and set up.</summary>
    public static Partida Cargada(int nivel, params (string clave, object valor)[] mas)
    {
        string prefs = ArchivoNuevo();
        PlayerPrefs.UseFile(prefs);
        PlayerPrefs.SetInt("slot", 1);
        PlayerPrefs.SetString("Nombre1", "Ana");
        PlayerPrefs.SetInt("nivel1", nivel);
        foreach (var (clave, valor) in mas)
            if (valor is int entero) PlayerPrefs.SetInt(clave, entero);
            else if (valor is float real) PlayerPrefs.SetFloat(clave, real);
            else PlayerPrefs.SetString(clave, (string)valor);
        var partida = new Partida(prefs: prefs);
        partida.Hacer("click Cargar Partida", "click Ana", "wait 0.1");
        return partida;
    }

    /// <summary>
    /// Clicks through the open dialogue until it closes, half a second apart, answering each
    /// choice with the next of the options; returns every line shown.
    /// </summary>
    public string Dialogo(params int[] opciones) => Avanzar(int.MaxValue, opciones);

    /// <summary>Clicks on that many lines of the open dialogue, half a second apart.</summary>
    public string Pasar(int lineas) => Avanzar(lineas, new int[0]);

    string Avanzar(int lineas, int[] opciones)
    {
        string mostrado = "";
        int elegida = 0;
        for (int vuelta = 0; vuelta < 500 && lineas > 0; vuelta++)
        {
            var botones = GUI.drawn.SkipWhile(d => d.text != "pause").Skip(1).TakeWhile(d => d.kind == "button").Select(d => d.text).ToList();
            if (botones.Count == 3 && botones[0].EndsWith(" a"))
                Hacer("click " + botones[opciones[elegida++] - 1]);
            else if (botones.Count == 2 && botones[1].StartsWith("<"))
            {
                mostrado += botones[0] + "\n";
                Hacer("click " + botones[0], "wait 0.5");
                lineas--;
            }
            else return mostrado;
        }
        if (lineas > 0) throw new InvalidOperationException("the dialogue did not close");
        return mostrado;
    }

    /// <summary>Touches the trigger, waits out a notice, presses the talk button and talks it through.</summary>
    public string Hablar(string tag, string boton, params int[] opciones)
    {
        Hacer("enter " + tag, "wait 5", "click " + boton);
        return Dialogo(opciones);
    }

    /// <summary>Files whose lines a dialogue showed, in order.</summary>
    public static string[] Archivos(string mostrado) =>
        Regex.Matches(mostrado, @"^[ -]*(\S+) \d+", RegexOptions.Multiline).Select(m => m.Groups[1].Value).Distinct().ToArray();

    public void Dispose() => File.Delete(prefs);
}
