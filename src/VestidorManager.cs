/*
 * Runs the dressing room: the player picks a category, a style and a colour, PejeClothManager
 * shows the result at once, and unowned pieces are paid for together. Start copies the saved
 * outfit from PlayerData. Each SelectColor call runs SetCloth, which updates one slot and sends
 * the per-slot prices and their total to VestidorUIManager. Buy charges that total through the
 * coin display and, on success, commits the whole previewed outfit. Categories 0 to 2 are top,
 * bottom and shoes; 3, 4 and 5 are hat, collar and glasses.
 */
using UnityEngine;

public class VestidorManager : MonoBehaviour
{
    /// <summary>
    /// -1 means nothing selected or, for hat, collar and glasses, nothing worn.
    /// </summary>
    public int selectedCat = -1, currentHatStyle = -1, currentCollarStyle = -1, currentGlassesStyle = -1;

    private VestidorUIManager ui;
    public ParticleSystem stars;
    public CoinDisplay coinDisplay;

    public Peje peje;
    public PejeClothManager clothManager;

    /// <summary>
    /// The previewed outfit; it can differ from PlayerData until Buy commits it.
    /// </summary>
    public int currentTopStyle, currentTopColor, currentBottomStyle, currentBottomColor, currentShoesStyle, currentShoesColor;

    /// <summary>
    /// Pending price per slot: 0 when the previewed piece is owned or bought, its price otherwise.
    /// </summary>
    private int currentTopPrice, currentBotPrice, currentShoesPrice, currentHatPrice, currentGlassesPrice;
    public int selectedStyle = -1, selectedColor = -1;
    
    void Start()
    {
        ui = GetComponent<VestidorUIManager>();
        InitValues();
    }

    /// <summary>
    /// Copies the saved outfit so the preview starts from what is worn; prices stay at their
    /// default of 0.
    /// </summary>
    void InitValues()
    {
        currentTopStyle = PlayerData.instance.currentTopStyle;
        currentTopColor = PlayerData.instance.currentTopColor;
        currentBottomStyle = PlayerData.instance.currentBottomStyle;
        currentBottomColor = PlayerData.instance.currentBottomColor;
        currentShoesStyle = PlayerData.instance.currentShoesStyle;
        currentShoesColor = PlayerData.instance.currentShoesColor;
        currentHatStyle = PlayerData.instance.currentHatStyle;
        currentCollarStyle = PlayerData.instance.currentCollarStyle;
        currentGlassesStyle = PlayerData.instance.currentGlassesStyle;
    }

    /// <summary>
    /// Sets all three selections at once without redrawing; the preview changes only through
    /// SelectColor.
    /// </summary>
    public void SelectClothe(int _selectedCat, int _selectedStyle, int _selectedColor)
    {
        if (selectedCat != _selectedCat || selectedStyle != _selectedStyle || selectedColor != _selectedColor) {
            selectedCat = _selectedCat;
            selectedStyle = _selectedStyle;
            selectedColor = _selectedColor;
        }
    }

    public void SelectCategory(int _selectedCat)
    {
        selectedCat = _selectedCat;

        // Categories 0 to 2 pick a style before a colour, so the colour panel waits; from 3 up,
        // the colour buttons themselves choose the accessory.
        if (_selectedCat < 3)
            ui.ToggleColorPanel(false);
        else ui.ToggleColorPanel(true);

        // Resets the buttons to style 0 with no colour chosen.
        ui.SetMenuButtons(selectedCat, 0, -1);
    }

    public void SelectStyle(int _selectedStyle)
    {
        selectedStyle = _selectedStyle;
        ui.ToggleColorPanel(true);
        ui.SetMenuButtons(selectedCat, _selectedStyle, 0);
    }

    public void SelectColor(int _selectedColor)
    {
        selectedColor = _selectedColor;
        SetCloth();
    }

