/*
 * Drives the title screen and the main scene through Partida and checks what the game draws,
 * stores and moves. The areas covered are the intro, dialogue clicks and choices, the save and
 * autosave timers, benches, closed zones and respawn, unlocking items, the help button and fall at
 * level 44, and Yuna's run at level 64. Most tests start from Partida.Cargada, which writes a
 * slot-1 save at a given level into a fresh prefs file and loads it. Times in the checks count
 * from there, including the 0.1 s wait that Cargada ends with.
 */
using UnityEngine;
using Xunit;

/// <summary>The game in scene "Main" (Colliders).</summary>
public class JuegoTests
{
    /// <summary>
    /// Vector3.ToString prints up to two decimals, so comparing the text matches positions to 0.01
    /// without a float tolerance (-69.2 prints as -69.2).
    /// </summary>
    static string Posicion(Partida p, string nombre) => p.Objeto(nombre).transform.position.ToString();

    [Fact]
    public void IntroDelNivel0()
    {
        using var p = new Partida();
        // The title's own fade is over after 1 s (see the fade test in OtrosTests), so the full
        // alpha 0.3 s after Nueva belongs to the new game.
        p.Hacer("wait 1");
        p.Nueva();
        p.Hacer("wait 0.3");
        Assert.Equal(1f, p.Objeto("fade").GetComponent<CanvasGroup>().alpha);
        Assert.True(p.Muestra("22 / Abril"));
        p.Pasar(12);
        Assert.True(p.Boton("<b>?</b>"));
        p.Pasar(1);
        Assert.True(p.Boton("<color=#008080ff><b>Partida</b></color>"));
        p.Pasar(4);
        Assert.True(p.Boton("- 1Intro 17 b"));
        p.Hacer("click - 1Intro 17 b");
        p.Pasar(1);
        Assert.True(p.Boton("1Intro2 0"));
        p.Pasar(12);
        Assert.Equal(new Vector3(-69.2f, 95.9f, 252.8f).ToString(), Posicion(p, "POV"));
        // Closing the intro raises the level to 1 and brings back the canvas with the goal Sigue a
        // Yuna.
        p.Dialogo();
        Assert.Equal(1, p.Nivel);
        Assert.True(p.Objeto("canv").activeSelf);
        Assert.True(p.Muestra("Sigue a Yuna"));
    }

    [Fact]
    public void LineasConNombreRetratoYAnimacion()
    {
        using var p = new Partida();
        p.Nueva();
        Animator yuna = p.Objeto("Yuna").GetComponent<Animator>(), alfa = p.Objeto("Alfa").GetComponent<Animator>();
        Assert.True(p.Muestra("pj5"));
        // Either talk flag counts as speaking. The next line clears Yuna's flag and sets Alfa's,
        // so the flag follows whoever speaks the current line.
        Assert.True(yuna.GetBool("talk1") || yuna.GetBool("talk2"));
        p.Pasar(1);
        Assert.False(yuna.GetBool("talk1") || yuna.GetBool("talk2"));
        Assert.True(alfa.GetBool("talk1") || alfa.GetBool("talk2"));
        Assert.True(p.Muestra("pj0"));
        Assert.True(p.Boton("1Intro 1, Partida"));
        p.Pasar(1);
        // A button's text may hold several lines joined by a newline.
        Assert.True(p.Boton("1Intro 2 a\n1Intro 2 b"));
        p.Pasar(1);
        Assert.True(p.Boton("1Intro 3 sin"));
    }

    /// <summary>A click within half a second of the one before is ignored; each choice opens its own branch file.</summary>
    [Fact]
    public void ClicsSeguidosYOpcionesDelDialogo()
    {
        using var p = new Partida();
        p.Nueva();
        p.Hacer("click 1Intro 0", "click 1Intro 1", "wait 0.4", "click 1Intro 1");
        Assert.True(p.Boton("1Intro 1, Partida"));
        p.Hacer("wait 0.1", "click 1Intro 1");
        Assert.True(p.Boton("1Intro 2 a\n1Intro 2 b"));
        p.Hacer("wait 0.5");
        p.Pasar(15);
        // The choice's options are drawn in order a, b, c and are gathered here by their shared
        // prefix.
        Assert.Equal(new[] { "- 1Intro 17 a", "- 1Intro 17 b", "- 1Intro 17 c" },
            GUI.drawn.FindAll(d => d.text.StartsWith("- 1Intro")).ConvertAll(d => d.text));
        p.Hacer("click - 1Intro 17 c");
        // The chosen option is shown next as a line of its own, with a leading space, before
        // 1Intro3 opens.
        Assert.True(p.Boton(" - 1Intro 17 c"));
        p.Pasar(1);
        Assert.True(p.Boton("1Intro3 0"));
    }

