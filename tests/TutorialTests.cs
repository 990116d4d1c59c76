/*
 * Plays the whole tutorial in one game, checking the instruction text after each step until the
 * tutorial closes. The steps run through buying and giving food, Consultorio and its medicine,
 * Baño, the Discurso and a game, and end on the move to Habitación. Each step relies on the zone,
 * coins and items the step before left, so their order can't change.
 */
using System.Linq;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void TheTutorialFollowsThePlayerFromFeedingToSleepAndCloses()
    {
        var play = new Play();
        play.TakeSalary();
        // Three dishes are bought with the first salary; the first drag gets the "not satisfied
        // yet" text and the second ends the food step.
        play.Do("press Tienda", "press Comida", "press Platillos Mexicanos", "press Mole", "wait 1", "press Pozole", "wait 1",
            "press Regresar", "press Tacos", "press Taco al pastor", "wait 1", "press Cerrar");
        Assert.Contains("InstruccionesText: Arrastra los platillos a su boca para alimentarlo hasta que se llene.", play.screen);
        Assert.Contains("InstruccionesText: Ups, Parece que aún no queda satisfecho. Dale algo más.", play.Do("drag Icon"));
        Assert.Contains("InstruccionesText: ¡Genial! Ahora vamos a revisar su salud, presiona la flecha para ir al consultorio.", play.Do("drag Icon"));

        play.Do("wait 1", "press ZoneLeft");
        Assert.Contains("InstruccionesText: Ahora toca el botón para pagar la consulta y espera la revisión.Te hemos bonificado un poco de dinero.", play.screen);
        // The Consultorio step shows 350 coins after its bonus, enough for the $50 consultation.
        Assert.Contains("CoinText: 350", play.screen);
        play.Do("press Consulta", "press Si ($50)", "wait 10.5", "press CerrarReceta");
        Assert.Contains(play.screen, l => l.StartsWith("InstruccionesText: Busca las medicinas que necesita"));
        // The prescription must hold exactly one item, since Single throws otherwise; its name is
        // the button pressed to buy it.
        play.Do("press Tienda", "press Farmacia", "press Medicinas", "press " + PlayerData.instance.recetaItems.Single().name, "wait 1", "press Cerrar");
        Assert.Contains("InstruccionesText: Arrastra las medicinas adecuadas para curarlo.", play.screen);
        // One drag of the bought medicine must not ask for more treatment, so a single dose
        // completes it.
        Assert.DoesNotContain(play.Do("drag Icon"), l => l.StartsWith("InstruccionesText: Debes completar el tratamiento."));
        play.Do("press Has completado el tratamiento");
        Assert.Contains(play.screen, l => l.EndsWith("está sano, veamos las demás secciones del palacio."));

        play.GoTo(5);
        Assert.Contains(play.screen, l => l.StartsWith("InstruccionesText: Toca el boton para meter a tu "));
        play.Do("press Bañar", "press Si", "drag Icon", "press Enjuagar", "wait 5.5");
        Assert.Contains(play.screen, l => l.EndsWith("está limpio ya puedes llevarlo a dar un discurso.Vamos al balcón presidencial."));

        play.GoTo(2);
        Assert.Contains(play.screen, l => l.EndsWith("dé su primer discurso.Haz click en el botón para empezar."));
        play.Do("press Discurso", "press Si", "wait 10.5", "press Resultado del discurso");
        Assert.Contains(play.screen, l => l.EndsWith("ha dado su discurso, es hora de que se relaje; vamos al área recreativa."));

        play.GoTo(3);
        Assert.Contains(play.screen, l => l.StartsWith("InstruccionesText: Da click en el botón de juegos y elige uno para relajar a tu "));
        // The game is opened, given 1.2 seconds and started; WaitFor then polls up to 100 times
        // 0.1 seconds until Bala exists, before meet brings Canasta and Bala together.
        play.Do("press Jugar", "press Abrazos no balazos", "wait 1.2", "press Jugar");
        play.WaitFor("Bala");
        play.Do("meet Canasta Bala", "press Palacio", "wait 1.2");
        Assert.Contains(play.screen, l => l.EndsWith("se divirtió mucho pero ya está cansado, llévalo a dormir a su cuarto."));
        // Moving right from the recreation zone to Habitación closes the tutorial.
        Assert.Contains("[Tutorial closed]", play.Do("wait 1", "press ZoneRight"));
    }
}
