/*
 * These are xUnit tests that drive a simulated title scene through the Partida harness. Each test
 * builds a Partida, either fresh or with PlayerPrefs preloaded through Partida.Cargada, and feeds
 * it scripted input strings ("click X", "key Escape", "drag", "pinch", "type") through Hacer. It
 * then checks the recorded GUI.drawn list, PlayerPrefs, scene objects and static engine state.
 * Each Partida is held in a using declaration, so it is disposed when its test ends.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The title screen of scene "Main" (Intro).</summary>
public class TituloTests
{
    [Fact]
    public void MenuDelTituloYAjustesDeLaPrimeraVez()
    {
        using var p = new Partida();
        // GUI.drawn records each draw as a (kind, text) pair in drawing order, so this checks both
        // the title's contents and their order.
        Assert.Equal(new[] { ("texture", "logo"), ("button", "Nueva Partida"), ("button", "Personajes"), ("button", "Mapa"), ("button", "Opciones") }, GUI.drawn);
        // On a first run the defaults are written as sound 1, autosave 1, palabrotas 2 and camara
        // 0.
        Assert.Equal((1, 1, 2, 0), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("autosave"), PlayerPrefs.GetInt("palabrotas"), PlayerPrefs.GetInt("camara")));
        int hora = DateTime.Now.Hour;
        // The skybox follows the local hour: 19 through 23 and 0 through 7 give "noche", so for
        // example 8 gives "dia".
        Assert.Equal(hora >= 19 || hora <= 7 ? "noche" : "dia", RenderSettings.skybox.name);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void NuevaPartidaFueraDeAndroid()
    {
        using var p = new Partida();
        p.Hacer("click Nueva Partida");
        // A fresh game offers three empty slots, each labelled "Vacío".
        Assert.Equal(3, GUI.drawn.FindAll(d => d.text == "Vacío").Count);
        p.Hacer("click Vacío");
        // Off Android, picking empty slot 1 saves the name "Partida" at level 0 and records 1 as
        // the current slot.
        Assert.Equal(("Partida", 0, 1), (PlayerPrefs.GetString("Nombre1"), PlayerPrefs.GetInt("nivel1"), PlayerPrefs.GetInt("slot")));
        Assert.False(p.Objeto("camara").GetComponent<Camera>().enabled);
        Assert.True(p.Boton("1Intro 0"));
    }

    [Fact]
    public void CargarPartidaReanudaLaRanura()
    {
        // The keys ending in 1 belong to slot 1, which is the slot being resumed here.
        using var p = Partida.Cargada(7, ("fecha1", "23 / Abril"), ("x1", 100f), ("y1", 41f), ("z1", -50f), ("ry1", 90f),
            ("muro1", 1), ("banco1", 1), ("setas1", 1));
        Transform alfa = p.Objeto("Alfa").transform;
        Assert.Equal((100f, 41f, -50f, 90f), (alfa.position.x, alfa.position.y, alfa.position.z, alfa.eulerAngles.y));
        Assert.True(p.Muestra("23 / Abril"));
        Assert.True(p.Muestra("Despierta a Yuna"));
        // muro1 = 1 hides muro, while banco1 and setas1 show banco and seta1.
        Assert.Equal((false, true, true), (p.Objeto("muro").activeSelf, p.Objeto("banco").activeSelf, p.Objeto("seta1").activeSelf));
        // The vectors are compared through ToString, so they only need to match at Vector3's
        // default print precision.
        Assert.Equal(new Vector3(632, 40, -118).ToString(), p.Objeto("Yuna").transform.position.ToString());
    }

    [Fact]
    public void GaleriaDelTitulo()
    {
        using var p = new Partida();
        p.Hacer("click Personajes");
        Assert.True(p.Objeto("modelo0").activeSelf);
        Assert.False(p.Objeto("estatua").activeSelf);
        p.Hacer("click >");
        // The next character is not unlocked, so its name is replaced by "Bloqueado" and its model
        // stays hidden.
        Assert.True(p.Muestra("Bloqueado"));
        Assert.False(p.Objeto("modelo1").activeSelf);
        p.Hacer("click <", "drag -3 -2", "pinch 20");
        Assert.Equal(5f, p.Objeto("modelo0").transform.eulerAngles.y);
        Assert.Equal(50f, p.Objeto("camara").transform.position.y);
        // The field of view starts at 60, and "pinch 20" narrows it to 56.
        Assert.Equal(56f, p.Objeto("camara").GetComponent<Camera>().fieldOfView);
        p.Hacer("click Atrás");
        Assert.Equal(60f, p.Objeto("camara").GetComponent<Camera>().fieldOfView);
        Assert.True(p.Objeto("estatua").activeSelf);
        Assert.False(p.Objeto("modelo0").activeSelf);
        Assert.True(p.Objeto("intro").GetComponent<Animator>().GetBool("movin"));
    }

    [Fact]
    public void Mapa()
    {
        using var p = new Partida();
        p.Hacer("click Mapa");
        Assert.Equal(new[] { ("button", "Atrás"), ("texture", "mapa") }, GUI.drawn);
        p.Hacer("click Atrás");
        Assert.True(p.Boton("Nueva Partida"));
    }

    [Fact]
    public void OpcionesGuardadasYLeidasPorElJuego()
    {
        using var p = new Partida();
        // Each option click steps its value: sound 1→2 mutes the listener, autosave 1→2,
        // palabrotas 2→1 and camara Normal→Lejos (2).
        p.Hacer("click Opciones", "click Sonido Activado : Sí", "click Auto guardado : Sí", "click Palabrotas : No", "click Cámara : Normal");
        Assert.Equal((2, 2, 1, 2), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("autosave"), PlayerPrefs.GetInt("palabrotas"), PlayerPrefs.GetInt("camara")));
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(p.Boton("Cámara : Lejos"));
        p.Hacer("click Atrás");
        p.Nueva();
        // The Lejos setting chosen above is read back by the new game as the POV offset.
        Assert.Equal(new Vector3(0, 3, -3.8f).ToString(), p.Objeto("POV").transform.localPosition.ToString());
        Assert.True(p.Boton("1Intro 0"));
        p.Pasar(3);
        Assert.True(p.Boton("1Intro 3 con"));
    }

    [Fact]
    public void EscapeVuelveAtrasYEnElMenuSale()
    {
        using var p = new Partida();
        p.Hacer("click Opciones", "key Escape");
        Assert.True(p.Boton("Nueva Partida"));
        p.Hacer("click Nueva Partida", "key Escape", "click Personajes", "key Escape");
        Assert.True(p.Boton("Nueva Partida"));
        Assert.True(p.Objeto("estatua").activeSelf);
        p.Hacer("key Escape", "click Mapa", "click Atrás", "key Escape");
        // Quitting stays false through all the earlier Escapes and turns true only with the final
        // one below.
        Assert.False(Engine.Quitting);
        p.Hacer("key Escape");
        Assert.True(Engine.Quitting);
    }

    /// <summary>Cargar Partida is there once a slot was chosen, lists only names of two or more characters, and each slot loads its own level.</summary>
    [Fact]
    public void ListaDeRanurasParaCargar()
    {
        using var p = Partida.Cargada(3, ("fecha1", "22 / Abril"), ("Nombre2", "B"), ("Nombre3", "Lu"), ("fecha3", "24 / Abril"), ("nivel3", 12));
        p.Hacer("click pause");
        Assert.True(p.Boton("Cargar Partida"));
        p.Hacer("click Cargar Partida");
        // Nombre2 "B" has a single letter, so it is left out, and slot 1 is listed as "Ana"
        // although no Nombre1 was given.
        Assert.Equal(new[] { "Atrás", "Ana (22 / Abril)", "Lu (24 / Abril)" }, GUI.drawn.FindAll(d => d.kind == "button").ConvertAll(d => d.text));
        p.Hacer("click Lu");
        // Loading slot 3 makes it the current slot and jumps to its saved level, 12.
        Assert.Equal((3, 12), (PlayerPrefs.GetInt("slot"), p.Nivel));
        Assert.True(p.Muestra("Ve a casa de Zapphire"));
    }

    [Fact]
    public void NombreEnAndroidCortadoA19Letras()
    {
        using var p = new Partida(android: true);
        p.Hacer("click Nueva Partida", "click Vacío");
        Assert.True(p.Objeto("camara").GetComponent<Camera>().enabled);
        Assert.Equal("", PlayerPrefs.GetString("Nombre1"));
        p.Hacer("type abcdefghijklmnopqrstuvwxy");
        // Of the 25 typed letters only the first 19 are kept, and finishing the name turns the
        // camera off again.
        Assert.Equal("abcdefghijklmnopqrs", PlayerPrefs.GetString("Nombre1"));
        Assert.False(p.Objeto("camara").GetComponent<Camera>().enabled);
    }

    [Fact]
    public void CamaraCambiaCercaNormalLejosYUnValorDesconocidoVaACerca()
    {
        using var p = Partida.Cargada(1, ("sound", 1), ("camara", 7));
        // The unknown value 7 is shown as "No", so the clicks walk camara 7 → 1 (Cerca) → 0
        // (Normal) → 2 (Lejos) → 1.
        p.Hacer("key Escape", "click Opciones", "click Cámara : No", "click Cámara : Cerca", "click Cámara : Normal", "click Cámara : Lejos");
        Assert.True(p.Boton("Cámara : Cerca"));
        Assert.Equal(1, PlayerPrefs.GetInt("camara"));
    }

    [Fact]
    public void GaleriaDelTituloDaLaVueltaYElZoomSeQuedaEntre15Y90()
    {
        // pj7 and pj3 unlock characters 7 and 3, so their names and models are shown.
        using var p = Partida.Cargada(1, ("pj7", 1), ("pj3", 1));
        p.Hacer("key Escape", "click Personajes");
        Assert.True(p.Muestra("Ana"));
        // "<" from the first character wraps round to the last one, Ako (model7).
        p.Hacer("click <");
        Assert.True(p.Muestra("Ako"));
        Assert.False(p.Muestra("Bloqueado"));
        Assert.True(p.Objeto("modelo7").activeSelf);
        // Eight steps forward land back on Ako, so the gallery cycles through eight characters.
        p.Hacer("click >", "click >", "click >", "click >", "click >", "click >", "click >", "click >");
        Assert.True(p.Muestra("Ako"));
        // 7 + 4 = 11, and 11 mod 8 = 3, which is Zapphire (model3).
        p.Hacer("click >", "click >", "click >", "click >");
        Assert.True(p.Muestra("Zapphire"));
        Assert.True(p.Objeto("modelo3").activeSelf);
        // Twelve pinches of 30 would go far past the bounds, so the zoom stops at 15; widening
        // stops at 90.
        for (int n = 0; n < 12; n++) p.Hacer("pinch 30");
        Assert.Equal(15f, p.Objeto("camara").GetComponent<Camera>().fieldOfView);
        for (int n = 0; n < 25; n++) p.Hacer("pinch -30");
        Assert.Equal(90f, p.Objeto("camara").GetComponent<Camera>().fieldOfView);
        p.Hacer("click >");
        Assert.True(p.Muestra("Bloqueado"));
        // Reopening the gallery starts again at Ana, not at the last character shown.
        p.Hacer("key Escape", "click Personajes");
        Assert.True(p.Muestra("Ana"));
        Assert.False(p.Muestra("Bloqueado"));
    }
}