    [Fact]
    public void GuardarYPausa()
    {
        using var p = Partida.Cargada(7);
        // Counting Cargada's 0.1 s, the button is still missing at 9.9 s and present at 10.2 s.
        // Respawn then moves Alfa, and saving stores that spot.
        p.Hacer("wait 9.8");
        Assert.False(p.Boton("save"));
        p.Hacer("wait 0.3", "enter Respawn", "click save");
        Assert.Equal((266.2f, 50f, 107.1f), (PlayerPrefs.GetFloat("x1"), PlayerPrefs.GetFloat("y1"), PlayerPrefs.GetFloat("z1")));
        // Saving hides the button until another 10 s have passed.
        Assert.False(p.Boton("save"));
        p.Hacer("wait 10.1");
        Assert.True(p.Boton("save"));
        // AguaV is closed at level 7 and pushes Alfa back, and pausing saves the new spot, whose x
        // is 294.
        p.Hacer("enter AguaV", "click pause");
        Assert.Equal(294f, PlayerPrefs.GetFloat("x1"));
        Assert.True(p.Boton("Nueva Partida"));
    }

    /// <summary>A saved x of exactly 0 keeps the scene's spawn; autosave 2 saves nothing on pause; a level change brings the save button back after 5 s.</summary>
    [Fact]
    public void GuardadoCargaYAutoguardado()
    {
        // A saved x of exactly 0 counts as no save, so the y1 and z1 given are ignored and Alfa
        // stands at the scene's spawn.
        using (var p = Partida.Cargada(7, ("x1", 0f), ("y1", 5f), ("z1", 5f)))
            Assert.Equal(new Vector3(298, 40, 224).ToString(), Posicion(p, "Alfa"));
        // With autosave 2, pausing after Respawn writes nothing, so x1 still reads as GetFloat's
        // default 0.
        using (var p = Partida.Cargada(7, ("sound", 1), ("autosave", 2)))
        {
            p.Hacer("enter Respawn", "click pause");
            Assert.Equal(0f, PlayerPrefs.GetFloat("x1"));
        }
        using (var p = Partida.Cargada(6))
        {
            p.Hacer("wait 10.1", "click save", "enter casaAlfa", "click Entrar");
            p.Dialogo();
            Assert.Equal(7, p.Nivel);
            // Dialogo waits 0.5 s after its last click, so these checks fall about 4.8 s and 5.1 s
            // after the dialogue closed.
            p.Hacer("wait 4.3");
            Assert.False(p.Boton("save"));
            p.Hacer("wait 0.3");
            Assert.True(p.Boton("save"));
        }
    }

    [Fact]
    public void SentarseEnElBancoYLevantarse()
    {
        using var p = Partida.Cargada(7);
        // Sitting on banco3 puts Alfa on the bench facing 49 degrees, sets sitDown and hides the
        // canvas. Levantar clears the flag and shows the canvas again.
        p.Hacer("enter banco3", "click Sentar");
        Transform alfa = p.Objeto("Alfa").transform;
        Assert.Equal(new Vector3(-357f, 59.4f, 112f).ToString(), alfa.position.ToString());
        Assert.Equal(49f, alfa.eulerAngles.y, 3);
        Assert.True(p.Objeto("Alfa").GetComponent<Animator>().GetBool("sitDown"));
        Assert.False(p.Objeto("canv").activeSelf);
        p.Hacer("click Levantar");
        Assert.False(p.Objeto("Alfa").GetComponent<Animator>().GetBool("sitDown"));
        Assert.True(p.Objeto("canv").activeSelf);
    }

