/*
 * Drives a clothing menu: from a category, style and color selection it refills a style panel and
 * a color panel with pooled buttons, and it fills a price table. SetMenuButtons is the entry
 * point; it rebuilds the style list only when the category changes, and the color list whenever a
 * style other than -1 is given. Style buttons carry hard-coded ids and style numbers per category.
 * Color buttons are built from the item lists in PlayerData, one per entry. Each rebuild first
 * deactivates every pooled button of that kind, then activates only the ones it needs.
 */
using UnityEngine;
using UnityEngine.UI;
public class VestidorUIManager : MonoBehaviour {
    /// <summary>
    /// SetPriceTable hides this whenever the total is zero and shows it otherwise.
    /// </summary>
    public GameObject priceTable;
    /// <summary>
    /// SetPriceTable writes "$" plus the price into these slot labels, or "-" for a price of 0.
    /// </summary>
    public Text topPrice;
    public Text botPrice;
    public Text shoesPrice;
    public Text hatPrice;
    public Text glassPrice;
    public Text totalPrice;
    /// <summary>
    /// Hidden for categories 3, 4 and 5, which have no style buttons.
    /// </summary>
    public GameObject stylePanel;
    /// <summary>
    /// Only ToggleColorPanel shows or hides this; rebuilding the color buttons leaves its
    /// visibility alone.
    /// </summary>
    public GameObject colorPanel;
    /// <summary>
    /// Pooled buttons are reparented under these on every build, so they appear as children of
    /// these objects.
    /// </summary>
    public GameObject styleParent;
    public GameObject colorParent;
    /// <summary>
    /// The prefabs of these pools must carry ClothStyleButton or ClothColorButton, because the
    /// Create methods call GetComponent on each pooled object and use the result directly.
    /// </summary>
    public Pool styleButton;
    public Pool colorButton;
    /// <summary>
    /// -1 means nothing is selected yet, so the first SetMenuButtons call with any category from 0
    /// to 5 always rebuilds the style panel.
    /// </summary>
    int selectedCat = -1;
    int selectedStyle = -1;
    int selectedColor = -1;

	/// <summary>
	/// The category is compared with the stored one, so the style panel rebuilds only on a change.
	/// The style is stored before its check, so passing -1 leaves the current color buttons as they
	/// were. Categories 3–5 ignore the style when building colors, but still need a style other
	/// than -1 to get there. Example: calling (0, 5, 2) after (0, 3, 1) keeps the style buttons and
	/// rebuilds the colors from clothTopSaco.
	/// </summary>
	public void SetMenuButtons(int _selectedCat, int _selectedStyle, int _selectedColor) {
        selectedColor = _selectedColor;
        if(selectedCat != _selectedCat) {
            selectedCat = _selectedCat;
            PopulateSylePanel();
        }
        selectedStyle = _selectedStyle;
        if(selectedStyle != -1) {
            PopulateColorPanel();
        }
    }

    /// <summary>
    /// Shows the panel, turns off the old buttons, then requests new ones in the listed order. Each
    /// GetObject call reuses an inactive pooled object before instantiating a new one, so the
    /// buttons just turned off are recycled first.
    /// </summary>
    void PopulateSylePanel() {
        stylePanel.SetActive(true);
        // Without this, buttons from the previous category would stay active next to the new ones.
        styleButton.TurnOffPool();
        switch(selectedCat) {
            case 0:
                // ropa superior
                CreateStyleButton("clothTopSaco",0,5);
                CreateStyleButton("clothTopCamison",0,3);
                CreateStyleButton("clothTopZombie", 0, 2);
                CreateStyleButton("clothTopPlayeras",0,0);
            break;
            case 1:
                // ropa inferior
                CreateStyleButton("clothBottomBermudas",1,2);
                CreateStyleButton("clothBottomZombie", 1, 1);
                CreateStyleButton("clothBottomPantalon",1,0);
            break;
            case 2:
                // zapatos
                CreateStyleButton("clothShoesChanclas",2,3);
                CreateStyleButton("clothShoesBotas",2,2);
                CreateStyleButton("clothShoesTenis", 2, 1);
                CreateStyleButton("clothShoesZapatos",2,0);
            break;
            case 3:
                // sombreros
                stylePanel.SetActive(false);
            break;
            case 4:
                // collar
                stylePanel.SetActive(false);
            break;
            case 5:
                // lentes
                stylePanel.SetActive(false);
            break;
        }
    }

