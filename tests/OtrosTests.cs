/*
 * Checks behaviour outside the dialogue script through Partida. This covers Yuna walking and
 * stopping at triggers, Alfa's flight with its limited flaps and gravity changes, the title fade,
 * the random wing speeds, and the Personajes gallery with its slot name, turning, wrap-around and
 * zoom. Headings are compared with Rumbo, which measures on the x–z plane the same way LookAt sets
 * yaw. Statics such as NPCCollider.parata are set by tests, and the Partida constructor resets
 * them for each run.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The companion, flight, the fade, the wings and the gallery scene.</summary>
public class OtrosTests
{
    /// <summary>
    /// Gives the heading in degrees from desde to hacia: 0 along +z and 90 along +x. A target
    /// straight along -x gives Atan2 of -90, and adding 360 then taking mod 360 makes 270.
    /// </summary>
    static float Rumbo(Transform desde, Transform hacia) =>
        (float)((Math.Atan2(hacia.position.x - desde.position.x, hacia.position.z - desde.position.z) * 180 / Math.PI + 360) % 360);

    [Fact]
    public void YunaVaHastaSuCasaYSeDetiene()
    {
        using var p = Partida.Cargada(6);
        Transform yuna = p.Objeto("Yuna").transform;
        // Yaw is zeroed first so the check below shows she really turned toward her house.
        yuna.eulerAngles = new Vector3(0, 0, 0);
        p.Hacer("enter agua Yuna");
        Assert.Equal(Rumbo(yuna, p.Objeto("casaYuna").transform), yuna.eulerAngles.y, 2);
        p.Hacer("enter casaYuna Yuna");
        Assert.Equal(new Vector3(632, 40, -118).ToString(), yuna.position.ToString());
        Assert.Equal(0f, p.Objeto("Yuna").GetComponent<Animator>().GetFloat("VSpeed"));
    }

    /// <summary>At level 5 she stops at the sculpture and stays stopped; at 17 she follows the player unless parata is set.</summary>
    [Fact]
    public void CompaneraSeQuedaEnLaEsculturaYSigueEnEl17()
    {
        // At level 5 she stops at EA. Touching agua afterwards leaves her heading as it was, so
        // she has not set off again.
        using (var p = Partida.Cargada(5))
        {
            Transform yuna = p.Objeto("Yuna").transform;
            p.Hacer("enter EA Yuna", "wait 0.6");
            Assert.Equal(0f, p.Objeto("Yuna").GetComponent<Animator>().GetFloat("VSpeed"));
            float rumbo = yuna.eulerAngles.y;
            p.Hacer("enter agua Yuna");
            Assert.Equal(rumbo, yuna.eulerAngles.y);
        }
        using (var p = Partida.Cargada(17))
        {
            Transform yuna = p.Objeto("Yuna").transform;
            Animator animador = p.Objeto("Yuna").GetComponent<Animator>();
            // At level 17, touching Alfa stops her. Leaving Alfa and moving off restarts her at
            // speed 0.9, turned toward Alfa.
            p.Hacer("enter Alfa Yuna");
            Assert.Equal(0f, animador.GetFloat("VSpeed"));
            p.Hacer("exit Alfa Yuna", "enter Respawn");
            Assert.Equal(0.9f, animador.GetFloat("VSpeed"));
            Assert.Equal(Rumbo(yuna, p.Objeto("Alfa").transform), yuna.eulerAngles.y, 2);
            p.Hacer("enter Alfa Yuna");
            // With parata set, leaving Alfa no longer restarts her.
            NPCCollider.parata = true;
            p.Hacer("exit Alfa Yuna");
            Assert.Equal(0f, animador.GetFloat("VSpeed"));
        }
    }

    /// <summary>
    /// Counts the flap icons drawn with the text shot, one per flap left.
    /// </summary>
    static int Iconos() => GUI.drawn.FindAll(d => d.text == "shot").Count;

    [Fact]
    public void VueloAleteosYAterrizaje()
    {
        using var p = Partida.Cargada(2);
        Animator alfa = p.Objeto("Alfa").GetComponent<Animator>();
        // Space on the ground lifts off and sets gravity's y to -1; the x of 1 is kept in both
        // gravities.
        p.Hacer("key space");
        Assert.Equal(1, alfa.GetInteger("Flying"));
        Assert.Equal(new Vector3(1, -1, 0).ToString(), Physics.gravity.ToString());
        p.Hacer("wait 0.7");
        Assert.True(p.Objeto("Alfa").transform.position.y > 40);
        // Off the ground after 0.7 s all five icons show, and each flap uses one.
        p.Hacer("ground no", "wait 0.7");
        Assert.Equal(5, Iconos());
        p.Hacer("key space");
        Assert.Equal(4, Iconos());
        // Back on the ground, 1.2 s later Flying is 2 and normal gravity is back. A space pressed
        // at once is ignored, but one 1.2 s later lifts off again.
        p.Hacer("ground yes", "wait 1.2");
        Assert.Equal(2, alfa.GetInteger("Flying"));
        Assert.Equal(new Vector3(1, -9.81f, 0).ToString(), Physics.gravity.ToString());
        p.Hacer("key space");
        Assert.Equal(2, alfa.GetInteger("Flying"));
        p.Hacer("wait 1.2", "key space");
        Assert.Equal(1, alfa.GetInteger("Flying"));
    }

    /// <summary>No lift-off off the ground, and no more than five flaps in one flight.</summary>
    [Fact]
    public void SinDespegarEnElAireYCincoAleteosComoMucho()
    {
        using var p = Partida.Cargada(2);
        Animator alfa = p.Objeto("Alfa").GetComponent<Animator>();
        // Space pressed off the ground does not lift off.
        p.Hacer("ground no", "key space");
        Assert.Equal(0, alfa.GetInteger("Flying"));
        p.Hacer("ground yes", "key space", "wait 0.7", "ground no");
        // Flaps 1.1 s apart each use an icon, counting 4 down to 0, and a sixth press sets no
        // Flap.
        for (int aleteo = 4; aleteo >= 0; aleteo--)
        {
            p.Hacer("key space", "wait 1.1");
            Assert.Equal(aleteo, Iconos());
        }
        p.Hacer("key space");
        Assert.False(p.Objeto("alas").GetComponent<Animator>().GetBool("Flap"));
        Assert.Equal(0, Iconos());
    }

    [Fact]
    public void FundidoDesdeNegroEnUnSegundo()
    {
        using var p = new Partida();
        CanvasGroup fundido = p.Objeto("fade").GetComponent<CanvasGroup>();
        Assert.True(fundido.alpha > 0.9f);
        p.Hacer("wait 0.5");
        // Halfway through the second the alpha is about half, so the fade runs close to linear
        // from 1 to 0 in one second.
        Assert.InRange(fundido.alpha, 0.4f, 0.6f);
        p.Hacer("wait 0.5");
        Assert.Equal(0f, fundido.alpha);
    }

    [Fact]
    public void CadaAlaConSuVelocidad()
    {
        using var p = new Partida();
        float alas = p.Objeto("alas").GetComponent<Animator>().speed, alasYuna = p.Objeto("alasYuna").GetComponent<Animator>().speed;
        // Each wing animator picks its own speed within 0.8..1.2, and equal values would fail the
        // last check.
        Assert.InRange(alas, 0.8f, 1.2f);
        Assert.InRange(alasYuna, 0.8f, 1.2f);
        Assert.NotEqual(alas, alasYuna);
    }

    [Fact]
    public void EscenaPersonajesConElNombreDeLaRanura()
    {
        string prefs = Partida.ArchivoNuevo();
        // This run is not disposed, so its prefs file stays for the next one. Its two new games
        // fill slots 1 and 2, and the second is named Marisol.
        new Partida(android: true, prefs: prefs).Hacer("click Nueva Partida", "click Vacío", "type Ana", "click pause", "click Nueva Partida", "click Vacío", "type Marisol");
        Assert.Equal(2, PlayerPrefs.GetInt("slot"));
        using (var p = new Partida("Personajes", android: true, prefs: prefs))
        {
            Assert.True(p.Muestra("Marisol"));
            // The gallery opens on the current slot's name and, on Android, in portrait.
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            p.Hacer("click >");
            Assert.True(p.Muestra("Flurry"));
            Assert.True(p.Objeto("modelo1").activeSelf);
            // The heading reads as 355 because eulerAngles wraps into 0..360.
            p.Hacer("drag 4 0");
            Assert.Equal(355f, p.Objeto("modelo1").transform.eulerAngles.y, 3);
            p.Hacer("key Escape");
            Assert.Equal("Main", Engine.Scene);
        }
    }

    /// <summary>The gallery scene wraps both ways over its seven models and keeps the zoom within 15..90.</summary>
    [Fact]
    public void GaleriaDaLaVueltaYElZoomSeQuedaEntre15Y90()
    {
        using var p = new Partida("Personajes");
        // '<' from model 0 wraps to modelo6 (Árual), and '>' wraps back to modelo0.
        p.Hacer("click <");
        Assert.True(p.Muestra("Árual"));
        Assert.True(p.Objeto("modelo6").activeSelf);
        Assert.False(p.Objeto("modelo0").activeSelf);
        p.Hacer("click >");
        Assert.True(p.Objeto("modelo0").activeSelf);
        // These pinch counts are enough to reach each limit, and the field of view then stays at
        // 15 and at 90.
        for (int n = 0; n < 12; n++) p.Hacer("pinch 30");
        Assert.Equal(15f, p.Objeto("camara").GetComponent<Camera>().fieldOfView);
        for (int n = 0; n < 25; n++) p.Hacer("pinch -30");
        Assert.Equal(90f, p.Objeto("camara").GetComponent<Camera>().fieldOfView);
        // Without android set, Escape leaves the scene unchanged, unlike the Android run above,
        // which returned to Main.
        p.Hacer("key Escape");
        Assert.Equal("Personajes", Engine.Scene);
    }
}