    [Fact]
    public void ZonasCerradasRespawnYEsculturas()
    {
        using var p = Partida.Cargada(2);
        // AguaT is closed at level 2, so Alfa is put back at this point and the notice is shown.
        p.Hacer("enter AguaT");
        Assert.Equal(new Vector3(294, 40, 219).ToString(), Posicion(p, "Alfa"));
        Assert.True(p.Muestra("Aún no puedes visitar esa zona"));
        p.Hacer("enter Respawn");
        Assert.Equal(new Vector3(266.2f, 50, 107.1f).ToString(), Posicion(p, "Alfa"));
        p.Hacer("wait 4", "enter EV");
        Assert.True(p.Muestra("Escultura de poder del Viento"));
    }

    /// <summary>Each gate at its level bound: AguaT closed below 3, AguaV below 8, VientoF below 9.</summary>
    [Theory]
    [InlineData(3, "AguaT", false)]
    [InlineData(7, "AguaV", true)]
    [InlineData(8, "AguaV", false)]
    [InlineData(8, "VientoF", true)]
    [InlineData(9, "VientoF", false)]
    public void ZonasCerradasHastaSuNivel(int nivel, string zona, bool cerrada)
    {
        // Each zone is tried one level on either side of its bound; for example, AguaV is closed
        // at 7 and open at 8.
        using var p = Partida.Cargada(nivel);
        p.Hacer("enter " + zona);
        Assert.Equal(cerrada, p.Muestra("Aún no puedes visitar esa zona"));
    }

    [Fact]
    public void ObjetosQueDesbloqueanPersonajes()
    {
        using var p = Partida.Cargada(2);
        // Taking ItemA hides ItA and sets pj3. After a reload from the pause menu ItA stays
        // hidden, while ItV, which was not taken, is still there.
        p.Hacer("enter ItemA");
        Assert.False(p.Objeto("ItA").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("pj3"));
        Assert.True(p.Muestra("¡Has desbloqueado a Zapphire!"));
        p.Hacer("click pause", "click Cargar Partida", "click Ana");
        Assert.False(p.Objeto("ItA").activeSelf);
        Assert.True(p.Objeto("ItV").activeSelf);
    }

    [Fact]
    public void AyudaALos180sYCaidaDelNivel44()
    {
        using var p = Partida.Cargada(44);
        // Counting Cargada's 0.1 s, the help button is missing at 179.9 s and present at 180.2 s.
        p.Hacer("wait 179.8");
        Assert.False(p.Boton("Ayúdame a subir"));
        p.Hacer("wait 0.3", "click Ayúdame a subir", "wait 0.3");
        Assert.Equal(new Vector3(111.18f, 973.11f, -17.21f).ToString(), Posicion(p, "Alfa"));
        p.Hacer("enter florechizada");
        p.Pasar(5);
        Assert.True(p.Objeto("fall").GetComponent<Camera>().enabled);
        Assert.True(p.Objeto("caida").activeSelf);
        p.Hacer("click 43FlorEnd 5", "wait 9.5", "click 43FlorEnd 5");
        Assert.True(p.Boton("43FlorEnd 5"));
        p.Hacer("wait 0.8");
        Assert.False(p.Objeto("fall").GetComponent<Camera>().enabled);
        Assert.True(p.Objeto("norm").GetComponent<Camera>().enabled);
        p.Hacer("click 43FlorEnd 5");
        Assert.True(p.Boton("43FlorEnd 6"));
    }

    /// <summary>At level 64 Yuna runs from line 6 until she reaches "salida".</summary>
    [Fact]
    public void CarreraDeYunaHastaLaSalida()
    {
        using var p = Partida.Cargada(64);
        p.Hacer("enter casaYuna", "click ¡Sal!");
        p.Pasar(6);
        string antes = Posicion(p, "Yuna");
        p.Hacer("wait 1");
        Assert.NotEqual(antes, Posicion(p, "Yuna"));
        Assert.True(p.Objeto("Yuna").GetComponent<Animator>().GetBool("Run"));
        p.Hacer("enter salida Yuna");
        Assert.Equal(new Vector3(632, 40, -118).ToString(), Posicion(p, "Yuna"));
        Assert.False(p.Objeto("Yuna").GetComponent<Animator>().GetBool("Run"));
        Assert.False(Colliders.yunamove);
    }
}