    /// <summary>
    /// Turns off every pooled color button, then picks one PlayerData list by category, and by
    /// style for categories 0–2. It makes one button per entry in list order, passing the entry's
    /// index as the color number. A category and style pair with no matching case, such as category
    /// 1 with style 5, leaves no active color buttons; an empty list does the same.
    /// </summary>
    void PopulateColorPanel() {
        colorButton.TurnOffPool();
        Debug.Log("Selected style " + selectedStyle+ "cat "+selectedCat);
        switch (selectedCat) {
            case 0:
                // For tops, styles 0 to 6 pick clothTopPlayeras, clothTopCamisas, clothTopZombie,
                // clothTopCamison, clothTopChaleco, clothTopSaco and clothTopChiken. These numbers
                // must match the ones given in PopulateSylePanel, or a style button opens the
                // wrong list.
                switch(selectedStyle) {
                    case 0:
                        // Ids are the list name plus the index; for example, the entry at index 2
                        // gets the id ClothTopPlayeras_2.
                        for(int i=0; i < PlayerData.instance.clothTopPlayeras.Count; i++) {
                            CreateColorButton("ClothTopPlayeras_"+i,PlayerData.instance.clothTopPlayeras[i].slug, i, PlayerData.instance.clothTopPlayeras[i].obtained, PlayerData.instance.clothTopPlayeras[i].price, PlayerData.instance.clothTopPlayeras[i].Rval, PlayerData.instance.clothTopPlayeras[i].Gval, 
                            PlayerData.instance.clothTopPlayeras[i].Bval, PlayerData.instance.clothTopPlayeras[i].requiresTexture);
                        }
                    break;
                    case 1:
                        for(int i=0; i < PlayerData.instance.clothTopCamisas.Count; i++) {
                            CreateColorButton("clothTopCamisas_"+i,PlayerData.instance.clothTopCamisas[i].slug,i, PlayerData.instance.clothTopCamisas[i].obtained, PlayerData.instance.clothTopCamisas[i].price, PlayerData.instance.clothTopCamisas[i].Rval, PlayerData.instance.clothTopCamisas[i].Gval, 
                            PlayerData.instance.clothTopCamisas[i].Bval, PlayerData.instance.clothTopCamisas[i].requiresTexture);
                        }
                    break;
                    case 2:
                        for(int i=0; i < PlayerData.instance.clothTopZombie.Count; i++) {
                            CreateColorButton("clothTopZombie_"+i, PlayerData.instance.clothTopZombie[i].slug, i, PlayerData.instance.clothTopZombie[i].obtained, PlayerData.instance.clothTopZombie[i].price, PlayerData.instance.clothTopZombie[i].Rval, PlayerData.instance.clothTopZombie[i].Gval,
                            PlayerData.instance.clothTopZombie[i].Bval, PlayerData.instance.clothTopZombie[i].requiresTexture);
                        }
                    break;
                    case 3:
                        for(int i=0; i < PlayerData.instance.clothTopCamison.Count; i++) {
                            CreateColorButton("clothTopCamison_"+i, PlayerData.instance.clothTopCamison[i].slug, i, PlayerData.instance.clothTopCamison[i].obtained, PlayerData.instance.clothTopCamison[i].price, PlayerData.instance.clothTopCamison[i].Rval, PlayerData.instance.clothTopCamison[i].Gval, 
                            PlayerData.instance.clothTopCamison[i].Bval, PlayerData.instance.clothTopCamison[i].requiresTexture);
                        }
                    break;
                    case 4:
                        for(int i=0; i < PlayerData.instance.clothTopChaleco.Count; i++) {
                            CreateColorButton("clothTopChaleco_"+i, PlayerData.instance.clothTopChaleco[i].slug,i, PlayerData.instance.clothTopChaleco[i].obtained, PlayerData.instance.clothTopChaleco[i].price, PlayerData.instance.clothTopChaleco[i].Rval, PlayerData.instance.clothTopChaleco[i].Gval, 
                            PlayerData.instance.clothTopChaleco[i].Bval, PlayerData.instance.clothTopChaleco[i].requiresTexture);
                        }
                    break;
                    case 5:
                        for (int i = 0; i < PlayerData.instance.clothTopSaco.Count; i++) {
                            CreateColorButton("clothTopSaco_" + i, PlayerData.instance.clothTopSaco[i].slug, i, PlayerData.instance.clothTopSaco[i].obtained, PlayerData.instance.clothTopSaco[i].price, PlayerData.instance.clothTopSaco[i].Rval, PlayerData.instance.clothTopSaco[i].Gval, 
                            PlayerData.instance.clothTopSaco[i].Bval, PlayerData.instance.clothTopSaco[i].requiresTexture);
                        }
                    break;
                    case 6:
                        for (int i = 0; i < PlayerData.instance.clothTopChiken.Count; i++)
                        {
                            CreateColorButton("clothTopChiken_" + i, PlayerData.instance.clothTopChiken[i].slug, i, PlayerData.instance.clothTopChiken[i].obtained, PlayerData.instance.clothTopChiken[i].price, PlayerData.instance.clothTopChiken[i].Rval, PlayerData.instance.clothTopChiken[i].Gval, 
                            PlayerData.instance.clothTopChiken[i].Bval, PlayerData.instance.clothTopChiken[i].requiresTexture);
                        }
                    break;
                }
            break;
            case 1:
              // For category 1, styles 0 to 3 pick clothBottomPantalon, clothBottomZombie,
              // clothBottomBermudas and clothBottomShort, matching the numbers the category 1
              // style buttons carry.
              switch(selectedStyle) {
                    case 0:
                        for (int i = 0; i < PlayerData.instance.clothBottomPantalon.Count; i++) {
                            CreateColorButton("clothBottomPantalon_" + i, PlayerData.instance.clothBottomPantalon[i].slug, i, PlayerData.instance.clothBottomPantalon[i].obtained, PlayerData.instance.clothBottomPantalon[i].price, PlayerData.instance.clothBottomPantalon[i].Rval, PlayerData.instance.clothBottomPantalon[i].Gval,
                            PlayerData.instance.clothBottomPantalon[i].Bval, PlayerData.instance.clothBottomPantalon[i].requiresTexture);
                        }
                    break;
                    case 1:
                        for (int i = 0; i < PlayerData.instance.clothBottomZombie.Count; i++) {
                            CreateColorButton("clothBottomZombie_" + i, PlayerData.instance.clothBottomZombie[i].slug, i, PlayerData.instance.clothBottomZombie[i].obtained, PlayerData.instance.clothBottomZombie[i].price, PlayerData.instance.clothBottomZombie[i].Rval, PlayerData.instance.clothBottomZombie[i].Gval,
                            PlayerData.instance.clothBottomZombie[i].Bval, PlayerData.instance.clothBottomZombie[i].requiresTexture);
                        }
                    break;
                    case 2:
                        for(int i=0; i < PlayerData.instance.clothBottomBermudas.Count; i++) {
                            CreateColorButton("clothBottomBermudas_" + i, PlayerData.instance.clothBottomBermudas[i].slug,i, PlayerData.instance.clothBottomBermudas[i].obtained, PlayerData.instance.clothBottomBermudas[i].price, PlayerData.instance.clothBottomBermudas[i].Rval, PlayerData.instance.clothBottomBermudas[i].Gval, 
                            PlayerData.instance.clothBottomBermudas[i].Bval, PlayerData.instance.clothBottomBermudas[i].requiresTexture);
                        }
                    break;
                    case 3:
                        for(int i=0; i < PlayerData.instance.clothBottomShort.Count; i++) {
                            CreateColorButton("clothBottomShort_" + i, PlayerData.instance.clothBottomShort[i].slug, i, PlayerData.instance.clothBottomShort[i].obtained, PlayerData.instance.clothBottomShort[i].price, PlayerData.instance.clothBottomShort[i].Rval, PlayerData.instance.clothBottomShort[i].Gval, 
                            PlayerData.instance.clothBottomShort[i].Bval, PlayerData.instance.clothBottomShort[i].requiresTexture);
                        }
                    break;
                }
            break;
            case 2:
              // For category 2, styles 0 to 4 pick clothShoesZapatos, clothShoesTenis,
              // clothShoesBotas, clothShoesChanclas and clothShoesChicken, matching the category 2
              // style buttons for 0 to 3.
              switch(selectedStyle) {
                    case 0:
                        for (int i = 0; i < PlayerData.instance.clothShoesZapatos.Count; i++) {
                            CreateColorButton("clothShoesZapatos_" + i, PlayerData.instance.clothShoesZapatos[i].slug, i, PlayerData.instance.clothShoesZapatos[i].obtained, PlayerData.instance.clothShoesZapatos[i].price, PlayerData.instance.clothShoesZapatos[i].Rval, PlayerData.instance.clothShoesZapatos[i].Gval,
                            PlayerData.instance.clothShoesZapatos[i].Bval, PlayerData.instance.clothShoesZapatos[i].requiresTexture);
                        }
                    break;
                    case 1:
                        for(int i=0; i < PlayerData.instance.clothShoesTenis.Count; i++) {
                            CreateColorButton("clothShoesTenis_" + i, PlayerData.instance.clothShoesTenis[i].slug, i,PlayerData.instance.clothShoesTenis[i].obtained, PlayerData.instance.clothShoesTenis[i].price, PlayerData.instance.clothShoesTenis[i].Rval, PlayerData.instance.clothShoesTenis[i].Gval, 
                            PlayerData.instance.clothShoesTenis[i].Bval, PlayerData.instance.clothShoesTenis[i].requiresTexture);
                        }
                    break;
                    case 2:
                        for(int i=0; i < PlayerData.instance.clothShoesBotas.Count; i++) {
                            CreateColorButton("clothShoesBotas_" + i, PlayerData.instance.clothShoesBotas[i].slug, i, PlayerData.instance.clothShoesBotas[i].obtained, PlayerData.instance.clothShoesBotas[i].price, PlayerData.instance.clothShoesBotas[i].Rval, PlayerData.instance.clothShoesBotas[i].Gval, 
                            PlayerData.instance.clothShoesBotas[i].Bval, PlayerData.instance.clothShoesBotas[i].requiresTexture);
                        }
                    break;
                    case 3:
                        for (int i = 0; i < PlayerData.instance.clothShoesChanclas.Count; i++) {
                            CreateColorButton("clothShoesChanclas_" + i, PlayerData.instance.clothShoesChanclas[i].slug, i, PlayerData.instance.clothShoesChanclas[i].obtained, PlayerData.instance.clothShoesChanclas[i].price, PlayerData.instance.clothShoesChanclas[i].Rval, PlayerData.instance.clothShoesChanclas[i].Gval,
                            PlayerData.instance.clothShoesChanclas[i].Bval, PlayerData.instance.clothShoesChanclas[i].requiresTexture);
                        }
                        break;
                    case 4:
                        for (int i = 0; i < PlayerData.instance.clothShoesChicken.Count; i++)
                        {
                            CreateColorButton("clothShoesChicken_" + i, PlayerData.instance.clothShoesChicken[i].slug, i, PlayerData.instance.clothShoesChicken[i].obtained, PlayerData.instance.clothShoesChicken[i].price, PlayerData.instance.clothShoesChicken[i].Rval, PlayerData.instance.clothShoesChicken[i].Gval,
                            PlayerData.instance.clothShoesChicken[i].Bval, PlayerData.instance.clothShoesChicken[i].requiresTexture);
                        }
                        break;
                }
            break;
            case 3:
                // Hat ids have no underscore (clothHats0, clothHats1 and so on). After the list,
                // one extra button is added with id Null, an empty slug, color index -1, marked
                // obtained, price 0 and white color.
                for(int i=0; i < PlayerData.instance.clothHats.Count; i++) {
                    CreateColorButton("clothHats"+i.ToString(), PlayerData.instance.clothHats[i].slug, i, PlayerData.instance.clothHats[i].obtained, PlayerData.instance.clothHats[i].price, PlayerData.instance.clothHats[i].Rval, PlayerData.instance.clothHats[i].Gval, 
                            PlayerData.instance.clothHats[i].Bval, PlayerData.instance.clothHats[i].requiresTexture);
                }
                // hacer boton de quitarlo
                CreateColorButton("Null", string.Empty, -1, true, 0, 1, 1, 1, false);
            break;
            case 4:
                // Collars get only their list entries, with no extra Null button.
                for(int i=0; i < PlayerData.instance.clothCollar.Count; i++) {
                    CreateColorButton("clothCollar"+i.ToString(), PlayerData.instance.clothCollar[i].slug, i, PlayerData.instance.clothCollar[i].obtained, PlayerData.instance.clothCollar[i].price, PlayerData.instance.clothCollar[i].Rval, PlayerData.instance.clothCollar[i].Gval, 
                            PlayerData.instance.clothCollar[i].Bval, PlayerData.instance.clothCollar[i].requiresTexture);
                }
            break;
            case 5:
                // As with hats, an extra Null button with index -1, marked obtained, price 0 and
                // white color follows the glasses list.
                for(int i=0; i < PlayerData.instance.clothGlasses.Count; i++) {
                    CreateColorButton("clothGlasses"+i.ToString(), PlayerData.instance.clothGlasses[i].slug, i, PlayerData.instance.clothGlasses[i].obtained, PlayerData.instance.clothGlasses[i].price, PlayerData.instance.clothGlasses[i].Rval, PlayerData.instance.clothGlasses[i].Gval, 
                            PlayerData.instance.clothGlasses[i].Bval, PlayerData.instance.clothGlasses[i].requiresTexture);
                }
                // hacer boton de quitarlo
                CreateColorButton("Null", string.Empty, -1, true, 0, 1, 1, 1, false);
            break;
        }
    }

