/*
 * Keeps the player's state for a Unity game (six status values, level, coins, inventories,
 * minigame scores and a clothing catalog) in one `MonoBehaviour` exposed through a static
 * `instance`, and persists it to two `BinaryFormatter` files under
 * `Application.persistentDataPath`. `Save` writes the main state and then calls
 * `SaveMueblesAndClothes` for the clothing file; `Load` reads the clothing file first, then the
 * main file, or builds fresh defaults when a file is absent. After a main-file load, the real time
 * since the last session is turned into status decay through `GetTotalHoursPassed` and
 * `LoadPassedTimeStatus`, and `LimitToZero` clamps the values. Saving happens on pause and quit,
 * and loading on resume. `AddToStatus`, `GetCloth`, `ObtainCloth` and `CheckMinigameScore` are the
 * entry points for in-game changes.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene-level component whose public fields are both the live game state and, through
/// `Save`/`Load`, the persisted state. Fields not copied in `Save` (dividers, `paymentDone`,
/// `oneDayPassed`, `firstSession`) do not survive between runs through these files.
/// </summary>
public class PlayerData : MonoBehaviour 
{
	//Atributos
	public ClothColors clothColors;

	/// <summary>
	/// Receives `SetNotifications` before each pause-time save and `ClearNotifs` after resume and
	/// shortly after start.
	/// </summary>
	public NotificationPredictions notifications;

	/// <summary>
	/// Assigned in `Start`, so it stays null until this component's `Start` has run.
	/// </summary>
	public static PlayerData instance;
	/// <summary>
	/// Set only from the main save file in `Load`. `Save` stamps the file with `DateTime.Now`
	/// instead of writing this field, so the value read back is the time of the last save.
	/// </summary>
	public DateTime lastSession;
	public DateTime lastDaySession;
	/// <summary>
	/// Reference time for `CanGiveSpeech`. This class saves and loads it but never assigns it, so
	/// other code must set it when a speech is given.
	/// </summary>
	public DateTime lastDiscursoSession;
	public float salud;
	public float higiene;
	public float estres;
	public float energia;
	public float gobierno;
	public float hambre;
	/// <summary>
	/// Each divider is the number of hours that costs one point of its status in
	/// `LoadPassedTimeStatus` (points = hours / divider). None is saved or loaded here, so their
	/// values must come from elsewhere, such as the Inspector.
	/// </summary>
	public float saludDivider;
	public float higieneDivider;
	public float estresDivider;
	public float energiaDivider;
	/// <summary>
	/// Used instead of `energiaDivider` when `isSleeping` is true, and it adds energy instead of
	/// removing it.
	/// </summary>
	public float sleepingDivider;
	public float gobiernoDivider;
	public float hambreDivider;
	public int currentTop;
	public int currentBottom;
	public int currentShoes;
	public int currentHat;
	public int currentCollar;
	public int currentGlasses;
	public int currentLvl;
	public float totalXp;
	public int totalCoins;
	public List<TiendaItem> despensaItems;
	public List<TiendaItem> botiquinItems;
	public List<TiendaItem> recetaItems;
	/// <summary>
	/// Indexed by minigame number. `Load` pads it to fifteen entries, with -1 scores for indices 3
	/// to 14, and `CheckMinigameScore` grows it on demand.
	/// </summary>
	public List<MinigameRecord> minigameRecords;
	public string currentDiagnostic;
	public int isSick;
	public int selectedRegadera;
	public bool isSleeping;
	public int currentSueldo;
	/// <summary>
	/// True for the run in which `GetTotalHoursPassed` found a day or more since `lastDaySession`;
	/// it is not persisted.
	/// </summary>
	public bool oneDayPassed;
	public bool firstSession;
	public bool speechDone;
	public bool applicationHasQuit;
	public int loadedMinigame;
	public bool paymentDone;

	/// <summary>
	/// Written by `CanGiveSpeech` as a side effect, holding the time elapsed since
	/// `lastDiscursoSession` at the last check.
	/// </summary>
	public TimeSpan differenceDiscursoDay;


	public bool hasAlreadyPlayedMinigameForTutorial;

	//Eventos
	public delegate void StatusUpdate(int xp);
	/// <summary>
	/// Raised by `AddToStatus` with the added amount, but only when scene 1 is current. The name
	/// differs from `onAddedToStatus` below only by the case of one letter.
	/// </summary>
	public static StatusUpdate onAddedTostatus;

	public delegate void StatusFill(StatusTypes type, int xp, bool isFull);
	/// <summary>
	/// Raised by `AddToStatus` in every scene, with the status type, the amount, and whether the
	/// value had reached 1000 before clamping.
	/// </summary>
	public static StatusFill onAddedToStatus;

	//Atributos del traje
	public int currentTopStyle;
	/// <summary>
	/// The style and colour fields are the (style, color) indices passed to
	/// `GetCloth`/`ObtainCloth`. Hat, collar and glasses have only a style, and their default is
	/// -1, which matches no list index.
	/// </summary>
	public int currentTopColor;
	public int currentBottomStyle;
	public int currentBottomColor;
	public int currentShoesStyle;
	public int currentShoesColor;
	public int currentHatStyle;
	public int currentCollarStyle;
	public int currentGlassesStyle;

	//Objetos de ropa
	public List<Cloth> clothTopPlayeras;
	public List<Cloth> clothTopCamisas;
	public List<Cloth> clothTopZombie;
	public List<Cloth> clothTopCamison;
	public List<Cloth> clothTopChaleco;
	public List<Cloth> clothTopSaco;
	public List<Cloth> clothTopChiken;

	public List<Cloth> clothBottomPantalon;
	public List<Cloth> clothBottomZombie;
	public List<Cloth> clothBottomBermudas;
	public List<Cloth> clothBottomShort;

	public List<Cloth> clothShoesZapatos;
	public List<Cloth> clothShoesTenis;
	public List<Cloth> clothShoesBotas;
	public List<Cloth> clothShoesChanclas;
	public List<Cloth> clothShoesChicken;

	public List<Cloth> clothHats;
	public List<Cloth> clothCollar;
	public List<Cloth> clothGlasses;

	// Use this for initialization
	void Start () 
	{
		// Publishing the singleton here means scripts that read `PlayerData.instance` earlier in
		// the same frame's `Awake`/`Start` order see null.
		instance = this;
		// Started by name, so the string must match the coroutine method exactly.
		StartCoroutine("LateStart");
		paymentDone = false;
	}

	/// <summary>
	/// Waits half a second after start before clearing pending notifications. It does not call
	/// `Load` itself.
	/// </summary>
	IEnumerator LateStart()
	{
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("Maybe should call Load here");
		notifications.ClearNotifs ();
	}

	/// <summary>
	/// Persists on quit, so a session that is closed without a pause is still written out.
	/// </summary>
	void OnApplicationQuit()
	{
		Save ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only while sleeping does energy refill in real time. Waking is triggered once, because
		// `isSleeping` is cleared in the same step.
		if (isSleeping)
		{
			// 30 points per second: starting from 450, energy reaches 1000 after (1000 − 450) / 30
			// ≈ 18.3 seconds. It is not clamped here, so a single frame can carry it slightly past
			// 1000.
			energia += Time.deltaTime * 30;

			if (energia >= 1000)
			{
				GameManager.instance.WakeUp ();
				isSleeping = false;
			}
		}
	}

	/// <summary>
	/// Pausing is the main save point. Resuming reloads from disk, so any state changed after the
	/// pause-time save but before resume is replaced by the file contents.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		// Notifications are scheduled before `Save`, while the status values are still the live
		// ones.
		if (pauseStatus) 
		{
			notifications.SetNotifications ();
			Save ();
		}
		else 
		{
			// The resume path runs the full `Load`. With a save present, that ends in
			// `LoadPassedTimeStatus`, which applies decay for the time spent paused and either
			// refreshes the bars or loads the "Game" scene.
			Debug.Log ("Calling  Load here");
			Load ();
			notifications.ClearNotifs ();
		}
	}

	/// <summary>
	/// Copies the main state into a `SaveData` object and serializes it to `gamesave.save`, then
	/// writes the clothing file. Lists are assigned by reference, so the object holds the same
	/// lists the component is using.
	/// </summary>
	public void Save()
	{
		SaveData newData = new SaveData ();
		// The save time is taken fresh from the clock, and it becomes `lastSession` on the next
		// `Load` and the start point for offline decay.
		newData.lastSession = System.DateTime.Now;
		newData.salud = salud;
		newData.lastDaySession = lastDaySession;
		newData.lastDiscursoSession = lastDiscursoSession;
		newData.higiene = higiene;
		newData.estres = estres;
		newData.energia = energia;
		newData.gobierno = gobierno;
		newData.hambre = hambre;
		newData.currentLvl = currentLvl;
		newData.totalXp = totalXp;
		newData.totalCoins = totalCoins;
		newData.despensaItems = despensaItems;
		newData.botiquinItems = botiquinItems;
		newData.recetaItems = recetaItems;
		newData.currentTop = currentTop;
		newData.currentBottom = currentBottom;
		newData.currentShoes = currentShoes;
		newData.currentHat = currentHat;
		newData.currentCollar = currentCollar;
		newData.currentGlasses = currentGlasses;
		newData.currentDiagnostic = currentDiagnostic;
		newData.isSick = isSick;
		newData.selectedRegadera = selectedRegadera;
		newData.isSleeping = isSleeping;
		newData.currentSueldo = currentSueldo;
		newData.speechDone = speechDone;

		newData.minigameRecords = minigameRecords;
		newData.applicationHasQuit = applicationHasQuit;

		// `File.Create` replaces any existing file. If `Serialize` throws, the `Close` below is
		// skipped and the stream stays open.
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/gamesave.save");
		bf.Serialize(file, newData);
		file.Close ();

		// The clothing file is written after the main one, so a failure in the main write leaves
		// the clothing file from the previous save.
		SaveMueblesAndClothes ();
	}

	/// <summary>
	/// Serializes the worn outfit indices and the full clothing catalogs, including each item's
	/// `obtained` state, to `clothMueblesData.save`. It is separate from `gamesave.save` and is
	/// also written at the end of every `Save`.
	/// </summary>
	public void SaveMueblesAndClothes()
	{
		SaveDataClothesMuebles newData = new SaveDataClothesMuebles ();

		//Atributos del traje
		newData.currentTopStyle = currentTopStyle;
		newData.currentTopColor = currentTopColor;
		newData.currentBottomStyle = currentBottomStyle;
		newData.currentBottomColor = currentBottomColor;
		newData.currentShoesStyle = currentShoesStyle;
		newData.currentShoesColor = currentShoesColor;
		newData.currentHatStyle = currentHatStyle;
		newData.currentCollarStyle = currentCollarStyle;
		newData.currentGlassesStyle = currentGlassesStyle;
		newData.currentHatStyle = currentHatStyle;
		newData.currentCollarStyle = currentCollarStyle;
		newData.currentGlassesStyle = currentGlassesStyle;
		newData.clothTopPlayeras = clothTopPlayeras;
		newData.clothTopCamisas = clothTopCamisas;
		newData.clothTopZombie = clothTopZombie;
		newData.clothTopCamison = clothTopCamison;
		newData.clothTopChaleco = clothTopChaleco;
		newData.clothTopSaco = clothTopSaco;
		newData.clothTopChiken = clothTopChiken;
		newData.clothBottomPantalon = clothBottomPantalon;
		newData.clothBottomZombie = clothBottomZombie;
		newData.clothBottomBermudas = clothBottomBermudas;
		newData.clothBottomShort = clothBottomShort;
		newData.clothShoesZapatos = clothShoesZapatos;
		newData.clothShoesTenis = clothShoesTenis;
		newData.clothShoesBotas = clothShoesBotas;
		newData.clothShoesChanclas = clothShoesChanclas;
		newData.clothShoesChicken = clothShoesChicken;
		newData.clothHats = clothHats;
		newData.clothCollar = clothCollar;
		newData.clothGlasses = clothGlasses;

		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/clothMueblesData.save");
		bf.Serialize(file, newData);
		file.Close ();
	}

	//Load from Persistence
	public void Load()
	{
		// Order matters. The clothing data is loaded first, the main file second, and the
		// elapsed-time step runs last because it needs `lastSession`, `lastDaySession` and
		// `lastDiscursoSession` from the file.
		Debug.Log ("Loading PLAYERDATA carnal");

		// Runs whether or not the main save exists, so the clothing catalog is always filled
		// before any main-state branch.
		LoadClothesStatus ();

		// The presence of the main file decides between restoring a session and starting a new
		// one. The new-game branch is the only place where `firstSession` is set to true.
		if (File.Exists (Application.persistentDataPath + "/gamesave.save")) 
		{
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/gamesave.save", FileMode.Open);

			//Pasar data del archivo .sav a la aplicacion
			SaveData loadedData;
			// The `finally` closes the file even when deserialization or the cast fails. The
			// exception still propagates, and the fields below then keep their previous values.
			try {
				loadedData = (SaveData)bf.Deserialize (file);
			} finally {
				file.Close ();
			}

			lastSession = loadedData.lastSession;
			salud = loadedData.salud;
			higiene = loadedData.higiene;
			estres = loadedData.estres;
			energia = loadedData.energia;
			gobierno = loadedData.gobierno;
			hambre = loadedData.hambre;
			currentLvl = loadedData.currentLvl;
			totalXp = loadedData.totalXp;
			totalCoins = loadedData.totalCoins;
			despensaItems = loadedData.despensaItems;
			botiquinItems = loadedData.botiquinItems;
			recetaItems = loadedData.recetaItems;
			currentDiagnostic = loadedData.currentDiagnostic;
			isSick = loadedData.isSick;
			selectedRegadera = loadedData.selectedRegadera;
			isSleeping = loadedData.isSleeping;
			speechDone = loadedData.speechDone;
			currentTop = loadedData.currentTop;
			currentBottom = loadedData.currentBottom;
			currentShoes = loadedData.currentShoes;
			currentHat = loadedData.currentHat;
			currentCollar = loadedData.currentCollar;
			currentGlasses = loadedData.currentGlasses;

			// A loaded list replaces the current one outright, so its length is whatever the file
			// held.
			minigameRecords = loadedData.minigameRecords;

			// Upgrades saves that hold few records: twelve empty records are appended. From three
			// stored records this gives fifteen (indices 0–14), matching the new-game layout.
			if(minigameRecords.Count <= 3)
			{
				minigameRecords.Add (new MinigameRecord ());//4
				minigameRecords.Add (new MinigameRecord ());//5
				minigameRecords.Add (new MinigameRecord ());//6
				minigameRecords.Add (new MinigameRecord ());//7
				minigameRecords.Add (new MinigameRecord ());//8
				minigameRecords.Add (new MinigameRecord ());//9
				minigameRecords.Add (new MinigameRecord ());//10
				minigameRecords.Add (new MinigameRecord ());//11
				minigameRecords.Add (new MinigameRecord ());//12
				minigameRecords.Add (new MinigameRecord ());//13
				minigameRecords.Add (new MinigameRecord ());//14
				minigameRecords.Add (new MinigameRecord ());//15

				// Indices 3 to 14 get -1 as their starting score, the same as a new game, so
				// `CheckMinigameScore` treats any first score of 0 or more as a new record for
				// them.
				for (int i = 3; i < 15; i++) 
				{
					minigameRecords [i].intScore = -1;
				}
			}
			applicationHasQuit = loadedData.applicationHasQuit;

			// These must be set before the next call, because `GetTotalHoursPassed` and
			// `CanGiveSpeech` compute their differences from them.
			lastDaySession = loadedData.lastDaySession;
			lastDiscursoSession = loadedData.lastDiscursoSession;
			currentSueldo = loadedData.currentSueldo;

			// Applies offline decay for the time since the last save. The call ends in either a
			// bar refresh (scene 1) or a load of the "Game" scene.
			LoadPassedTimeStatus (GetTotalHoursPassed ());
		} 
		else 
		{
			// New-game defaults. Status values start between 450 and 700 on a 0–1000 scale.
			currentLvl = 1;
			totalXp = 0;
			salud = 500;
			higiene = 600;
			estres  = 650;
			energia  = 450;
			gobierno = 500;
			hambre = 700;
			despensaItems = new List<TiendaItem> ();
			botiquinItems = new List<TiendaItem> ();
			recetaItems = new List<TiendaItem> ();
			currentDiagnostic = string.Empty;
			isSick = 0;
			selectedRegadera = 0;
			isSleeping = false;
			firstSession = true;
			speechDone = false;
			currentTop = 0;
			currentBottom = 0;
			currentShoes = 0;
			// Accessory slots start at -1, apart from the index 0 used for top, bottom and shoes.
			currentHat = -1;
			currentCollar = -1;
			currentGlasses = -1;
			// Fifteen fresh records. Indices 0 to 2 keep the default score of `MinigameRecord`,
			// and 3 to 14 are set to -1 below.
			minigameRecords = new List<MinigameRecord> ();
			minigameRecords.Add (new MinigameRecord ());//0
			minigameRecords.Add (new MinigameRecord ());//1
			minigameRecords.Add (new MinigameRecord ());//2
			minigameRecords.Add (new MinigameRecord ());//3
			minigameRecords.Add (new MinigameRecord ());//4
			minigameRecords.Add (new MinigameRecord ());//5
			minigameRecords.Add (new MinigameRecord ());//6
			minigameRecords.Add (new MinigameRecord ());//7
			minigameRecords.Add (new MinigameRecord ());//8
			minigameRecords.Add (new MinigameRecord ());//9
			minigameRecords.Add (new MinigameRecord ());//10
			minigameRecords.Add (new MinigameRecord ());//11
			minigameRecords.Add (new MinigameRecord ());//12
			minigameRecords.Add (new MinigameRecord ());//13
			minigameRecords.Add (new MinigameRecord ());//14

			for (int i = 3; i < 15; i++) 
			{
				minigameRecords [i].intScore = -1;
			}
			applicationHasQuit = false;
			// The new game starts with 250 in `currentSueldo` and no coins.
			currentSueldo = 250;
			totalCoins = 0;
		
			// A new game loads the "Game" scene directly and applies no elapsed-time decay, since
			// there is no previous session.
			SceneControl.instance.Load ("Game");

		}


	}

	/// <summary>
	/// Either restores the outfit indices and clothing catalogs from `clothMueblesData.save`, or
	/// builds the default catalogs. Once a clothing file exists, its lists are used as saved, so
	/// later changes to the defaults below do not reach existing players.
	/// </summary>
	void LoadClothesStatus()
	{
		Debug.Log ("Loading Clothes carnalito");
		// The same read pattern as the main file: the `finally` closes the stream, and a failed
		// read propagates out of `Load` before the main file is read.
		if (File.Exists (Application.persistentDataPath + "/clothMueblesData.save")) 
		{
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/clothMueblesData.save", FileMode.Open);

			//Pasar data del archivo .sav a la aplicacion
			SaveDataClothesMuebles loadedData;
			try {
				loadedData = (SaveDataClothesMuebles)bf.Deserialize (file);
			} finally {
				file.Close ();
			}

			//Load Clothes Status
			currentTopStyle = loadedData.currentTopStyle;
			currentTopColor = loadedData.currentTopColor;
			currentBottomStyle = loadedData.currentBottomStyle;
			currentBottomColor = loadedData.currentBottomColor;
			currentShoesStyle = loadedData.currentShoesStyle;
			currentShoesColor = loadedData.currentShoesColor;
			currentHatStyle = loadedData.currentHatStyle;
			currentCollarStyle = loadedData.currentCollarStyle;
			currentGlassesStyle = loadedData.currentGlassesStyle;
			currentHatStyle = loadedData.currentHatStyle;
			currentCollarStyle = loadedData.currentCollarStyle;
			currentGlassesStyle = loadedData.currentGlassesStyle;
			clothTopPlayeras = loadedData.clothTopPlayeras;
			clothTopCamisas = loadedData.clothTopCamisas;
			clothTopZombie = loadedData.clothTopZombie;
			clothTopCamison = loadedData.clothTopCamison;
			clothTopChaleco = loadedData.clothTopChaleco;
			clothTopSaco = loadedData.clothTopSaco;
			clothTopChiken = loadedData.clothTopChiken;
			clothBottomPantalon = loadedData.clothBottomPantalon;
			clothBottomZombie = loadedData.clothBottomZombie;
			clothBottomBermudas = loadedData.clothBottomBermudas;
			clothBottomShort = loadedData.clothBottomShort;
			clothShoesZapatos = loadedData.clothShoesZapatos;
			clothShoesTenis = loadedData.clothShoesTenis;
			clothShoesBotas = loadedData.clothShoesBotas;
			clothShoesChanclas = loadedData.clothShoesChanclas;
			clothShoesChicken = loadedData.clothShoesChicken;
			clothHats = loadedData.clothHats;
			clothCollar = loadedData.clothCollar;
			clothGlasses = loadedData.clothGlasses;
		} 
		else 
		{
			// The default outfit is index 0 for top, bottom and shoes, and -1 for the three
			// accessories.
			currentTopStyle = 0;
			currentTopColor = 0;
			currentBottomStyle = 0;
			currentBottomColor = 0;
			currentShoesStyle = 0;
			currentShoesColor = 0;
			// -1 matches no list index, so these defaults must not be passed to
			// `GetCloth`/`ObtainCloth` as indices.
			currentHatStyle = -1;
			currentCollarStyle = -1;
			currentGlassesStyle = -1;
			
			// Top style 0 holds 30 entries: 11 plain colours at indices 0–10, followed by 19
			// designs at 11–29.
			clothTopPlayeras = new List<Cloth>();
			// Only the first entry of this list, of `clothBottomPantalon` and of
			// `clothShoesZapatos` passes true as the sixth constructor argument; every other entry
			// passes false. Its position at index 0 matches the index-0 outfit defaults.
			clothTopPlayeras.Add(new Cloth("Blanca", "topplayerablanca", 20, 0, 0, true, Color.white, false));
			clothTopPlayeras.Add(new Cloth("Amarilla", "topplayeraamarilla", 20, 0, 0, false, clothColors.amarillo, false));
			clothTopPlayeras.Add(new Cloth("Azul", "topplayeraazul", 20, 0, 0, false, clothColors.verdeAzul, false));
			clothTopPlayeras.Add(new Cloth("Verde", "topplayeraverde", 20, 0, 0, false, clothColors.verdeFuerte, false));
			clothTopPlayeras.Add(new Cloth("Morada", "topplayeramorada", 20, 0, 0, false, clothColors.morado, false));
			clothTopPlayeras.Add(new Cloth("Naranja", "topplayeranaranja", 20, 0, 0, false, clothColors.naranja, false));
			clothTopPlayeras.Add(new Cloth("Negra", "topplayeranegra", 20, 0, 0, false, Color.black, false));
			clothTopPlayeras.Add(new Cloth("Gris", "topplayeragris", 20, 0, 0, false, clothColors.grisClaro, false));
			clothTopPlayeras.Add(new Cloth("Cafe", "topplayeragris", 40, 0, 0, false, clothColors.grisFuerte, false));
			clothTopPlayeras.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothTopPlayeras.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaClaro, false));
			//diseños
			clothTopPlayeras.Add(new Cloth("Diseño1", "playeraDisenio1", 25, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño2", "playeraDisenio2", 25, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño3", "playeraDisenio3", 25, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño4", "playeraDisenio4", 30, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño5", "playeraDisenio5", 30, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño6", "playeraDisenio6", 30, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño7", "playeraDisenio7", 40, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño8", "playeraDisenio8", 40, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño9", "playeraDisenio9", 40, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño10", "playeraDisenio10", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño11", "playeraDisenio11", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño12", "playeraDisenio12", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño13", "playeraDisenio13", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño14", "playeraDisenio14", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño15", "playeraDisenio15", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño16", "playeraDisenio16", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño17", "playeraDisenio17", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño18", "playeraDisenio18", 80, 0, 0, false, Color.white, true));
			clothTopPlayeras.Add(new Cloth("Diseño19", "playeraDisenio19", 80, 0, 0, false, Color.white, true));

			// The plain-colour lists follow one order of names, from Blanca (index 0) to Rosa
			// (index 10). A colour index from one style therefore names the same colour in the
			// other plain-colour lists of that category.
			clothTopCamisas = new List<Cloth> ();
			clothTopCamisas.Add(new Cloth("Blanca", "topcamisablanca", 25, 0, 1, false, Color.white, false));
			clothTopCamisas.Add(new Cloth("Amarilla", "topcamisaamarilla", 25, 0, 1, false, clothColors.amarillo, false));
			clothTopCamisas.Add(new Cloth("Azul", "topcamisaazul", 25, 0, 1, false, clothColors.verdeAzul, false));
			clothTopCamisas.Add(new Cloth("Verde", "topcamisaverde", 25, 0, 1, false, clothColors.verdeClaro, false));
			clothTopCamisas.Add(new Cloth("Morada", "topcamisamorada", 25, 0, 1, false, clothColors.morado, false));
			clothTopCamisas.Add(new Cloth("Naranja", "topcamisanaranja", 25, 0, 1, false, clothColors.naranja, false));
			clothTopCamisas.Add(new Cloth("Negra", "topcamisanegra", 25, 0, 1, false, Color.black, false));
			clothTopCamisas.Add(new Cloth("Gris", "topcamisagris", 25, 0, 1, false, clothColors.grisFuerte, false));
			clothTopCamisas.Add(new Cloth("Cafe", "topplayeragris", 40, 0, 0, false, clothColors.cafeClaro, false));
			clothTopCamisas.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothTopCamisas.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaFuerte, false));

			clothTopZombie = new List<Cloth> ();
			clothTopZombie.Add(new Cloth("Blanca", "topzombieblanca", 30, 0, 1, false, Color.white, false));
			clothTopZombie.Add(new Cloth("Amarilla", "topcamisaamarilla", 30, 0, 1, false, clothColors.amarillo, false));
			clothTopZombie.Add(new Cloth("Azul", "topcamisaazul", 30, 0, 1, false, clothColors.verdeAzul, false));
			clothTopZombie.Add(new Cloth("Verde", "topcamisaverde", 30, 0, 1, false, clothColors.verdeFuerte, false));
			clothTopZombie.Add(new Cloth("Morada", "topcamisamorada", 30, 0, 1, false, clothColors.morado, false));
			clothTopZombie.Add(new Cloth("Naranja", "topcamisanaranja", 30, 0, 1, false, clothColors.naranja, false));
			clothTopZombie.Add(new Cloth("Negra", "topcamisanegra", 30, 0, 1, false, Color.black, false));
			clothTopZombie.Add(new Cloth("Gris", "topcamisagris", 30, 0, 1, false, clothColors.grisClaro, false));
			clothTopZombie.Add(new Cloth("Cafe", "topplayeragris", 40, 0, 0, false, clothColors.cafeObscuro, false));
			clothTopZombie.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothTopZombie.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaFuerte, false));

			clothTopCamison = new List<Cloth> ();
			clothTopCamison.Add(new Cloth("Blanca", "topcamisablanca", 25, 0, 1, false, Color.white, false));
			clothTopCamison.Add(new Cloth("Amarilla", "topcamisaamarilla", 25, 0, 1, false, clothColors.amarillo, false));
			clothTopCamison.Add(new Cloth("Azul", "topcamisaazul", 25, 0, 1, false, clothColors.verdeAzul, false));
			clothTopCamison.Add(new Cloth("Verde", "topcamisaverde", 25, 0, 1, false, clothColors.verdeClaro, false));
			clothTopCamison.Add(new Cloth("Morada", "topcamisamorada", 25, 0, 1, false, clothColors.morado, false));
			clothTopCamison.Add(new Cloth("Naranja", "topcamisanaranja", 25, 0, 1, false, clothColors.naranja, false));
			clothTopCamison.Add(new Cloth("Negra", "topcamisanegra", 25, 0, 1, false, Color.black, false));
			clothTopCamison.Add(new Cloth("Gris", "topcamisagris", 25, 0, 1, false, clothColors.grisClaro, false));
			clothTopCamison.Add(new Cloth("Cafe", "topplayeragris", 40, 0, 0, false, clothColors.cafeObscuro, false));
			clothTopCamison.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothTopCamison.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaClaro, false));
			//diseños
			clothTopCamison.Add(new Cloth("Diseño1", "camisonDisenio1", 30, 0, 1, false, Color.white, true));
			clothTopCamison.Add(new Cloth("Diseño2", "camisonDisenio2", 30, 0, 1, false, Color.white, true));
			clothTopCamison.Add(new Cloth("Diseño3", "camisonDisenio3", 30, 0, 1, false, Color.white, true));
			clothTopCamison.Add(new Cloth("Diseño4", "camisonDisenio4", 40, 0, 1, false, Color.white, true));

			// Created empty, so any `GetCloth` or `ObtainCloth` call with top style 4 indexes past
			// the end and throws until entries are added.
			clothTopChaleco = new List<Cloth> ();

			clothTopSaco = new List<Cloth> ();
			clothTopSaco.Add(new Cloth("Blanca", "topcamisablanca", 50, 0, 1, false, Color.white, false));
			clothTopSaco.Add(new Cloth("Amarilla", "topcamisaamarilla", 50, 0, 1, false, clothColors.amarillo, false));
			clothTopSaco.Add(new Cloth("Azul", "topcamisaazul", 50, 0, 1, false, clothColors.verdeAzul, false));
			clothTopSaco.Add(new Cloth("Verde", "topcamisaverde", 50, 0, 1, false, clothColors.verdeClaro, false));
			clothTopSaco.Add(new Cloth("Morada", "topcamisamorada", 50, 0, 1, false, clothColors.morado, false));
			clothTopSaco.Add(new Cloth("Naranja", "topcamisanaranja", 50, 0, 1, false, clothColors.naranja, false));
			clothTopSaco.Add(new Cloth("Negra", "topcamisanegra", 50, 0, 1, false, Color.black, false));
			clothTopSaco.Add(new Cloth("Gris", "topcamisagris", 50, 0, 1, false, clothColors.grisClaro, false));
			clothTopSaco.Add(new Cloth("Cafe", "topplayeragris", 40, 0, 0, false, clothColors.cafeClaro, false));
			clothTopSaco.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothTopSaco.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaClaro, false));
			//diseños
			clothTopSaco.Add(new Cloth("Diseño1", "sacoDisenio1", 80, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño2", "sacoDisenio2", 80, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño3", "sacoDisenio3", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño4", "sacoDisenio4", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño5", "sacoDisenio5", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño6", "sacoDisenio6", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño7", "sacoDisenio7", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño8", "sacoDisenio8", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño9", "sacoDisenio9", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño10", "sacoDisenio10", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño11", "sacoDisenio11", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño12", "sacoDisenio12", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño13", "sacoDisenio13", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño14", "sacoDisenio14", 100, 0, 1, false, Color.white, true));
			clothTopSaco.Add(new Cloth("Diseño15", "sacoDisenio15", 100, 0, 1, false, Color.white, true));

			// Bottom style 0 holds the 11 colours followed by 8 designs, 19 entries in total.
			clothBottomPantalon = new List<Cloth> ();
			clothBottomPantalon.Add(new Cloth("Blanca", "topplayerablanca", 40, 0, 0, true, Color.white, false));
			clothBottomPantalon.Add(new Cloth("Amarilla", "topplayeraamarilla", 40, 0, 0, false, clothColors.amarillo, false));
			clothBottomPantalon.Add(new Cloth("Azul", "topplayeraazul", 40, 0, 0, false, clothColors.verdeAzul, false));
			clothBottomPantalon.Add(new Cloth("Verde", "topplayeraverde", 40, 0, 0, false, clothColors.verdeFuerte, false));
			clothBottomPantalon.Add(new Cloth("Morada", "topplayeramorada", 40, 0, 0, false, clothColors.morado, false));
			clothBottomPantalon.Add(new Cloth("Naranja", "topplayeranaranja", 40, 0, 0, false, clothColors.naranja, false));
			clothBottomPantalon.Add(new Cloth("Negra", "topplayeranegra", 40, 0, 0, false, Color.black, false));
			clothBottomPantalon.Add(new Cloth("Gris", "topplayeragris", 40, 0, 0, false, clothColors.grisClaro, false));
			clothBottomPantalon.Add(new Cloth("Cafe", "topplayeragris", 40, 0, 0, false, clothColors.beige, false));
			clothBottomPantalon.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothBottomPantalon.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaClaro, false));
			//diseños
			clothBottomPantalon.Add(new Cloth("Diseño1", "PantalonDisenio1", 80, 0, 1, false, Color.white, true));
			clothBottomPantalon.Add(new Cloth("Diseño2", "PantalonDisenio2", 80, 0, 1, false, Color.white, true));
			clothBottomPantalon.Add(new Cloth("Diseño3", "PantalonDisenio3", 80, 0, 1, false, Color.white, true));
			clothBottomPantalon.Add(new Cloth("Diseño4", "PantalonDisenio4", 80, 0, 1, false, Color.white, true));
			clothBottomPantalon.Add(new Cloth("Diseño5", "PantalonDisenio5", 80, 0, 1, false, Color.white, true));
			clothBottomPantalon.Add(new Cloth("Diseño6", "PantalonDisenio6", 80, 0, 1, false, Color.white, true));
			clothBottomPantalon.Add(new Cloth("Diseño7", "PantalonDisenio7", 80, 0, 1, false, Color.white, true));
			clothBottomPantalon.Add(new Cloth("Diseño8", "PantalonDisenio8", 80, 0, 1, false, Color.white, true));

			clothBottomZombie = new List<Cloth> ();
			clothBottomZombie.Add(new Cloth("Blanca", "topplayerablanca", 50, 0, 0, false, Color.white, false));
			clothBottomZombie.Add(new Cloth("Amarilla", "topplayeraamarilla", 50, 0, 0, false, clothColors.amarillo, false));
			clothBottomZombie.Add(new Cloth("Azul", "topplayeraazul", 50, 0, 0, false, clothColors.verdeAzul, false));
			clothBottomZombie.Add(new Cloth("Verde", "topplayeraverde", 50, 0, 0, false, clothColors.verdeFuerte, false));
			clothBottomZombie.Add(new Cloth("Morada", "topplayeramorada", 50, 0, 0, false, clothColors.morado, false));
			clothBottomZombie.Add(new Cloth("Naranja", "topplayeranaranja", 50, 0, 0, false, clothColors.naranja, false));
			clothBottomZombie.Add(new Cloth("Negra", "topplayeranegra", 50, 0, 0, false, Color.black, false));
			clothBottomZombie.Add(new Cloth("Gris", "topplayeragris", 50, 0, 0, false, clothColors.grisClaro, false));
			clothBottomZombie.Add(new Cloth("Cafe", "topplayeragris", 50, 0, 0, false, clothColors.cafeObscuro, false));
			clothBottomZombie.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothBottomZombie.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaFuerte, false));

			clothBottomBermudas = new List<Cloth> ();
			clothBottomBermudas.Add(new Cloth("Blanca", "topplayerablanca", 60, 0, 0, false, Color.white, false));
			clothBottomBermudas.Add(new Cloth("Amarilla", "topplayeraamarilla", 60, 0, 0, false, clothColors.amarillo, false));
			clothBottomBermudas.Add(new Cloth("Azul", "topplayeraazul", 60, 0, 0, false, clothColors.verdeAzul, false));
			clothBottomBermudas.Add(new Cloth("Verde", "topplayeraverde", 60, 0, 0, false, clothColors.verdeClaro, false));
			clothBottomBermudas.Add(new Cloth("Morada", "topplayeramorada", 60, 0, 0, false, clothColors.morado, false));
			clothBottomBermudas.Add(new Cloth("Naranja", "topplayeranaranja", 60, 0, 0, false, clothColors.naranja, false));
			clothBottomBermudas.Add(new Cloth("Negra", "topplayeranegra", 60, 0, 0, false, Color.black, false));
			clothBottomBermudas.Add(new Cloth("Gris", "topplayeragris", 60, 0, 0, false, clothColors.grisClaro, false));
			clothBottomBermudas.Add(new Cloth("Cafe", "topplayeragris", 60, 0, 0, false, clothColors.beige, false));
			clothBottomBermudas.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, clothColors.rojo, false));
			clothBottomBermudas.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, clothColors.rosaClaro, false));

			// Unlike the other colour lists, these entries use built-in Unity colours, and several
			// of them pass `Color.white` under a non-white name.
			clothBottomShort = new List<Cloth> ();
			clothBottomShort.Add(new Cloth("Blanca", "topplayerablanca", 50, 0, 0, false, Color.white, false));
			clothBottomShort.Add(new Cloth("Amarilla", "topplayeraamarilla", 50, 0, 0, false, Color.yellow, false));
			clothBottomShort.Add(new Cloth("Azul", "topplayeraazul", 50, 0, 0, false, Color.blue, false));
			clothBottomShort.Add(new Cloth("Verde", "topplayeraverde", 50, 0, 0, false, Color.green, false));
			clothBottomShort.Add(new Cloth("Morada", "topplayeramorada", 50, 0, 0, false, Color.white, false));
			clothBottomShort.Add(new Cloth("Naranja", "topplayeranaranja", 50, 0, 0, false, Color.white, false));
			clothBottomShort.Add(new Cloth("Negra", "topplayeranegra", 50, 0, 0, false, Color.black, false));
			clothBottomShort.Add(new Cloth("Gris", "topplayeragris", 50, 0, 0, false, Color.gray, false));
			clothBottomShort.Add(new Cloth("Cafe", "topplayeragris", 50, 0, 0, false, Color.white, false));
			clothBottomShort.Add(new Cloth("Rojo", "topplayeragris", 50, 0, 0, false, Color.red, false));
			clothBottomShort.Add(new Cloth("Rosa", "topplayeragris", 50, 0, 0, false, Color.white, false));

			// Shoes style 0 holds the standard 11 colour names.
			clothShoesZapatos = new List<Cloth> ();
			clothShoesZapatos.Add(new Cloth("Blanca", "topplayerablanca", 70, 0, 0, true, Color.white, false));
			clothShoesZapatos.Add(new Cloth("Amarilla", "topplayeraamarilla", 70, 0, 0, false, clothColors.amarillo, false));
			clothShoesZapatos.Add(new Cloth("Azul", "topplayeraazul", 70, 0, 0, false, clothColors.verdeAzul, false));
			clothShoesZapatos.Add(new Cloth("Verde", "topplayeraverde", 70, 0, 0, false, clothColors.verdeClaro, false));
			clothShoesZapatos.Add(new Cloth("Morada", "topplayeramorada", 70, 0, 0, false, clothColors.morado, false));
			clothShoesZapatos.Add(new Cloth("Naranja", "topplayeranaranja", 70, 0, 0, false, clothColors.naranja, false));
			clothShoesZapatos.Add(new Cloth("Negra", "topplayeranegra", 70, 0, 0, false, Color.black, false));
			clothShoesZapatos.Add(new Cloth("Gris", "topplayeragris", 70, 0, 0, false, clothColors.grisFuerte, false));
			clothShoesZapatos.Add(new Cloth("Cafe", "topplayeragris", 70, 0, 0, false, clothColors.cafeObscuro, false));
			clothShoesZapatos.Add(new Cloth("Rojo", "topplayeragris", 70, 0, 0, false, clothColors.beige, false));
			clothShoesZapatos.Add(new Cloth("Rosa", "topplayeragris", 70, 0, 0, false, clothColors.cafeClaro, false));

			// Shoes style 1 has designs only, 14 entries at indices 0–13, so colour indices from
			// the other shoe styles do not carry over.
			clothShoesTenis = new List<Cloth> ();
			clothShoesTenis.Add(new Cloth("Diseño1", "Tenisdisenio1", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño2", "Tenisdisenio2", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño3", "Tenisdisenio3", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño4", "Tenisdisenio4", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño5", "Tenisdisenio5", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño6", "Tenisdisenio6", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño7", "Tenisdisenio7", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño8", "Tenisdisenio8", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño9", "Tenisdisenio9", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño10", "Tenisdisenio10", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño11", "Tenisdisenio11", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño12", "Tenisdisenio12", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño13", "Tenisdisenio13", 80, 0, 0, false, Color.white, true));
			clothShoesTenis.Add(new Cloth("Diseño14", "Tenisdisenio14", 80, 0, 0, false, Color.white, true));

			clothShoesBotas = new List<Cloth> ();
			clothShoesBotas.Add(new Cloth("Blanca", "topplayerablanca", 90, 0, 0, false, Color.white, false));
			clothShoesBotas.Add(new Cloth("Amarilla", "topplayeraamarilla", 90, 0, 0, false, clothColors.amarillo, false));
			clothShoesBotas.Add(new Cloth("Azul", "topplayeraazul", 90, 0, 0, false, clothColors.verdeAzul, false));
			clothShoesBotas.Add(new Cloth("Verde", "topplayeraverde", 90, 0, 0, false, clothColors.verdeFuerte, false));
			clothShoesBotas.Add(new Cloth("Morada", "topplayeramorada", 90, 0, 0, false, clothColors.morado, false));
			clothShoesBotas.Add(new Cloth("Naranja", "topplayeranaranja", 90, 0, 0, false, clothColors.naranja, false));
			clothShoesBotas.Add(new Cloth("Negra", "topplayeranegra", 90, 0, 0, false, Color.black, false));
			clothShoesBotas.Add(new Cloth("Gris", "topplayeragris", 90, 0, 0, false, clothColors.grisFuerte, false));
			clothShoesBotas.Add(new Cloth("Cafe", "topplayeragris", 90, 0, 0, false, clothColors.cafeObscuro, false));
			clothShoesBotas.Add(new Cloth("Rojo", "topplayeragris", 90, 0, 0, false, clothColors.rojo, false));
			clothShoesBotas.Add(new Cloth("Rosa", "topplayeragris", 90, 0, 0, false, clothColors.rosaClaro, false));

			clothShoesChanclas = new List<Cloth> ();
			clothShoesChanclas.Add(new Cloth("Blanca", "topplayerablanca", 40, 0, 0, false, Color.white, false));
			clothShoesChanclas.Add(new Cloth("Amarilla", "topplayeraamarilla", 40, 0, 0, false, clothColors.amarillo, false));
			clothShoesChanclas.Add(new Cloth("Azul", "topplayeraazul", 40, 0, 0, false, Color.blue, false));
			clothShoesChanclas.Add(new Cloth("Verde", "topplayeraverde", 40, 0, 0, false, clothColors.verdeAzul, false));
			clothShoesChanclas.Add(new Cloth("Morada", "topplayeramorada", 40, 0, 0, false, clothColors.grisClaro, false));
			clothShoesChanclas.Add(new Cloth("Naranja", "topplayeranaranja", 40, 0, 0, false, clothColors.naranja, false));
			clothShoesChanclas.Add(new Cloth("Negra", "topplayeranegra", 40, 0, 0, false, Color.black, false));
			clothShoesChanclas.Add(new Cloth("Gris", "topplayeragris", 40, 0, 0, false, clothColors.rojo, false));
			clothShoesChanclas.Add(new Cloth("Cafe", "topplayeragris", 40, 0, 0, false, clothColors.beige, false));
			clothShoesChanclas.Add(new Cloth("Rojo", "topplayeragris", 40, 0, 0, false, clothColors.colorVino, false));
			clothShoesChanclas.Add(new Cloth("Rosa", "topplayeragris", 40, 0, 0, false, clothColors.morado, false));

			// Category 3 has a single list, so its index is the `color` argument alone. There are
			// 25 design entries (0–24).
			clothHats = new List<Cloth> ();
			//diseños
			clothHats.Add(new Cloth("Diseño1", "hatDisenio1", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño1", "hatDisenio2", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño2", "hatDisenio3", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño3", "hatDisenio4", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño4", "hatDisenio5", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño5", "hatDisenio6", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño6", "hatDisenio7", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño7", "hatDisenio8", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño8", "hatDisenio9", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño9", "hatDisenio10", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño10", "hatDisenio11", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño11", "hatDisenio12", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño12", "hatDisenio13", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño13", "hatDisenio14", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño14", "hatDisenio15", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño15", "hatDisenio16", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño16", "hatDisenio17", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño17", "hatDisenio18", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño18", "hatDisenio19", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño19", "hatDisenio20", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño20", "hatDisenio21", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño21", "hatDisenio22", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño22", "hatDisenio23", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño23", "hatDisenio24", 100, 0, 0, false, Color.white, true));
			clothHats.Add(new Cloth("Diseño24", "hatDisenio25", 100, 0, 0, false, Color.white, true));

			// Created empty, so category 4 lookups throw until entries are added.
			clothCollar = new List<Cloth> ();

			// Category 5 holds 20 design entries (0–19).
			clothGlasses = new List<Cloth> ();
			//diseños
			clothGlasses.Add(new Cloth("Diseño1", "GlassesDisenio1", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño2", "GlassesDisenio2", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño3", "GlassesDisenio3", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño4", "GlassesDisenio4", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño5", "GlassesDisenio5", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño6", "GlassesDisenio6", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño7", "GlassesDisenio7", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño8", "GlassesDisenio8", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño9", "GlassesDisenio9", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño10", "GlassesDisenio10", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño11", "GlassesDisenio11", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño12", "GlassesDisenio12", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño13", "GlassesDisenio13", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño14", "GlassesDisenio14", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño15", "GlassesDisenio15", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño16", "GlassesDisenio16", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño17", "GlassesDisenio17", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño18", "GlassesDisenio18", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño19", "GlassesDisenio19", 90, 0, 0, false, Color.white, true));
			clothGlasses.Add(new Cloth("Diseño20", "GlassesDisenio20", 90, 0, 0, false, Color.white, true));

		}
	}

	/// <summary>
	/// Returns the hours since `lastSession` for offline decay, and updates the daily and speech
	/// flags along the way.
	/// </summary>
	public double GetTotalHoursPassed ()
	{
		DateTime newTimeNow = DateTime.Now;
		TimeSpan differenceTime = newTimeNow - lastSession;

		TimeSpan differenceDay = newTimeNow - lastDaySession;
		// Refreshes `speechDone` from the two-hour rule in `CanGiveSpeech`, so a speech becomes
		// available again after a long enough absence.
		speechDone = !CanGiveSpeech ();

		// On a day or more since `lastDaySession`, `paymentDone` is reset and the day clock
		// restarts from now. For example, 30 hours away sets `oneDayPassed` and moves
		// `lastDaySession` to the present, so a second call right after reports false.
		if (differenceDay.TotalDays >= 1) 
		{
			paymentDone = false;
			oneDayPassed = true;
			// The clock is read again here instead of using `newTimeNow`, so the stored time can
			// differ from the one used in the comparison by the time between the two reads.
			lastDaySession = System.DateTime.Now;
		} 
		else 
		{
			oneDayPassed = false;
		}

		// Long absences are capped: once the whole-day count exceeds 15, the result becomes
		// exactly 5 hours. For example, 20 days away returns 5.0, while 15.9 days has `Days` = 15
		// and returns about 381.6.
		if (differenceTime.Days > 15) 
		{
			differenceTime = newTimeNow.AddHours (5) - newTimeNow;
		}

		// A clock set back before `lastSession` gives a negative value here, which turns every
		// decay in `LoadPassedTimeStatus` into a gain.
		return differenceTime.TotalHours;
		
	}

	/// <summary>
	/// A speech is allowed once at least two hours have passed since `lastDiscursoSession`. For
	/// example, 1 h 59 min returns false and 2 h 00 min returns true.
	/// </summary>
	public bool CanGiveSpeech()
	{
		bool canGiveSpeech = false;
		// Kept in a field so other code can read how long ago the last speech was, as of this
		// check.
		differenceDiscursoDay = DateTime.Now - lastDiscursoSession;

		if (differenceDiscursoDay.TotalHours >= 2.0) 
		{
			canGiveSpeech = true;
		} 
		else 
		{
			canGiveSpeech = false;
		}

		return canGiveSpeech;
	}

	/// <summary>
	/// Converts elapsed hours into status changes, clamps them, then either refreshes the bars
	/// (scene 1) or loads the "Game" scene. Example: 12 hours with `saludDivider` = 0.05 removes 12
	/// / 0.05 = 240 health points.
	/// </summary>
	public void LoadPassedTimeStatus (double hoursPassed)
	{
		salud -= (float)(hoursPassed/saludDivider);
		higiene -= (float)(hoursPassed/higieneDivider);
		estres -= (float)(hoursPassed/estresDivider);
		// Energy drains while awake but refills at `sleepingDivider`'s rate while asleep,
		// mirroring the real-time refill in `Update`.
		if(isSleeping == false)
		{
			energia -= (float)(hoursPassed / energiaDivider);
		}
		else 
		{
			energia += (float)(hoursPassed / sleepingDivider);

			// Reaching full energy offline ends sleep. `WakeUp` is called only when scene 1 is
			// current, because that is where `GameManager.instance` is used.
			if (energia >= 1000)
			{
				isSleeping = false;
				if (SceneControl.instance.currentScene == 1) 
				{
					GameManager.instance.WakeUp ();
				}
			}
		}
		gobierno -= (float)(hoursPassed/gobiernoDivider);
		hambre -= (float)(hoursPassed/hambreDivider);

		// Clamping runs before the UI step, so the bars or the loaded scene never see out-of-range
		// values from a long absence.
		LimitToZero ();
		if(SceneControl.instance.currentScene == 1)
		{
			StatusManager.instance.statusUiManager.UpdateBars ();
		}
		else
		{
			SceneControl.instance.Load ("Game");
		}
	}

	/// <summary>
	/// Clamps the statuses after each change. Health has a floor of 80 rather than 0, and only
	/// estres, energia and salud are capped at 1000, so higiene, gobierno and hambre can stay above
	/// 1000.
	/// </summary>
	public void LimitToZero ()
	{
		// For example, health decayed to 35 comes back as 80, so offline decay alone never takes
		// it below 80.
		if (salud < 80) {
			salud = 80;
		}
		if(higiene < 0)
		{
			higiene = 0;
		}
		if(estres < 0)
		{
			estres = 0;
		}
		if(energia <0)
		{
			energia = 0;
		}
		if(gobierno <0)
		{
			gobierno = 0;
		}
		if (hambre < 0) {
			hambre = 0;
		}

		if (estres > 1000) {
			estres = 1000;
		}
		if (energia > 1000) {
			energia = 1000;
		}
		if (salud > 1000) {
			salud = 1000;
		}

	}

	/// <summary>
	/// Stores `newScore` as the record for `minigameIndex` when it is at least the current one, and
	/// returns true only when the replaced score was non-zero. Example: an old score of -1 with a
	/// new one of 50 stores 50 and returns true; an old score of 0 with 50 stores 50 and returns
	/// false.
	/// </summary>
	public bool CheckMinigameScore (int newScore,int minigameIndex)
	{
		bool beTrue = false;

		// Pads the list with fresh records so any non-negative index is valid. A negative index
		// skips this loop and throws at the lookup below.
		while (minigameRecords.Count <= minigameIndex) {
			minigameRecords.Add (new MinigameRecord ());
		}

		// Ties count, so matching the current score rewrites it and can still return true.
		if (newScore >= minigameRecords [minigameIndex].intScore) 
		{
			if(minigameRecords[minigameIndex].intScore != 0)
			{
				beTrue = true;
			}
			minigameRecords [minigameIndex].intScore = newScore;
		}

		return beTrue;
	}

	/// <summary>
	/// Adds `amount`, which may be negative, to one status, clamps the result, then raises the two
	/// events. A `StatusTypes` value not listed below changes nothing but still raises both events
	/// with `isFull` false.
	/// </summary>
	public void AddToStatus (int amount, StatusTypes type)
	{
		bool isFull = false;
		switch (type) 
		{
		case StatusTypes.Energia:
		energia += amount;
		// "Full" is judged on the raw sum before clamping: at 980, adding 30 gives 1010, so
		// `isFull` is true, and the value is then stored as 1000.
		isFull = energia >= 1000;
			break;
		case StatusTypes.Salud:
		salud += amount;
		isFull = salud >= 1000;
			break;
		case StatusTypes.Hambre:
		hambre += amount;
		isFull = hambre >= 1000;
			break;
		case StatusTypes.Estres:
		estres += amount;
		isFull = estres >= 1000;
			break;
		case StatusTypes.Higiene:
		higiene += amount;
		isFull = higiene >= 1000;
			break;
		case StatusTypes.Gobierno:
		gobierno += amount;
		isFull = gobierno >= 1000;
			break;
		}
		// Clamping also applies to the five statuses not touched by this call.
		LimitToZero ();
		// Both the subscriber check and the scene check must pass. Outside scene 1 this event is
		// skipped even when it has listeners.
		if (onAddedTostatus != null && SceneControl.instance.currentScene == 1) 
		{
			onAddedTostatus (amount);
		}

		// Raised in every scene and reports the requested amount, not the change that remained
		// after clamping.
		if(onAddedToStatus != null)
		{
			onAddedToStatus(type, amount, isFull);
		}
	}

	//Methods
	public Cloth GetCloth (int category, int style, int color)
	{
		// Default result for a (category, style) pair that matches no case. A matching pair
		// instead returns the list entry, and an out-of-range `color` throws
		// `ArgumentOutOfRangeException` from the list indexer.
		Cloth objCloth = new Cloth();

		// Categories 0–2 pick a list by `style` and then index it by `color`. Categories 3–5 have
		// one list each and ignore `style`.
		switch(category)
		{
		case 0://top style
			switch(style)
			{
			case 0:
				objCloth = clothTopPlayeras [color];
				break;
			case 1:
				objCloth = clothTopCamisas [color];
				break;
			case 2:
				objCloth = clothTopZombie [color];
				break;
			case 3:
				objCloth = clothTopCamison [color];
				break;
			case 4:
				objCloth = clothTopChaleco [color];
				break;
			case 5:
				objCloth = clothTopSaco [color];
				break;
			case 6:
				objCloth = clothTopChiken [color];
				break;
			}
			break;
		case 1://bottom style
			switch(style)
			{
			case 0:
				objCloth = clothBottomPantalon [color];
				break;
			case 1:
				objCloth = clothBottomZombie [color];
				break;
			case 2:
				objCloth = clothBottomBermudas [color];
				break;
			case 3:
				objCloth = clothBottomShort [color];
				break;
			}
			break;
		case 2://shoes style
			switch(style)
			{
			case 0:
				objCloth = clothShoesZapatos [color];
				break;
			case 1:
				objCloth = clothShoesTenis [color];
				break;
			case 2:
				objCloth = clothShoesBotas [color];
				break;
			case 3:
				objCloth = clothShoesChanclas [color];
				break;
			case 4:
				objCloth = clothShoesChicken [color];
				break;
			}
			break;
		case 3://hats
			objCloth = clothHats [color];
			break;
		case 4://collar
			objCloth = clothCollar [color];
			break;
		case 5://glasses
			objCloth = clothGlasses [color];
			break;												
		}
		return objCloth;
	}

	/// <summary>
	/// Marks one catalog entry as obtained, using the same (category, style, color) mapping as
	/// `GetCloth`. The change is in memory only until the next `Save` or `SaveMueblesAndClothes`
	/// writes it.
	/// </summary>
	public void ObtainCloth(int category, int style, int color)
	{
		// Pairs that match no case do nothing. An out-of-range `color`, or any index into an empty
		// list such as top style 4 or category 4, throws.
		switch(category)
		{
		case 0://top style
			switch(style)
			{
			case 0:
				clothTopPlayeras [color].obtained = true;
				break;
			case 1:
				clothTopCamisas [color].obtained = true;
				break;
			case 2:
				clothTopZombie [color].obtained = true;
				break;
			case 3:
				clothTopCamison [color].obtained = true;
				break;
			case 4:
				clothTopChaleco [color].obtained = true;
				break;
			case 5:
				clothTopSaco [color].obtained = true;
				break;
			case 6:
				clothTopChiken [color].obtained = true;
				break;
			}
			break;
		case 1://bottom style
			switch(style)
			{
			case 0:
				clothBottomPantalon [color].obtained = true;
				break;
			case 1:
				clothBottomZombie [color].obtained = true;
				break;
			case 2:
				clothBottomBermudas [color].obtained = true;
				break;
			case 3:
				clothBottomShort [color].obtained = true;
				break;
			}
			break;
		case 2://shoes style
			switch(style)
			{
			case 0:
				clothShoesZapatos [color].obtained = true;
				break;
			case 1:
				clothShoesTenis [color].obtained = true;
				break;
			case 2:
				clothShoesBotas [color].obtained = true;
				break;
			case 3:
				clothShoesChanclas [color].obtained = true;
				break;
			case 4:
				clothShoesChicken [color].obtained = true;
				break;
			}
			break;
		case 3://hats
			clothHats [color].obtained = true;
			break;
		case 4://collar
			clothCollar [color].obtained = true;
			break;
		case 5://glasses
			clothGlasses [color].obtained = true;
			break;												
		}
	}
}
