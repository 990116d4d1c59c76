/*
 * Runs the pet's home screen. It holds the current zone (0 to 5), moves the camera, pet and UI to
 * match it, and turns UI confirmations and world touches into care actions: consultation, bath,
 * sleep, speech, feeding and payments. Several actions run in two steps: a *Selected method opens
 * a confirmation, and its 'Si' callback does the work. Finished actions bring the zone selector
 * back. Status and save values live in the PlayerData and StatusManager singletons, which these
 * methods read and write directly, and onArrowClicked tells listeners after each zone change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class GameManager : MonoBehaviour
{
    public GameObject tutorial;

    /// <summary>
    /// Static handle that other scripts such as Clicker and Journal call through. It is set in
    /// Start, so it is unset for anything that runs before then.
    /// </summary>
    public static GameManager instance;

    public CityAmbienceController cityAmbience;
    public CoinDisplay coinMan;
    public WaitingBar waitingBar;
    public GeneralUI generalUI;
    public ZoneSelector zoneSelector;
    public CameraBehavior cameraBehavior;
    public Peje peje;
    public GameObject store;
    public GameObject prescription;
    public GameObject soap;
    /// <summary>
    /// Index of the zone on screen. SetZone sets up zones 0 to 5, and ChangeZone moves it one step
    /// per arrow press.
    /// </summary>
    public int currentZone;
    private DespensaManaager despensa;
    private BotiquinManager botiquin;
    private GobiernoMannager gobierno;
    private CameraManager cameras;
    public RelaxManager relaxManager;
    /// <summary>
    /// Points from the last finished speech, held between SpeechDone and PaySpeechPoints.
    /// </summary>
    float currentSpeechPoints;

    public delegate void ArrowAction(bool right);
    /// <summary>
    /// Listeners get the arrow direction, but only after a zone change actually went through.
    /// </summary>
    public static ArrowAction onArrowClicked;

    public static bool paused = true;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // If another instance already exists, its whole GameObject is destroyed and this one
            // takes over, so a manager arriving with a reloaded scene replaces the older one.
            Destroy(instance.gameObject);
        }

        instance = this;
        DontDestroyOnLoad(this);
        // The zone helpers are looked up on this same GameObject, so they must sit beside
        // GameManager.
        botiquin = GetComponent<BotiquinManager>();
        despensa = GetComponent<DespensaManaager>();
        gobierno = GetComponent<GobiernoMannager>();
        cameras = GetComponent<CameraManager>();
        relaxManager = GetComponent<RelaxManager>();
        // A pet saved while sleeping resumes in the bedroom. Zone 4 is set before SetZone, so
        // SetZone lines the camera up with it and labels the bed button 'Despertar'.
        if (PlayerData.instance.isSleeping)
        {
            currentZone = 4;
            cameras.SwitchTo(Cameras.Sleep);
            peje.posi.MoveTo(Positions.Sleep);
            generalUI.SetGeneralButton("Despertar", null, BedSelected);
        }
        SetZone();

        tutorial.SetActive(PlayerData.instance.firstSession);
    }

    /// <summary>
    /// A healthy pet (isSick 0) gets a full 10-second consultation that diagnoses it. A sick pet
    /// goes straight to its prescription, or counts as medicated once the prescription list is
    /// empty.
    /// </summary>
    public void Consulta()
    {
        if (PlayerData.instance.isSick == 0)
        {
            // The coroutine is started by name, so this string must match the method name exactly.
            // Its wait matches the 10-second bar shown below.
            StartCoroutine("WaitConsilta");
            generalUI.SetZoneSelectorVisibility(false);
            waitingBar.ShowWaiting(10, "En consulta...");
            peje.TakingConsulta();          
        }
        else
        {
            // A null list counts as empty, so a sick pet with nothing left to take is treated as
            // medicated.
            if(PlayerData.instance.recetaItems == null || PlayerData.instance.recetaItems.Count == 0)
            {
                Medicated();
            }
            else
                prescription.SetActive(true);
        }
    }

    IEnumerator WaitConsilta()
    {
        // The diagnosis is made only after the wait. CheckHealthStatus may fill recetaItems and
        // set isSick before the prescription panel opens.
        yield return new WaitForSeconds(10);
        HealthControl.instance.CheckHealthStatus();
        prescription.SetActive(true);
        peje.EndConsulta();
        generalUI.SetZoneSelectorVisibility(true);
        if (tutorial.activeInHierarchy) tutorial.SendMessage("EndConsulta");
    }

    /// <summary>
    /// The UI, selector and camera updates before the switch run for any zone value. The switch
    /// then sets the action button, pet position and ambience for zones 0 to 5, so any other value
    /// gets only the shared part.
    /// </summary>
    void SetZone()
    {

        // The previous zone's button is cleared first. Zone 1 sets no general button here, so it
        // is left without one.
        generalUI.DisableGeneralButton();
        generalUI.SetZone(currentZone);
        zoneSelector.SetZone(currentZone);
        cameraBehavior.LerpToSection(currentZone);
        switch (currentZone)
        {
            case 0:
                botiquin.SetSelector();
                generalUI.SetGeneralButton("Consulta", null, ConsultorioSelected);
                cityAmbience.SetZone(0);
                break;
            case 1:
                despensa.SetSelector();
                peje.posi.MoveTo(Positions.Default, 0.3f);
                cityAmbience.SetZone(1);
                break;
            case 2:
                generalUI.SetGeneralButton("Discurso", null, DiscursoSelected);
                peje.posi.MoveTo(Positions.Balcony, 0.3f);
                cityAmbience.SetZone(2);
                break;
            case 3:
                peje.posi.MoveTo(Positions.Default, 0.3f);
                generalUI.SetGeneralButton("Jugar", null, OpenMinigames);
                cityAmbience.SetZone(3);
                break;
            case 4:
                // The label follows the sleep flag, but both labels lead to BedSelected, which
                // itself decides between sleeping and waking.
                if(!PlayerData.instance.isSleeping)
                    generalUI.SetGeneralButton("Dormir", null, BedSelected);
                else
                    generalUI.SetGeneralButton("Despertar", null, BedSelected);
                cityAmbience.SetZone(4);
                break;
            case 5:
                cityAmbience.SetZone(5);
                generalUI.SetGeneralButton("Bañar", null, ShowerSelected);
                break;
        }
    }

    public void ChangeZone(bool right)
    {
        // While the pet sleeps, an arrow press becomes a wake-up prompt instead of a move.
        if (PlayerData.instance.isSleeping)
        {
            BedSelected();
            return;
        }
        // Presses are ignored while the camera is still moving, so rapid taps cannot step zones
        // during a transition.
        if (cameraBehavior.move)
            return;
        if (right)
        {
            currentZone++;
        }
        else
        {
            currentZone--;
        }
        SetZone();
        if (onArrowClicked != null)
        {
            onArrowClicked(right);
        }
    }

    public void OpenStore()
    {
        store.SetActive(true);
    }

    public void ItemSelectorArrowClicked(bool right)
    {
        // Only zones 0 and 1 (botiquin and despensa) have item selectors. In every other zone,
        // arrow and use calls do nothing.
        switch (currentZone)
        {
            case 1:
                despensa.Arrow(right);
                break;
            case 0:
                botiquin.Arrow(right);
                break;
        }
    }

    public void ConsumableItemUsed()
    {
        switch (currentZone)
        {
            case 1:
                despensa.UseFood();
                break;
            case 0:
                botiquin.UseMedicine();
                break;
        }
    }

    public void Consume(TiendaItem item)
    {
        // Hambre items feed the pet by their benefit value and show it. Salud items call
        // StatusManager.Medicated without using the benefit. Any other benefit type does nothing
        // here.
        switch (item.benefitType)
        {
            case StatusTypes.Hambre:
                StatusManager.instance.Feed(item.benefit);
                generalUI.ShowStatusProgressNotif("Hambre +" + item.benefit, StatusTypes.Hambre);
                break;
            case StatusTypes.Salud:
                StatusManager.instance.Medicated();
                break;
        }    
    }

    /// <summary>
    /// Gives treatment feedback only: the music dips for 2, a voice line plays and a
    /// completed-treatment notification is sent. It changes no status value itself.
    /// </summary>
    public void Medicated()
    {
        cityAmbience.SilenceMusic(2);
        AudioManager.instance.PlayVoiceSound(voiceSound.Medicated);
        generalUI.notifications.SendTratamientoCompleto();
    }

    /// <summary>
    /// Strips the pet into the shower view, shows the soap and swaps the button to 'Enjuagar'.
    /// Rinsing then goes through TakeBath, which requires the soaping step first.
    /// </summary>
    public void PrepairBath()
    {
        if (tutorial.activeInHierarchy) tutorial.SendMessage("EnterRegadera");
        PejeFrasesManager.instance.PlayFrase(PejeFrase.EstaBien);
        generalUI.DisableGeneralButton();
        generalUI.SetZoneSelectorVisibility(false);
        peje.PrepairBath();
        generalUI.SetMiddleIcons(false, true, false, false);
        soap.SetActive(true);
        generalUI.SetJabon();
        generalUI.SetGeneralButton("Enjuagar", null, TakeBath);
        cameras.SwitchTo(Cameras.Shower);
    }

    public void ShowerSelected()
    {
        generalUI.SetZoneSelectorVisibility(false);
        generalUI.ShowConfirmation("¿Quieres darle un baño a tu Pejegochi?", "No", "Si", PrepairBath);
    }

    public void ConsultorioSelected()
    {
        // A healthy pet's consultation costs 50 coins, charged in ConfirmarConsulta. A sick pet
        // goes straight to Consulta with no charge to collect its prescription.
        if (PlayerData.instance.isSick == 0)
        {
            generalUI.SetZoneSelectorVisibility(false);
            generalUI.ShowConfirmation("¿Quieres meter a consulta a tu Pejegochi?", "No", "Si ($50)", ConfirmarConsulta);
        }
        else
        {
            Consulta();
        }
    }

    public void DiscursoSelected()
    {
        generalUI.SetZoneSelectorVisibility(false);
        generalUI.ShowConfirmation("¿Quieres que tu Pejegochi dé un discurso?", "No", "Si", GiveSpeech);
    }

    /// <summary>
    /// Reverses PrepairBath: the soap is hidden, the pet is dressed, the main camera returns and
    /// the bath button is restored. The +1000 in the notice is display text only; no status changes
    /// here.
    /// </summary>
    public void ExitBath()
    {
        generalUI.SetMiddleIcons(false,false, false);
        soap.SetActive(false);
        generalUI.SetZoneSelectorVisibility(true);
        peje.ExitBath();
        generalUI.DisableGeneralButton();
        cameras.SwitchTo(Cameras.Main);
        generalUI.SetGeneralButton("Bañar", null, ShowerSelected);
        generalUI.ShowStatusProgressNotif("Higiene +" + 1000, StatusTypes.Higiene );
    }

    public void TakeBath()
    {
        // Rinsing is refused until BathManager reports the pet is soaped.
        if (BathManager.instance.enjabonado)
        {
            AudioManager.instance.PlaySfxSound(sfxSound.Baniarse);
            // Float Range gives a value from 0 to 10. About 20% of baths play only the bath sound;
            // the other 80% also dip the music for 10 and play a second effect.
            float rand = Random.Range(0f, 10f);
            if (rand < 2)
            {
                //eschuchas musica
            } 
            else { 
                //Se calla mucho

                cityAmbience.SilenceMusic(10);
                AudioManager.instance.PlaySfxSound(sfxSound.Sexy);
            }
            // The waiting bar length is the selected shower's benefit from GameData.
            waitingBar.ShowWaiting(GameData.instance.regaderas[PlayerData.instance.selectedRegadera].benefit);
            generalUI.DisableGeneralButton();
            peje.Shower();
            BathManager.instance.TakeBath();
        }
            
        else
        {
            generalUI.DisplayAdvice("Antes de enjuagar debes enjabonarlo primero", "Ok");
        }
    }




    public void ConfirmarConsulta()
    {
        // The consultation starts only if the 50 coins are taken. Otherwise the selector comes
        // back and the tutorial, if shown, gets its no-money step.
        if (coinMan.TryToBuy(50))
        {
            Consulta();
           if(tutorial.activeInHierarchy) tutorial.SendMessage("EnterConsulta");
        }
        else
        {
            generalUI.SetZoneSelectorVisibility(true);
            if (tutorial.activeInHierarchy) tutorial.SendMessage("EnterConsultaNoMoney");
        }
    }


/// <summary>
/// Shows the speech result and stores the points. They reach the status only when PaySpeechPoints
/// runs, so that call must come after this one; otherwise it pays the stored value, which is 0
/// before any speech.
/// </summary>
public void SpeechDone(float earnedPoints)
{
    generalUI.SetZoneSelectorVisibility(true);
    peje.EndSpeech();
    cityAmbience.SilenceMusic(8);
    generalUI.ShowSpeechResult(earnedPoints);
    this.currentSpeechPoints = earnedPoints;
}

public void PaySpeechPoints()
{
    StatusManager.instance.SpeechDone(currentSpeechPoints);
    // Marks today's speech as given. Journal clears this flag when a new day opens.
    PlayerData.instance.speechDone = true;
    generalUI.ShowStatusProgressNotif("Gobierno +" + currentSpeechPoints.ToString("F2"), StatusTypes.Gobierno);
    if(tutorial.activeInHierarchy) tutorial.SendMessage("TerminoDiscurso");
}

public void ShowDailyPayment()
{
    PejeFrasesManager.instance.PlayFrase(PejeFrase.Bienvenido);
    generalUI.ShowPayment();
}

public void ShowFirstPayment()
{
    PejeFrasesManager.instance.PlayFrase(PejeFrase.Bienvenido);
    generalUI.ShowFirstPayment();
}

public void RecieveDailyPayment()
{
    // Pays the current salary, which LevelUpManager raises by 30 each level.
    coinMan.AddCoins(PlayerData.instance.currentSueldo);
}

public void Eat(TiendaItem item) 
{
    peje.Eat();
    Consume(item);
}

public void Sleep()
{
    // The pet agrees to sleep only when energia is below 900. Otherwise it plays its No reaction
    // and the selector returns.
    if (PlayerData.instance.energia < 900)
    {
        PejeFrasesManager.instance.PlayFrase(PejeFrase.EstaBien);
        cameras.SwitchTo(Cameras.Sleep);
        generalUI.SetZoneSelectorVisibility(false);
        generalUI.SetGeneralButton("Despertar", null, BedSelected);
        PlayerData.instance.isSleeping = true;
        peje.Sleep();
    }
    else
    {
        peje.No();
        generalUI.SetZoneSelectorVisibility(true);
    }
}

public void WakeUp()
{
    // The camera and the zone selector both ease back over 2 seconds.
    cameras.SwitchTo(Cameras.Main, 2f);
    generalUI.SetZoneSelectorVisibility(true, 2f);
    generalUI.DisableGeneralButton();
    StatusManager.instance.ToggleSleep(false);
    peje.Wakeup();
    generalUI.SetGeneralButton("Dormir", null, BedSelected);
}

public void BedSelected()
{
    // Both bed button labels and arrow presses made while sleeping land here. The sleep flag
    // chooses between the wake and sleep confirmations.
    if (PlayerData.instance.isSleeping)
    {
        generalUI.ShowConfirmation("¿Quieres despertar a tu Pejegochi?", "No", "Si", WakeUp);
    }
    else
    {
        generalUI.SetZoneSelectorVisibility(false);
        generalUI.ShowConfirmation("¿Quieres dormir a tu Pejegochi?", "No", "Si", Sleep);
    }
}

public void GiveSpeech()
{
    // PlayerData.CanGiveSpeech gates the speech. When it refuses, the selector returns and a
    // notification is sent.
    if (PlayerData.instance.CanGiveSpeech())
    {
        if(tutorial.activeInHierarchy) tutorial.SendMessage("EmpezoDiscurso");
        generalUI.SetZoneSelectorVisibility(false);
        // Integer Range(0, 10) gives 0 to 9. Values 6 to 9 (40%) pick the first caption, and 0 to
        // 5 (60%) pick the second.
        if (Random.Range(0, 10) > 5)
        {
            waitingBar.ShowWaiting(10, "Pejegochi echando Verbo...");
        }
        else
        {
            waitingBar.ShowWaiting(10, "Pejegochi echando Rostro...");
        }
        peje.Speech();
        gobierno.GiveSpeech();
    }
    else
    {
        generalUI.SetZoneSelectorVisibility(true);
        generalUI.notifications.SendSpeechNotNowNotification();

    }   
}

public void HitPeje(bool isHead)
{
    peje.Hit(isHead);
}

        public  void OpenMinigames()
        {
            generalUI.OpenMinigames();
        }
}