    /// <summary>
    /// Takes a free or new object from the style pool, sets up its ClothStyleButton, parents it
    /// under styleParent, and only then activates it. A newly instantiated copy sits outside
    /// styleParent until SetParent runs.
    /// </summary>
    void CreateStyleButton(string id, int cat, int style) {
        GameObject pooledObj = styleButton.GetObject();
        ClothStyleButton clothBut = pooledObj.GetComponent<ClothStyleButton>();
        clothBut.SetButton(id, cat, style);
        pooledObj.transform.SetParent(styleParent.transform);
        pooledObj.SetActive(true);
    }

    /// <summary>
    /// Color's three-argument constructor sets alpha to 1, and the floats are used as they are, so
    /// entries are on Unity's 0–1 scale; for example, 1, 1, 1 is the white of the Null buttons.
    /// Pooling, parenting and activation follow the same steps as CreateStyleButton.
    /// </summary>
    void CreateColorButton(string id, string slug ,int col, bool obtained, int price, float rVal, float gVal, float bVal, bool requiresT) {
        Color newCol = new Color(rVal, gVal, bVal);
        GameObject pooledObj = colorButton.GetObject();
        ClothColorButton clothBut = pooledObj.GetComponent<ClothColorButton>();
        clothBut.SetButton(id, slug, col, obtained, price, newCol, requiresT);
        pooledObj.transform.SetParent(colorParent.transform);
        pooledObj.SetActive(true);
    }

