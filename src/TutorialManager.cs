/*
 * Runs the first-session tutorial as a sequence of phases held in currentPhase: feed, health,
 * shower, speech, play and sleep. Progress comes from three static events subscribed in OnEnable
 * (status gains, item purchases and zone-arrow clicks), and from handlers such as TerminoDiscurso
 * and EndConsulta when they are invoked. Each step rewrites the instruction text, enables only the
 * zone arrows the player should use and switches button animators between the "grow" and "normal"
 * triggers. Clicking an arrow in the Sleep phase deactivates the tutorial object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {
    
    /// <summary>
    /// Starts at TutorialPhase's default value unless Start sets it to Sleep. After that, only the
    /// handlers below change it.
    /// </summary>
    private TutorialPhase currentPhase;

    public GameObject flechaDrag;
    public Animator tiendaButtonAnim;
    public Animator generalButtonAnim;
    public Animator rightArrowButtonAnim;
    public Animator leftArrowButtonAnim;
    public GameObject ventanaInstrucciones;
    public Text instructions;

    private void Start()
    {
        // Hides the zone selector so the player stays in the first room until a later step enables
        // it again.
        GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
        // The two checks exclude each other. Without a tutorial minigame, the shop button pulses.
        // With one, the tutorial jumps to Sleep, the selector comes back and both buttons return
        // to normal.
        if (PlayerData.instance.firstSession && !PlayerData.instance.hasAlreadyPlayedMinigameForTutorial) //Cuando es la primera sesion, pero no ha jugado ningun juego aun
        {
            tiendaButtonAnim.SetTrigger("grow");
        }
        if (PlayerData.instance.hasAlreadyPlayedMinigameForTutorial) //Cuando es la primera sesion en la que ya jugó algun juego en el tutorial
        {
            currentPhase = TutorialPhase.Sleep;
            ChangeInstructions("Tu Pejegochi se divirtió mucho pero ya está cansado, llévalo a dormir a su cuarto.");
            GameManager.instance.generalUI.SetZoneSelectorVisibility(true);
            generalButtonAnim.SetTrigger("normal");
            tiendaButtonAnim.SetTrigger("normal");
        }
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means the static events call this object
    /// only while it is active. Deactivating it in the Sleep phase therefore stops all further
    /// reactions.
    /// </summary>
    private void OnEnable()
    {
        PlayerData.onAddedToStatus += StatusFilled;
        TiendaManager.onItemPurchased += ItemBought;
        GameManager.onArrowClicked += ArrowClicked;
    }

    private void OnDisable()
    {
        PlayerData.onAddedToStatus -= StatusFilled;
        TiendaManager.onItemPurchased -= ItemBought;
        GameManager.onArrowClicked -= ArrowClicked;
    }

    /// <summary>
    /// Only Salud, Hambre and Higiene matter, and each one only in its own phase. Hambre advances
    /// only when isFilled is true. amount is never read.
    /// </summary>
    private void StatusFilled(StatusTypes type, int amount, bool isFilled)
    {
        switch (type)
        {
            case StatusTypes.Energia:
                break;
            case StatusTypes.Salud:
                if(currentPhase == TutorialPhase.Health)
                {
                    ChangeInstructions("¡Bravo! Ahora que tu Pejegochi está sano, veamos las demás secciones del palacio.");
                    GameManager.instance.generalUI.SetZoneSelectorVisibility(true);
                    // Enables the whole selector but only its right arrow, so the player can move
                    // in just one direction.
                    GameManager.instance.generalUI.SetZoneSelectorVisibility(false, true);
                    currentPhase = TutorialPhase.Shower;
                    flechaDrag.SetActive(false);
                    rightArrowButtonAnim.SetTrigger("grow");
                }
                break;
            case StatusTypes.Hambre:
                if(currentPhase == TutorialPhase.Feed)
                {
                    if (isFilled)
                    {
                        ChangeInstructions("¡Genial! Ahora vamos a revisar su salud, presiona la flecha para ir al consultorio.");
                        currentPhase = TutorialPhase.Health;
                        GameManager.instance.generalUI.SetZoneSelectorVisibility(true);
                        // Only the left arrow, toward the consulting room, is enabled.
                        GameManager.instance.generalUI.SetZoneSelectorVisibility(true, false);
                        flechaDrag.SetActive(false);
                        leftArrowButtonAnim.SetTrigger("grow");
                    }
                    else
                    {
                        ChangeInstructions("Ups, Parece que aún no queda satisfecho. Dale algo más.");
                    }
                }  
                break;
            case StatusTypes.Estres:
                break;
            // A hygiene gain in the shower phase moves the tutorial to the speech phase.
            case StatusTypes.Higiene:
                if(currentPhase == TutorialPhase.Shower)
                {
                    ventanaInstrucciones.SetActive(true);
                    ChangeInstructions("Ahora que tu Pejegochi está limpio ya puedes llevarlo a dar un discurso.Vamos al balcón presidencial.");
                    currentPhase = TutorialPhase.Speech;
                    // The string form of StartCoroutine passes the animator as the single
                    // argument, and "grow" fires half a second later.
                    StartCoroutine("ActivateGrowAnimWithDelay", leftArrowButtonAnim);
                }
                break;
            case StatusTypes.Gobierno:
                break;
        }
    }

    /// <summary>
    /// itemType is compared with Zone constants, so purchases are grouped by zone: Cocina for food,
    /// Botiquin for medicine. In the health phase, a false purchased adds 150 coins, shows a hint
    /// and refreshes the coin display.
    /// </summary>
    private void ItemBought(int itemType, bool purchased)
    {
        switch (itemType)
        {
            case Zone.Cocina: //Alimentos
                if(currentPhase == TutorialPhase.Feed)
                {
                    if (purchased)
                    {
                        tiendaButtonAnim.SetTrigger("normal");
                        flechaDrag.SetActive(true);
                        ChangeInstructions("Arrastra los platillos a su boca para alimentarlo hasta que se llene.");
                        break;
                    }  
                }
                break;
            case Zone.Botiquin: //Medicinas
                if(currentPhase == TutorialPhase.Health)
                {
                    if (purchased)
                    {
                        flechaDrag.SetActive(true);
                        tiendaButtonAnim.SetTrigger("normal");
                        ChangeInstructions("Arrastra las medicinas adecuadas para curarlo.");
                    }
                    else
                    {
                        PlayerData.instance.totalCoins += 150;
                        ChangeInstructions("Te hemos bonificado algo de dinero.Procura gastarlo sólo en las medicinas que necesita tu Pejegochi.");
                        GameManager.instance.generalUI.Updatecoins();
                    }
                    break;
                }
                break;
        }
    }

    private void ChangeInstructions(string newInstructions)
    {
        instructions.text = newInstructions;
    }

    /// <summary>
    /// The phase checks are separate ifs, and none of them changes currentPhase. In the Play phase
    /// at zone 3, both Play blocks run, and the text from the later one is what stays on screen.
    /// </summary>
    private void ArrowClicked(bool right)
    {
        Debug.Log("Current area = " + GameManager.instance.currentZone);
        // In the shower phase, zones 1 to 4 leave only the right arrow on and walk the player
        // rightward. At zone 5, the general button appears for the shower and the selector hides.
        if (currentPhase == TutorialPhase.Shower)
        {
            if(GameManager.instance.currentZone == 1)
            {
                ChangeInstructions("Ya hemos visto la cocina, veamos qué más hay.");
                rightArrowButtonAnim.SetTrigger("grow");
                GameManager.instance.generalUI.SetZoneSelectorVisibility(false, true);
            }
            else if(GameManager.instance.currentZone == 2)
            {
                ChangeInstructions("Aquí tu Peje dará discursos públicos;pero ahora vamos a darle un baño.");
                GameManager.instance.generalUI.DisableGeneralButton();
                GameManager.instance.generalUI.SetZoneSelectorVisibility(false, true);
                rightArrowButtonAnim.SetTrigger("grow");
            }
            else if(GameManager.instance.currentZone == 3)
            {
                ChangeInstructions("Éste es el cuarto de minijuegos;pero ahora vayamos a la regadera.");
                GameManager.instance.generalUI.DisableGeneralButton();
                GameManager.instance.generalUI.SetZoneSelectorVisibility(false, true);
                rightArrowButtonAnim.SetTrigger("grow");
            }
            else if(GameManager.instance.currentZone == 4)
            {
                GameManager.instance.generalUI.DisableGeneralButton();
                ChangeInstructions("Ya casi llegamos al baño, vamos a la siguiente habitación.");
                rightArrowButtonAnim.SetTrigger("grow");
                GameManager.instance.generalUI.SetZoneSelectorVisibility(false, true);
            }
            else if (GameManager.instance.currentZone == 5)
            {
                GameManager.instance.generalUI.generalButton.SetActive(true);
                ChangeInstructions("Toca el boton para meter a tu Pejegochi a la regadera");
                StartCoroutine("ActivateGrowAnimWithDelay", generalButtonAnim);
                rightArrowButtonAnim.SetTrigger("normal");
                GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
            }
        }
        // In the health phase, any arrow click hides the selector and points to the consultation
        // button. With 150 coins or fewer the player gets 200, so 100 becomes 300.
        if (currentPhase == TutorialPhase.Health)
        {
            GameManager.instance.generalUI.SetZoneSelectorVisibility(true, true);
            GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
            string bonus = string.Empty;
            if (PlayerData.instance.totalCoins <= 150)
            {
                PlayerData.instance.totalCoins += 200;
                bonus = "Te hemos bonificado un poco de dinero.";
                GameManager.instance.generalUI.Updatecoins();
            }
            ChangeInstructions("Ahora toca el botón para pagar la consulta y espera la revisión."+bonus);
            StartCoroutine("ActivateGrowAnimWithDelay", generalButtonAnim);
        }
        if(currentPhase == TutorialPhase.Play && GameManager.instance.currentZone == 3)
        {
            GameManager.instance.generalUI.generalButton.SetActive(true);
            ChangeInstructions("Ya estamos listos para jugar un rato y relajar a tu Pejegochi.Haz click en el botón para abrir los minijuegos.");
            StartCoroutine("ActivateGrowAnimWithDelay", generalButtonAnim);
            rightArrowButtonAnim.SetTrigger("normal");
            GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
        }
        // Zone 2 is where the speech is given. In other zones the general button is hidden.
        if(currentPhase == TutorialPhase.Speech)
        {
            if(GameManager.instance.currentZone == 2)
            {
                GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
                ChangeInstructions("Es hora de que tu Pejegochi dé su primer discurso.Haz click en el botón para empezar.");
                StartCoroutine("ActivateGrowAnimWithDelay", generalButtonAnim);
            }
            else
            {
                ChangeInstructions("Dirígete al balcón para que tu Pejegochi dé su discurso.");
                GameManager.instance.generalUI.DisableGeneralButton();
            }
        }
        if(currentPhase == TutorialPhase.Play)
        {
            if(GameManager.instance.currentZone == 3)
            {
                GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
                ChangeInstructions("Da click en el botón de juegos y elige uno para relajar a tu Pejegochi.");
            }
            else
            {
                ChangeInstructions("Dirígete a la sala de juegos para relajar a tu Pejegochi.");
            }
        }
        // Deactivating the object also runs OnDisable, which removes all three event handlers.
        if (currentPhase == TutorialPhase.Sleep)
        {
            gameObject.SetActive(false);
        }
    }

    private void EmpezoDiscurso()
    {
        ventanaInstrucciones.SetActive(false);
    }

    /// <summary>
    /// Moves from the speech phase to Play, and points the player right toward zone 3, the room the
    /// Play checks in ArrowClicked wait for.
    /// </summary>
    private void TerminoDiscurso()
    {
        ventanaInstrucciones.SetActive(true);
        currentPhase = TutorialPhase.Play;
        ChangeInstructions("Tu Pejegochi ha dado su discurso, es hora de que se relaje; vamos al área recreativa.");
        generalButtonAnim.SetTrigger("normal");
        rightArrowButtonAnim.SetTrigger("grow");
        GameManager.instance.generalUI.SetZoneSelectorVisibility(true);
        GameManager.instance.generalUI.SetZoneSelectorVisibility(false, true);
    }

    private void EnterRegadera()
    {
        ventanaInstrucciones.SetActive(false);
        StartCoroutine("ActivateGrowAnimWithDelay", generalButtonAnim);
    }

    /// <summary>
    /// rightMedicine only chooses the message. The phase stays Health until a Salud gain reaches
    /// StatusFilled.
    /// </summary>
    private void MedicinaAdministrada(bool rightMedicine)
    {
        if (rightMedicine)
            ChangeInstructions("Debes completar el tratamiento.Haz click en consulta para ver las medicinas faltantes.");
        else
            ChangeInstructions("Debes dar a tu Pejegochi únicamente las medicinas de la receta.Haz click en consulta para ver las medicinas faltantes.");
    }

    private void EnterConsulta()
    {
        generalButtonAnim.SetTrigger("normal");
        ventanaInstrucciones.SetActive(false);
    }

    /// <summary>
    /// Adds 200 coins each time it runs, with no balance check. ArrowClicked, by contrast, grants
    /// coins only at 150 or less.
    /// </summary>
    private void EnterConsultaNoMoney()
    {
        PlayerData.instance.totalCoins += 200;
        GameManager.instance.generalUI.Updatecoins();
        ChangeInstructions("Te hemos bonificado más dinero. Procura gastarlo en la consulta nadamás.");
    }

    /// <summary>
    /// Shows the instructions again after the consultation, pulses the shop button and hides the
    /// zone selector so the player buys medicine without leaving the room.
    /// </summary>
    private void EndConsulta()
    {
        ventanaInstrucciones.SetActive(true);
        ChangeInstructions("Busca las medicinas que necesita tu Pejegochi en la tienda.Si olvidaste la receta puedes verla tocando el botón de consulta.");
        tiendaButtonAnim.SetTrigger("grow");
        GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
    }

    /// <summary>
    /// Waits 0.5 seconds before firing "grow". It is started by name, so the animator is its one
    /// argument.
    /// </summary>
    IEnumerator ActivateGrowAnimWithDelay(Animator anim)
    {
        yield return new WaitForSeconds(0.5f);
        anim.SetTrigger("grow");
    }

    /// <summary>
    /// Runs when GeneralUI forwards a cancelled confirmation. GeneralUI has just shown the
    /// selector, so in the health phase this hides it again.
    /// </summary>
    public void CancelConfirmation()
    {
        if(currentPhase == TutorialPhase.Health)
            GameManager.instance.generalUI.SetZoneSelectorVisibility(false);
    }

}
