using UnityEngine;

/// <summary>
/// Shows one mesh per clothing slot and tints or textures that style's material from PlayerData.
/// </summary>
public class PejeClothManager : MonoBehaviour {
		
	public SkinnedMeshRenderer bodyRend;
	
	public Texture2D[] bodyTransparency;

	public GameObject sensura;

	[Space(30)]

	public GameObject[] tops;
	public GameObject[] bottom;
	public GameObject[] shoes;
	public GameObject[] hats;
	public GameObject[] collares;
	public GameObject glasses;


	public Material[] topsMaterials;
	public Material[] botsMaterials;
	public Material[] shoesMaterials;
	public Material glassMaterial;

	// Use this for initialization
	void Start ()
	{
		if(PlayerData.instance != null)
		{
			 SetClothing(PlayerData.instance.currentTopStyle, PlayerData.instance.currentTopColor,
	            PlayerData.instance.currentBottomStyle, PlayerData.instance.currentBottomColor,
	            PlayerData.instance.currentShoesStyle, PlayerData.instance.currentShoesColor,
	            PlayerData.instance.currentHatStyle, PlayerData.instance.currentCollarStyle, 
                PlayerData.instance.currentGlassesStyle);
		}
	}

	public void Dress()
	{
		SetClothing(PlayerData.instance.currentTopStyle, PlayerData.instance.currentTopColor,
            PlayerData.instance.currentBottomStyle, PlayerData.instance.currentBottomColor,
            PlayerData.instance.currentShoesStyle, PlayerData.instance.currentShoesColor,
            PlayerData.instance.currentHatStyle, PlayerData.instance.currentCollarStyle, 
            PlayerData.instance.currentGlassesStyle);

		if(sensura != null)
		{
			sensura.SetActive(false);
		}
	}

    /// <summary>
	/// Hides all of the clothing objects except the one indicated
	/// </summary>
	/// <param name="colthArray"> Array of clothes to select from</param>
	/// <param name="selectedIndex">Index of the object to unhide</param>
	public void SetCloth(GameObject[] colthArray, int selectedIndex)
	{
		// An index outside the array, such as -1, hides every item in it.
		for(int i = 0; i < colthArray.Length; i++)
		{		
			if(i == selectedIndex)
			{
				colthArray[i].SetActive(true);
			}
			else
			{
				colthArray[i].SetActive(false);	
			}
		}
	}

	public void SetGlasses(int style)
	{
		// Texture names are one-based, so style 0 loads "GlassesDisenio1".
		int stl = style + 1;

		// -1 means no glasses.
		if(style == -1)
		{
			glasses.SetActive(false);
		}
		else
		{
			glasses.SetActive(true);
			glassMaterial.mainTexture = ImageLoader.instence.LoadTexture("GlassesDisenio" + stl, "Ropa");
		}
	}


	public void Strip()
	{
		SetCloth(tops, -1);
		SetCloth(bottom, -1);
		SetCloth(shoes, -1);
		SetCloth(hats, -1);
		SetCloth(collares, -1);
		SetGlasses(-1);

		// Unlike Dress, this uses sensura without a null check.
		sensura.SetActive(true);

		bodyRend.material.SetTexture("_MainTex", bodyTransparency[0]);
	}
	
	/// <summary>
	/// Sets the clothing depending on the player stlye, color and type
	/// </summary>
	/// <param name="currentTopStyle">Index of the top clothing shirt or dress to show.</param>
	/// <param name="currentTopColor">Index of the top clothing color</param>
	/// <param name="currentBottomStyle">Index of the pants, shorts or skirt to show.</param>
	/// <param name="currentBottomColor">Index of the pants, shorts or skirt color</param>
	/// <param name="currentShoesStyle">Index of the shoes or socks to show</param>
	/// <param name="currentShoesColor">Index of the shoes or socks color to show</param>
	/// <param name="currentHatStyle">Index of the hat to show</param>
	public void SetClothing(int currentTopStyle, int currentTopColor,
	                        int currentBottomStyle, int currentBottomColor,
	                        int currentShoesStyle, int currentShoesColor,
	                        int currentHatStyle, int currentCollarStyle, int currentGlassesStyle)
	{

        Debug.Log("CURRENT TOP STYLE " + currentTopStyle);
		//TOPS AND DRESSES
		Cloth tempCloth = PlayerData.instance.GetCloth(CLOTH_TYPE.Superior, currentTopStyle, currentTopColor); 
		
		//Hide or Show top clothing
		SetCloth(tops, currentTopStyle);
		
		if(tempCloth.requiresTexture)
		{
			// White keeps the loaded texture from being tinted.
			topsMaterials[currentTopStyle].color = Color.white;
			topsMaterials[currentTopStyle].mainTexture = ImageLoader.instence.LoadTexture(tempCloth.slug, "Ropa");
		}
		else
		{
			Color tempColor = new Color(tempCloth.Rval, tempCloth.Gval, tempCloth.Bval);
		
			// Clears any texture left by an earlier textured item, because each style has one
			// material.
			topsMaterials[currentTopStyle].mainTexture = null;
			topsMaterials[currentTopStyle].color = tempColor;
		}
		//BOTTOM
		tempCloth = PlayerData.instance.GetCloth(CLOTH_TYPE.Inferior, currentBottomStyle, currentBottomColor);
		SetCloth (bottom, currentBottomStyle);

		if(tempCloth.requiresTexture)
		{
			botsMaterials[currentBottomStyle].color = Color.white;
			botsMaterials[currentBottomStyle].mainTexture = ImageLoader.instence.LoadTexture(tempCloth.slug, "Ropa");
		}
		else
		{
			Color tempColor = new Color(tempCloth.Rval, tempCloth.Gval, tempCloth.Bval);
		
			botsMaterials[currentBottomStyle].mainTexture = null;
			botsMaterials[currentBottomStyle].color = tempColor;
		}
		//SHOES
		tempCloth = PlayerData.instance.GetCloth(CLOTH_TYPE.Zapatos, currentShoesStyle, currentShoesColor);
		SetCloth (shoes, currentShoesStyle);
		
		if(tempCloth.requiresTexture)
		{
			shoesMaterials[currentShoesStyle].color = Color.white;
			// Shoe textures carry a "Shoes" prefix, unlike tops and bottoms.
			shoesMaterials[currentShoesStyle].mainTexture = ImageLoader.instence.LoadTexture("Shoes" + tempCloth.slug, "Ropa");

            Debug.Log("Loading SHoe " + tempCloth.slug);
		}
		else
		{
			Color tempColor = new Color(tempCloth.Rval, tempCloth.Gval, tempCloth.Bval);
            
            Debug.Log("Putting color to ");
			shoesMaterials[currentShoesStyle].mainTexture = null;
			shoesMaterials[currentShoesStyle].color = tempColor;
		}

        //HAT
        SetCloth(hats, currentHatStyle);

        //COLLAR
        SetCloth(collares, currentCollarStyle);

        SetGlasses(currentGlassesStyle);
    }
	
}