    /// <summary>
    /// Kept apart from the rebuilds, so callers decide when the color panel is visible.
    /// </summary>
    public void ToggleColorPanel(bool act) {
        colorPanel.SetActive(act);
    }

    /// <summary>
    /// Each slot shows "$" and its price, or "-" when the price is 0, and the total decides whether
    /// the table shows at all. Example: (120, 0, 0, 0, 0, 120) with 100 coins shows $120 for the
    /// top, dashes for the other slots and a red "$ 120" total.
    /// </summary>
    public void SetPriceTable(int topP, int botP, int shoesP, int hatP, int glassP, int total) {
        if(topP != 0) {
            topPrice.text = "$"+topP.ToString();
        } else {
            topPrice.text = "-";
        }
        if(botP != 0) {
            botPrice.text = "$"+botP.ToString();
        } else {
            botPrice.text = "-";
        }
        if(shoesP != 0) {
            shoesPrice.text = "$"+shoesP.ToString();
        } else {
            shoesPrice.text = "-";
        }
        if(hatP != 0) {
            hatPrice.text = "$"+hatP.ToString();
        } else {
            hatPrice.text = "-";
        }
        if(glassP != 0) {
            glassPrice.text = "$"+glassP.ToString();
        } else {
            glassPrice.text = "-";
        }
        // A zero total hides the table and leaves totalPrice's old text and color as they were.
        if(total == 0) {
            TogglePriceTable(false);
        } else {
            TogglePriceTable(true);
            totalPrice.text = "$ "+total.ToString();
            // Green means totalCoins covers the total, with an equal amount counting as enough;
            // red means the coins fall short.
            if(PlayerData.instance.totalCoins >= total) {
                totalPrice.color = Color.green;
            } else{
               totalPrice.color = Color.red; 
            }
        }
    }

    /// <summary>
    /// SetPriceTable calls this too, after filling the labels.
    /// </summary>
    public void TogglePriceTable(bool flag) {
        priceTable.SetActive(flag);
    }
}
