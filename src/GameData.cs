/*
 * Holds the shop catalogue, disease names and minigame texts in one object that survives scene
 * loads and is reached through the static instance. On Start it registers itself, reads
 * gamedata.json from StreamingAssets into a GameDataLoader and copies each array onto its own
 * fields, while the disease and minigame tables come from literals in code. GetItem then turns a
 * category, subcategory and item index into one TiendaItem from those arrays. The shop arrays stay
 * null until loading has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class GameData : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, not Awake, so scripts that read it in their own Awake, or before this
	/// Start runs, see null.
	/// </summary>
	public static GameData instance;

	public const string ZERO_ZONE_NAME = "Consultorio";
	public const string FIRST_ZONE_NAME = "Cocina";
	public const string SECOND_ZONE_NAME = "Balcón Presidencial";
	public const string THIRD_ZONE_NAME = "Área recreativa";
	public const string FOURTH_ZONE_NAME = "Habitación";
	public const string FIFTH_ZONE_NAME = "Baño";

	//Arrays for the shop categories
	public TiendaCategory[] mainCategorie;
	/// <summary>
	/// These category arrays, like every item array below, are replaced wholesale by the loaded
	/// JSON, so values set on the component in a scene do not survive loading.
	/// </summary>
	public TiendaCategory[] comidaCategorie;
	public TiendaCategory[] estiloCategorie;
	public TiendaCategory[] farmaciaCategorie;


	//Categorie Arrays

	//[0] Comida

	public TiendaItem[] comida_desayunos;
	/// <summary>
	/// GetItem reaches these with category 0 and a subcategory index in declaration order:
	/// desayunos is 0, garnachas 1, and so on up to bebidas at 9.
	/// </summary>
	public TiendaItem[] comida_garnachas;
	public TiendaItem[] comida_tacos;
	public TiendaItem[] comida_fonda;
	public TiendaItem[] comida_snacks;
	public TiendaItem[] comida_fruta;
	public TiendaItem[] comida_verdura;
	public TiendaItem[] comida_platillosMexicanos;
	public TiendaItem[] comida_postres;
	public TiendaItem[] comida_bebidas;

	//[1] Estilo

	public TiendaItem[] estilo_sombreros;
	/// <summary>
	/// Category 1 follows declaration order, from sombreros at 0 to trajes at 7.
	/// </summary>
	public TiendaItem[] estilo_tintes;
	public TiendaItem[] estilo_collares;
	public TiendaItem[] estilo_lentes;
	public TiendaItem[] estilo_top;
	public TiendaItem[] estilo_pantalones;
	public TiendaItem[] estilo_zapatos;
	public TiendaItem[] estilo_trajes;

	//[2] Farmacia

	public TiendaItem[] farmacia_medicinas;
	/// <summary>
	/// Category 2 does not follow declaration order in GetItem: medicinas is 0, remedios 1,
	/// vitaminas 2 and vacunas 3.
	/// </summary>
	public TiendaItem[] farmacia_remedios;
	public TiendaItem[] farmacia_vacunas;
	public TiendaItem[] farmacia_vitaminas;

	//[3] Minijuegos

	public TiendaItem[] minijuegos;
	//[4] Higiene

	public TiendaItem[] regaderas;

	public string[] diseases;
	public MinigameInfo[] minigamesInfo;

	private GameDataLoader gameData;

	/// <summary>
	/// On the file-read path the coroutine never reaches a yield, so StartCoroutine runs it to the
	/// end and the arrays are filled before LoadGameData returns. On the web-request path they are
	/// filled at least one frame later. The disease and minigame tables are filled synchronously
	/// either way.
	/// </summary>
	private void Start()
	{
		instance = this;
		DontDestroyOnLoad (this);
		LoadGameData ();

		InitDiseases ();
		InitMinigameInfo ();
	}

	/// <summary>
	/// Creates a fresh five-slot array and fills title, slug, rules and instructions for each slot.
	/// The two-part rules use \n\n to put a blank line between their sentences.
	/// </summary>
	private void InitMinigameInfo(){
		minigamesInfo = new MinigameInfo[5];

		minigamesInfo [0].title = "Abrazos no balazos";
		minigamesInfo [0].slug = "abrazosnobalazos";
		minigamesInfo [0].rules = "Atrapa los corazones\n\nNo toques las balas";
		minigamesInfo [0].instructions = "Arrastra la canasta con tu dedo";

		minigamesInfo [1].title = "Frijol sin gorgojo";
		minigamesInfo [1].slug = "frijolsingorgojo";
		minigamesInfo [1].rules = "Aplasta todos los bichos\n\nNo toques los frijoles!";
		minigamesInfo [1].instructions = "Toca los objetos con tu dedo";

		minigamesInfo [2].title = "La Pejemoña";
		minigamesInfo [2].slug = "lapejemonia";
		minigamesInfo [2].rules = "Batea todas las pelotas";
		minigamesInfo [2].instructions = "Toca la pantalla para batear";

		minigamesInfo [3].title = "Tren Maya";
		minigamesInfo [3].slug = "trenmaya";
		minigamesInfo [3].rules = "Recolecta las piezas del tren \n\nNo tires ningún arbol";
		minigamesInfo [3].instructions = "Desliza tu dedo sobre la pantalla para dirigir el tren";

		minigamesInfo [4].title = "Flappy Ganso";
		minigamesInfo [4].slug = "flappyganso";
		minigamesInfo [4].rules = "Vuela a través de los gansos sin tocarlos.";
		minigamesInfo [4].instructions = "Toca la pantalla con tu dedo para volar el ganso.";

	}

	/// <summary>
	/// Each call builds a new eleven-entry array, so indexes 0 to 10 always match the order written
	/// here.
	/// </summary>
	private void InitDiseases()
	{
		diseases = new string[11];

		diseases [0] = "Embarazo psicológico";
		diseases [1] = "Alopecia";
		diseases [2] = "Pie de atleta";
		diseases [3] = "Mal agudo de montaña";
		diseases [4] = "Córrele que te alcanza";
		diseases [5] = "Calentura";
		diseases [6] = "Aire";
		diseases [7] = "Mal de amores";
		diseases [8] = "Estreñimiento";
		diseases [9] = "Empacho";
		diseases [10] = "Crudacius extremus";
	}

	private void LoadGameData(){
		// Application.StreamingAssets points to Assets/StreamingAssets in the Editor, and the StreamingAssets folder in a build
		string fileName = "gamedata.json";
		StartCoroutine(LoadLocalizedTextOnAndroid(fileName));
		Debug.Log ("Trying to load data");
	}


	/// <summary>
	/// Picks the read method from the shape of the path. A path containing "://" is a URL, as on
	/// Android, where StreamingAssets sits inside the package, so it must be fetched with
	/// UnityWebRequest. Any other path is read from disk with File.ReadAllText. JsonUtility then
	/// parses the text into a GameDataLoader, whose field names must match the JSON keys, and each
	/// array reference is copied across without per-item checks.
	/// </summary>
	IEnumerator LoadLocalizedTextOnAndroid(string fileName){
		string filePath = Path.Combine(Application.streamingAssetsPath + "/", fileName);
		string dataAsJson;
		if(filePath.Contains("://") || filePath.Contains(":///"))
		{
			using (UnityWebRequest www = UnityWebRequest.Get(filePath))
			{
				// Suspends until the request completes. The using block disposes the request after
				// its text has been taken.
				yield return www.Send();
				dataAsJson = www.downloadHandler.text;
			}
		}
		else
		{
			dataAsJson = File.ReadAllText(filePath);
		}
		Debug.Log ("AQUI ES lLA BRONCA");
		GameDataLoader loadedData = JsonUtility.FromJson<GameDataLoader>(dataAsJson);

		mainCategorie = loadedData.mainCategorie;
		// The sixth category is turned off once the loaded categories are in place, on either branch.
		if (mainCategorie.Length > 5) {
			mainCategorie [5].enabled = false;
		}

		comidaCategorie = loadedData.comidaCategorie;
		estiloCategorie = loadedData.estiloCategorie;
		farmaciaCategorie = loadedData.farmaciaCategorie;

		comida_desayunos = loadedData.comida_desayunos;
		comida_garnachas = loadedData.comida_garnachas;
		comida_tacos = loadedData.comida_tacos;
		comida_fonda = loadedData.comida_fonda;
		comida_snacks = loadedData.comida_snacks;
		comida_fruta = loadedData.comida_fruta;
		comida_verdura = loadedData.comida_verdura;
		comida_platillosMexicanos = loadedData.comida_platillosMexicanos;
		comida_postres = loadedData.comida_postres;
		comida_bebidas = loadedData.comida_bebidas;

		estilo_sombreros = loadedData.estilo_sombreros;
		estilo_tintes = loadedData.estilo_tintes;
		estilo_collares = loadedData.estilo_collares;
		estilo_lentes = loadedData.estilo_lentes;
		estilo_top = loadedData.estilo_top;
		estilo_pantalones = loadedData.estilo_pantalones;
		estilo_zapatos = loadedData.estilo_zapatos;
		estilo_trajes = loadedData.estilo_trajes;

		farmacia_medicinas = loadedData.farmacia_medicinas;
		farmacia_remedios = loadedData.farmacia_remedios;
		farmacia_vacunas = loadedData.farmacia_vacunas;
		farmacia_vitaminas = loadedData.farmacia_vitaminas;

		minijuegos = loadedData.minijuegos;

		regaderas = loadedData.regaderas;
	}

	/// <summary>
	/// Reads straight from disk, so it needs StreamingAssets to be a plain directory. It copies the
	/// same fields but leaves the sixth main category as loaded. Its log line needs mainCategorie
	/// to have at least one element. The only yield comes last, so all the work happens in the
	/// coroutine's first step.
	/// </summary>
	IEnumerator LoadLocalizedTextOnIos(string fileName){
		string filePath = Path.Combine(Application.streamingAssetsPath + "/", fileName);
		Debug.Log ("trying to read " + filePath);
		string dataAsJson = File.ReadAllText(filePath);
		GameDataLoader loadedData = JsonUtility.FromJson<GameDataLoader>(dataAsJson);

		mainCategorie = loadedData.mainCategorie;
		Debug.Log ("Main categorie " + mainCategorie [0]);

		comidaCategorie = loadedData.comidaCategorie;
		estiloCategorie = loadedData.estiloCategorie;
		farmaciaCategorie = loadedData.farmaciaCategorie;

		comida_desayunos = loadedData.comida_desayunos;
		comida_garnachas = loadedData.comida_garnachas;
		comida_tacos = loadedData.comida_tacos;
		comida_fonda = loadedData.comida_fonda;
		comida_snacks = loadedData.comida_snacks;
		comida_fruta = loadedData.comida_fruta;
		comida_verdura = loadedData.comida_verdura;
		comida_platillosMexicanos = loadedData.comida_platillosMexicanos;
		comida_postres = loadedData.comida_postres;
		comida_bebidas = loadedData.comida_bebidas;

		estilo_sombreros = loadedData.estilo_sombreros;
		estilo_tintes = loadedData.estilo_tintes;
		estilo_collares = loadedData.estilo_collares;
		estilo_lentes = loadedData.estilo_lentes;
		estilo_top = loadedData.estilo_top;
		estilo_pantalones = loadedData.estilo_pantalones;
		estilo_zapatos = loadedData.estilo_zapatos;
		estilo_trajes = loadedData.estilo_trajes;

		farmacia_medicinas = loadedData.farmacia_medicinas;
		farmacia_remedios = loadedData.farmacia_remedios;
		farmacia_vacunas = loadedData.farmacia_vacunas;
		farmacia_vitaminas = loadedData.farmacia_vitaminas;

		minijuegos = loadedData.minijuegos;

		regaderas = loadedData.regaderas;

		yield return new WaitForSeconds(0);
	}

	/// <summary>
	/// Reads through the static instance rather than this object. When subsub is -1, cat 3 gives
	/// minijuegos[sub], cat 4 gives regaderas[sub] and any other cat gives an empty item. Otherwise
	/// cats 0 to 2 index their subcategory list with subsub, and an unknown cat or sub falls
	/// through to a new TiendaItem with default fields. An index outside an array throws
	/// IndexOutOfRangeException. For example, GetItem(0, 2, 5) returns comida_tacos[5], while
	/// GetItem(3, 1, 0) reaches the second switch, finds no case 3 and returns an empty item.
	/// </summary>
	public TiendaItem GetItem(int cat, int sub, int subsub){
		if (subsub == -1) {
			switch (cat) {
			case 3:
				return instance.minijuegos [sub];
			case 4:
				return instance.regaderas [sub];
			}
			// Cats 0 to 2 land here when subsub is -1, so they cannot be read through the flat
			// form.
			return new TiendaItem ();
		}

		switch (cat) {
		case 0:
			switch (sub) {
			case 0:
				return instance.comida_desayunos[subsub];
			case 1:
				return instance.comida_garnachas[subsub];
			case 2:
				return instance.comida_tacos[subsub];
			case 3:
				return instance.comida_fonda[subsub];
			case 4:
				return instance.comida_snacks[subsub];
			case 5:
				return instance.comida_fruta[subsub];
			case 6:
				return instance.comida_verdura[subsub];
			case 7:
				return instance.comida_platillosMexicanos[subsub];
			case 8:
				return instance.comida_postres[subsub];
			case 9:
				return instance.comida_bebidas[subsub];
			}
			break;

		case 1:
			switch (sub) {
			case 0:
				return instance.estilo_sombreros [subsub];
			case 1:
				return instance.estilo_tintes [subsub];
			case 2:
				return instance.estilo_collares [subsub];
			case 3:
				return instance.estilo_lentes [subsub];
			case 4:
				return instance.estilo_top [subsub];
			case 5:
				return instance.estilo_pantalones [subsub];
			case 6:
				return instance.estilo_zapatos [subsub];
			case 7:
				return instance.estilo_trajes [subsub];
			}
			break;

		case 2:
			switch (sub) {
			case 0:
				return instance.farmacia_medicinas [subsub];
			case 1:
				return instance.farmacia_remedios [subsub];
			case 2:
				return instance.farmacia_vitaminas [subsub];
			case 3:
				return instance.farmacia_vacunas [subsub];
			}break;
		}

		return new TiendaItem ();
	}
}

/// <summary>
/// JsonUtility fills these fields by matching JSON keys to field names, so renaming a field stops
/// it from loading. A bare new TiendaItem() has null strings, zero numbers and enabled set to
/// false.
/// </summary>
[System.Serializable]
public class TiendaItem{
	public string name;
	public int price;

	public int benefit;
	public StatusTypes benefitType;

	public int unlockLevel;

	public FoodTypes foodType;

	public int quantity;
	public int belongsTo;

	public string slug;

	public bool enabled;
}

/// <summary>
/// The parameterless constructor gives a white, unobtained placeholder whose name and slug are the
/// text "null", not null references. The other constructor splits the Color into Rval, Gval and
/// Bval, so alpha is not kept.
/// </summary>
[System.Serializable]
public class Cloth{
	public string name;
	public string slug;
	public int price;
	public int type;
	public int subtype;
	public bool obtained;

	//Clothes color
	public float Rval;
	public float Gval;
	public float Bval;

	public bool requiresTexture;

	public Cloth(){
		this.name = "null";
		this.slug = "null";
		this.price = 00;
		this.type = 0;
		this.subtype = 0;
		this.obtained = false;
		this.Rval = 1f;
		this.Gval = 1f;
		this.Bval = 1f;
		this.requiresTexture = false;
	}

	public Cloth(string name, string slug, int price, int type, int subtype, bool obtained, Color clothColor, bool requiresTexture){
		this.name = name;
		this.slug = slug;
		this.price = price;
		this.type = type;
		this.subtype = subtype;
		this.obtained = obtained;
		this.Rval = clothColor.r;
		this.Gval = clothColor.g;
		this.Bval = clothColor.b;
		this.requiresTexture = requiresTexture;
	}
}

[System.Serializable]
public class MinigameRecord{
	public int intScore;
}



/// <summary>
/// Matches the layout of gamedata.json and mirrors GameData's arrays one for one. A new field takes
/// effect only if it is also declared on GameData and copied in the load methods.
/// </summary>
[System.Serializable]
public class GameDataLoader{

	public TiendaCategory[] mainCategorie;

	public TiendaCategory[] comidaCategorie;
	public TiendaCategory[] estiloCategorie;
	public TiendaCategory[] farmaciaCategorie;

	//Categorie Arrays

	//[0] Comida

	public TiendaItem[] comida_desayunos;
	public TiendaItem[] comida_garnachas;
	public TiendaItem[] comida_tacos;
	public TiendaItem[] comida_fonda;
	public TiendaItem[] comida_snacks;
	public TiendaItem[] comida_fruta;
	public TiendaItem[] comida_verdura;
	public TiendaItem[] comida_platillosMexicanos;
	public TiendaItem[] comida_postres;
	public TiendaItem[] comida_bebidas;

	//[1] Estilo

	public TiendaItem[] estilo_sombreros;
	public TiendaItem[] estilo_tintes;
	public TiendaItem[] estilo_collares;
	public TiendaItem[] estilo_lentes;
	public TiendaItem[] estilo_top;
	public TiendaItem[] estilo_pantalones;
	public TiendaItem[] estilo_zapatos;
	public TiendaItem[] estilo_trajes;

	//[2] Farmacia

	public TiendaItem[] farmacia_medicinas;
	public TiendaItem[] farmacia_remedios;
	public TiendaItem[] farmacia_vacunas;
	public TiendaItem[] farmacia_vitaminas;

	//[3] Minijuegos

	public TiendaItem[] minijuegos;
	//[4] Higiene

	public TiendaItem[] regaderas;


}
