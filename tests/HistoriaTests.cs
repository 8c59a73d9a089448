/*
 * Plays the story from a new game along three routes that split at the sculpture's talk, using
 * Partida's commands. Hablar touches a trigger, waits out a notice, presses a button and clicks
 * the dialogue through, while Dialogo clicks through a dialogue that opened by itself. Each shown
 * line is appended to visto, and Partida.Archivos turns that text into the dialogue files in order
 * of first appearance. The final assertion therefore checks both which files played and in what
 * order. Numbers passed to Hablar or Dialogo answer the choices in turn, with 1 meaning the first
 * option.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The story played through the start, each route after the sculpture to its end.</summary>
public class HistoriaTests
{
    /// <summary>A new game up to the sculpture's talk at level 5, route 1 (levels 2 to 4) on the way.</summary>
    static string HastaLaEscultura(Partida p)
    {
        p.Nueva();
        // Option 1 answers the intro's only choice, and the expected lists show it as file
        // 1Intro1. This fits the pattern seen throughout, where option n opens the file named with
        // n appended.
        string visto = p.Dialogo(1);
        p.Hacer("enter Yuna", "enter casaAlfa");
        // Hacer already fails on a missing button, but this check pins the failure to this step,
        // before Hablar runs its own enter and wait.
        Assert.True(p.Boton("Hablar"));
        visto += p.Hablar("casaAlfa", "Hablar", 1);
        Assert.Equal(2, p.Nivel);
        visto += p.Hablar("Yuna", "Hablar");
        visto += p.Hablar("casaArual", "Llamar");
        visto += p.Hablar("Yuna", "Hablar");
        Assert.Equal(5, p.Nivel);
        // Touching Yuna and then EA sets up the sculpture's talk. Each test opens that talk next
        // with Hablar on Yuna, and its option picks the route.
        p.Hacer("enter Yuna", "enter EA");
        return visto;
    }

    [Fact]
    public void RutaDeViento_DelSeisAlVeintiseis()
    {
        using var p = new Partida();
        string visto = HastaLaEscultura(p);
        // Option 2 at the sculpture gives 4Escultura2 and starts the wind route at level 6.
        visto += p.Hablar("Yuna", "Hablar", 2);
        Assert.Equal(6, p.Nivel);
        Assert.True(p.Muestra("Vete a la cama"));
        visto += p.Hablar("casaAlfa", "Entrar");
        Assert.True(p.Muestra("23 / Abril"));
        visto += p.Hablar("casaYuna", "Llamar");
        p.Hacer("enter Yuna", "enter casaPhyxius");
        visto += p.Hablar("Yuna", "Llamar", 1);
        visto += p.Hablar("Kery", "Hablar", 1);
        visto += p.Hablar("casaYuna", "Llamar");
        visto += p.Hablar("casaZapphire", "Llamar");
        Assert.Equal(14, p.Nivel);
        p.Hacer("enter agua", "enter Yuna");
        // No button is pressed here: touching agua and then Yuna opens a dialogue by itself, and
        // Dialogo clicks it through.
        visto += p.Dialogo();
        visto += p.Hablar("casaAlfa", "Entrar");
        visto += p.Hablar("casaArual", "Llamar", 1);
        visto += p.Hablar("casaPhyxius", "Llamar");
        visto += p.Hablar("casaAlfa", "Entrar");
        Assert.True(p.Muestra("25 / Abril"));
        visto += p.Hablar("casaYuna", "Llamar");
        // Entering AguaV is enough to open the next dialogue, with no talk button.
        p.Hacer("enter AguaV");
        visto += p.Dialogo();
        visto += p.Hablar("casaArual", "Llamar");
        p.Hacer("enter AguaV");
        visto += p.Dialogo();
        Assert.Equal(26, p.Nivel);
        // The route ends with the object muro switched off and the skybox named noche in place.
        Assert.False(p.Objeto("muro").activeSelf);
        Assert.Equal("noche", RenderSettings.skybox.name);
        Assert.Equal(new[] { "1Intro", "1Intro1", "2Casa", "2Casa1", "3FavorArual", "3FavorArual0", "3FavorArual1", "4Escultura", "4Escultura2",
            "5Dia23", "6BuenosDias", "7HolaPhyxius", "7HolaPhyxius1", "9Kery", "9Kery1", "10YunaK", "11Zapphire", "12Lago0", "13AguaLago", "14Dia24",
            "15Arual", "15Arual1", "16PaseoArual", "17PhyxParty", "18Dia25", "18Dia252", "19PhyxInfo", "20ArualVamos", "21FinRuta1" }, Partida.Archivos(visto));
    }

    [Fact]
    public void RutaDeTierra_DelTreintaAlCuarentaYCinco()
    {
        using var p = new Partida();
        string visto = HastaLaEscultura(p);
        // Option 1 at the sculpture gives 4Escultura1 and sends the game to level 30.
        visto += p.Hablar("Yuna", "Hablar", 1);
        Assert.Equal(30, p.Nivel);
        visto += p.Hablar("casaPhyxius", "Llamar");
        visto += p.Hablar("casaZapphire", "Llamar");
        visto += p.Hablar("casaAlfa", "Entrar");
        visto += p.Hablar("casaYuna", "Llamar");
        Assert.Equal(35, p.Nivel);
        // The tree's dialogue is clicked through after half a second. The test then expects a
        // second dialogue, answered with option 1, to be open after a further 1.5 s.
        p.Hacer("enter arbol1", "wait 0.5");
        visto += p.Dialogo();
        p.Hacer("wait 1.5");
        visto += p.Dialogo(1);
        visto += p.Hablar("casaAlfa", "Entrar");
        visto += p.Hablar("casaPhyxius", "Llamar");
        visto += p.Hablar("casaYuna", "Entrar");
        p.Hacer("enter AguaV");
        // Two choices come up here, each answered with its first option.
        visto += p.Dialogo(1, 1);
        visto += p.Hablar("casaPhyxius", "Llamar");
        Assert.Equal(44, p.Nivel);
        p.Hacer("enter florechizada");
        visto += p.Dialogo();
        Assert.Equal(45, p.Nivel);
        // Reaching level 45 also sets pj7 to 1 in the prefs.
        Assert.Equal(1, PlayerPrefs.GetInt("pj7"));
        Assert.Equal(new[] { "1Intro", "1Intro1", "2Casa", "2Casa1", "3FavorArual", "3FavorArual0", "3FavorArual1", "4Escultura", "4Escultura1",
            "30Phyxius", "31Zapphire", "32Lago", "33Dia", "34DiaY", "35Suelo", "36PostSuelo", "36PostSuelo1", "37Dia2", "38Phyxius", "39CasaYuna",
            "40BancoReal", "40BancoReal1", "41MananaYuna", "41MananaYuna1", "42Phyx", "43FlorEnd" }, Partida.Archivos(visto));
    }

    [Fact]
    public void RutaDeFuego_DelCincuentaAlSesentaYNueve()
    {
        using var p = new Partida();
        string visto = HastaLaEscultura(p);
        // Option 3 at the sculpture, then option 3 again in the branch it opens, gives 4Escultura3
        // and 4Escultura33 and level 50.
        visto += p.Hablar("Yuna", "Hablar", 3, 3);
        Assert.Equal(50, p.Nivel);
        visto += p.Hablar("casaAlfa", "Entrar", 1);
        visto += p.Hablar("casaPhyxius", "Llamar", 1, 1);
        visto += p.Hablar("casaZapphire", "Llamar");
        visto += p.Hablar("casaYuna", "Llamar", 1);
        // At casaYuna the button label changes by step: Llamar, ¡Yuna! and later ¡Sal! are each
        // pressed by name, so a changed label fails inside Hacer.
        visto += p.Hablar("casaYuna", "¡Yuna!");
        visto += p.Hablar("casaAlfa", "Entrar");
        visto += p.Hablar("casaYuna", "Llamar");
        visto += p.Hablar("Yuna", "Hablar");
        visto += p.Hablar("casaKery", "Llamar");
        visto += p.Hablar("Yuna", "Hablar");
        visto += p.Hablar("casaZapphire", "Llamar");
        visto += p.Hablar("casaFlurry", "Llamar");
        visto += p.Hablar("casaYuna", "¡Sal!");
        visto += p.Hablar("casaPhyxius", "Llamar");
        Assert.Equal(66, p.Nivel);
        // At level 66 the next dialogue opens on its own once time passes, so 6.5 s are waited
        // before clicking it through.
        p.Hacer("wait 6.5");
        visto += p.Dialogo();
        visto += p.Hablar("casaYuna", "Entrar");
        visto += p.Hablar("casaAlfa", "Entrar");
        Assert.Equal(69, p.Nivel);
        // The fire route ends at level 69 with pj5 set to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("pj5"));
        Assert.Equal(new[] { "1Intro", "1Intro1", "2Casa", "2Casa1", "3FavorArual", "3FavorArual0", "3FavorArual1", "4Escultura", "4Escultura3",
            "4Escultura33", "50DiaUno", "50DiaUno1", "51Pyx", "51Phyx1", "51Phyx11", "52BancoReal", "53Zapphire", "54Yuna", "55BancoLago",
            "55BancoLago1", "56Stop", "57Nasnoches", "58NoEsta", "59Yuna", "60Kery", "61Yuu", "62NoZeta", "63Zeta", "64YunaJoder", "65PhyxiusLol",
            "66JoderNo", "67CasaYuna", "68AlaCama" }, Partida.Archivos(visto));
    }
}