    /// <summary>
    /// Applies the current selection to one slot: an owned piece is written to PlayerData and costs
    /// 0, while an unowned one keeps its price for Buy; either way the preview shows it.
    /// </summary>
    void SetCloth()
    {
        Cloth tempCloth = new Cloth();
        bool obtained = selectedColor == -1;

        // Colour -1 is the "Null" button that takes a hat or glasses off: free, and worn at once.
        if (selectedColor != -1)
        {
            tempCloth = PlayerData.instance.GetCloth(selectedCat, selectedStyle, selectedColor);
            obtained = tempCloth.obtained;
        }

        Debug.Log("STTING CLOTHES cat" + selectedCat + " style " + selectedStyle + " col " + selectedColor);

        switch (selectedCat)
        {
            case 0:
                if (obtained)
                {
					PlayerData.instance.currentTopStyle = selectedStyle;
                    PlayerData.instance.currentTopColor = selectedColor;
                    currentTopPrice = 0;
                }
                else
                {
                    currentTopPrice = tempCloth.price;
                }
                currentTopStyle = selectedStyle;
                currentTopColor = selectedColor;
                break;
            case 1:
                if (obtained)
                {
                    PlayerData.instance.currentBottomStyle = selectedStyle;
                    PlayerData.instance.currentBottomColor = selectedColor;
                    currentBotPrice = 0;
                }
                else
                {
                    currentBotPrice = tempCloth.price;
                }
                currentBottomStyle = selectedStyle;
                currentBottomColor = selectedColor;
                break;
            case 2:
                if (obtained)
                {
                    PlayerData.instance.currentShoesStyle = selectedStyle;
                    PlayerData.instance.currentShoesColor = selectedColor;
                    currentShoesPrice = 0;
                }
                else
                {
                    currentShoesPrice = tempCloth.price;
                }
                currentShoesStyle = selectedStyle;
                currentShoesColor = selectedColor;
                break;
            case 3:
                if (obtained)
                {
                    // For accessories the colour index is the style, so selectedColor becomes the
                    // hat style.
                    PlayerData.instance.currentHatStyle = selectedColor;
                    currentHatPrice = 0;
                }
                else
                {
                    currentHatPrice = tempCloth.price;
                }
                currentHatStyle = selectedColor;
                break;
            case 4:
                // Collars carry no price; only an owned collar is written to PlayerData.
                if (obtained)
                {
                    PlayerData.instance.currentCollarStyle = selectedColor;
                }
                currentCollarStyle = selectedColor;
                break;
            case 5:
                if (obtained)
                {
                    PlayerData.instance.currentGlassesStyle = selectedColor;
                    currentGlassesPrice = 0;
                }
                else
                {
                    currentGlassesPrice = tempCloth.price;
                }
                currentGlassesStyle = selectedColor;
                break;
        }
        // Sums all five slots, so an unowned piece from another category stays in the total.
        // Example: an unowned top at 30 and glasses at 20 show 50.
        int totalPrice = currentTopPrice + currentBotPrice + currentShoesPrice + currentHatPrice + currentGlassesPrice;
        ui.SetPriceTable(currentTopPrice, currentBotPrice, currentShoesPrice, currentHatPrice, currentGlassesPrice, totalPrice);
        clothManager.SetClothing(currentTopStyle, currentTopColor, currentBottomStyle, currentBottomColor, currentShoesStyle, currentShoesColor, currentHatStyle, currentCollarStyle, currentGlassesStyle);
    }

    public void Buy()
    {
        int totalPrice = currentTopPrice + currentBotPrice + currentShoesPrice + currentHatPrice + currentGlassesPrice;
        Debug.Log("TOTAL ES DE " + totalPrice);
        // If coinDisplay refuses the total, nothing is committed and the prices stay pending.
        if (coinDisplay.TryToBuy(totalPrice))
        {
            PlayerData.instance.currentTopStyle = currentTopStyle;
            PlayerData.instance.currentTopColor = currentTopColor;
            PlayerData.instance.currentBottomStyle = currentBottomStyle;
            PlayerData.instance.currentBottomColor = currentBottomColor;
            PlayerData.instance.currentShoesStyle = currentShoesStyle;
            PlayerData.instance.currentShoesColor = currentShoesColor;
            PlayerData.instance.currentHatStyle = currentHatStyle;
            PlayerData.instance.currentGlassesStyle = currentGlassesStyle;

            // Marks every previewed piece as obtained; hats and glasses pass their style as both
            // style and colour, since for accessories the colour index is the style.
            PlayerData.instance.ObtainCloth(CLOTH_TYPE.Superior, currentTopStyle, currentTopColor);
            PlayerData.instance.ObtainCloth(CLOTH_TYPE.Inferior, currentBottomStyle, currentBottomColor);
            PlayerData.instance.ObtainCloth(CLOTH_TYPE.Zapatos, currentShoesStyle, currentShoesColor);
            if (currentHatStyle != -1)
            {
                PlayerData.instance.ObtainCloth(3, currentHatStyle, currentHatStyle);
            }
            if (currentGlassesStyle != -1)
            {
                PlayerData.instance.ObtainCloth(5, currentGlassesStyle, currentGlassesStyle);
            }
            // What was just paid for is owned now, so the next purchase charges only its own piece.
            currentTopPrice = currentBotPrice = currentShoesPrice = currentHatPrice = currentGlassesPrice = 0;
            ui.TogglePriceTable(false);
            
            stars.Play();
            AudioManager.instance.PlayUiSound(uiSound.StatusFull);
        }
    }

	/// <summary>
	/// Loads the Game scene; pieces that were only previewed and never bought are not kept in
	/// PlayerData.
	/// </summary>
	public void GoToPalacio()
	{
		SceneControl.instance.Load("Game");
	}
}
