/*
 * Runs the in-game shop as a tree of sections addressed by number strings joined with underscores.
 * OpenSection decodes such a string and fills either the category panel or the item panel from
 * GameData's arrays, drawing UI objects from two pools and giving each item a codebar made of the
 * section string plus its array index. BuyOrSelect takes such a codebar and parses it back into
 * indexes. It then fetches the item from GameData, pays through the coin manager, announces the
 * result on onItemPurchased and hands the item to the pantry, the cabinet or the shower-head
 * choice by its zone. Return walks back one level using previousSection.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class TiendaManager : MonoBehaviour
{
    public static TiendaManager instance;
    /// <summary>
    /// Panel turned on by section code 60; nothing in this class turns it off.
    /// </summary>
    public GameObject proximamente;
    public GameObject categoriasPanel;
    public GameObject itemsPanel;
    public GameObject returnArrow;
    /// <summary>
    /// Pools supplying reusable category and item UI objects; each open turns a pool off before
    /// drawing from it.
    /// </summary>
    public Pool categoriePool;
    public Pool itemPool;
    public Sprite[] categorieSprites;

    /// <summary>
    /// Section string that Return reopens: "main" from a top-level category, the category number
    /// from an item list, "exit" on the main page.
    /// </summary>
    private string previousSection;
    /// <summary>
    /// Panel y positions captured on the first open of each panel and used to reset scrolling on
    /// every later open.
    /// </summary>
    private float categoriePanelInitialy, itemPanelInitialy;
    private RectTransform categorieRect, itemsRect;

    public delegate void TiendaAction(int itemType, bool purchased);
    /// <summary>
    /// Called after every purchase attempt with the item's belongsTo value and whether payment
    /// succeeded; it is static, so listeners subscribe without an instance.
    /// </summary>
    public static TiendaAction onItemPurchased;

    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Each time the shop object is enabled it plays the appear sound and starts over at the main
    /// page.
    /// </summary>
    void OnEnable()
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
        OpenSection("main");
    }

    /// <summary>
    /// Last section code opened; it becomes the prefix of each item's codebar, so "0_3" and index 5
    /// give "0_3_5".
    /// </summary>
    string itemStoreCodeBar;
    /// <summary>
    /// Section codes are "main", a single number, or two numbers joined by "_"; int.Parse throws a
    /// FormatException on any other text. Both panels are hidden first and only the chosen one is
    /// turned back on.
    /// </summary>
    public void OpenSection(string sec)
    {
        itemStoreCodeBar = sec;
        itemsPanel.SetActive(false);
        categoriasPanel.SetActive(false);
        if (sec == "main")
        {
            categoriasPanel.SetActive(true);
            OpenCategory(GameData.instance.mainCategorie);
            previousSection = "exit";
            returnArrow.SetActive(false);
        }
        else
        {
            returnArrow.SetActive(true);
            string[] splitSec = sec.Split('_');
            if (splitSec.Length < 2)
            {
                // 0 to 2 open the comida, estilo and farmacia category lists, 3 and 4 go straight
                // to the minigame and regadera items, and 70 loads the Vestidor scene; an
                // unmatched number leaves both panels hidden.
                switch (int.Parse(splitSec[0]))
                {
                    case 0:
                        categoriasPanel.SetActive(true);
                        OpenCategory(GameData.instance.comidaCategorie);
                        break;
                    case 1:
                        categoriasPanel.SetActive(true);
                        OpenCategory(GameData.instance.estiloCategorie);
                        break;
                    case 2:
                        categoriasPanel.SetActive(true);
                        OpenCategory(GameData.instance.farmaciaCategorie);
                        break;
                    case 3:
                        itemsPanel.SetActive(true);
                        OpenItem(GameData.instance.minijuegos);
                        break;
                    case 4:
                        itemsPanel.SetActive(true);
                        OpenItem(GameData.instance.regaderas);
                        break;
                    case 60:
                        proximamente.SetActive(true);
                        AudioManager.instance.PlayUiSound(uiSound.Select);
                        break;
                    case 70:
                        //Abrir armario
                        SceneControl.instance.Load("Vestidor");
                        AudioManager.instance.PlayUiSound(uiSound.Select);
                        break;
                }
                previousSection = "main";
            }
            else
            {
                // A two-part code "a_b" opens item list b of category a, and Return goes back to
                // a; "1_2" opens estilo_collares with previousSection "1".
                int index1 = int.Parse(splitSec[0]);
                int index2 = int.Parse(splitSec[1]);
                previousSection = index1.ToString();
                itemsPanel.SetActive(true);
                switch (index1)
                {
                    case 0:
                        switch (index2)
                        {
                            case 0:
                                OpenItem(GameData.instance.comida_desayunos);
                                break;
                            case 1:
                                OpenItem(GameData.instance.comida_garnachas);
                                break;
                            case 2:
                                OpenItem(GameData.instance.comida_tacos);
                                break;
                            case 3:
                                OpenItem(GameData.instance.comida_fonda);
                                break;
                            case 4:
                                OpenItem(GameData.instance.comida_snacks);
                                break;
                            case 5:
                                OpenItem(GameData.instance.comida_fruta);
                                break;
                            case 6:
                                OpenItem(GameData.instance.comida_verdura);
                                break;
                            case 7:
                                OpenItem(GameData.instance.comida_platillosMexicanos);
                                break;
                            case 8:
                                OpenItem(GameData.instance.comida_postres);
                                break;
                            case 9:
                                OpenItem(GameData.instance.comida_bebidas);
                                break;
                        }
                        break;
                    case 1:
                        switch (index2)
                        {
                            case 0:
                                OpenItem(GameData.instance.estilo_sombreros);
                                break;
                            case 1:
                                OpenItem(GameData.instance.estilo_tintes);
                                break;
                            case 2:
                                OpenItem(GameData.instance.estilo_collares);
                                break;
                            case 3:
                                OpenItem(GameData.instance.estilo_lentes);
                                break;
                            case 4:
                                OpenItem(GameData.instance.estilo_top);
                                break;
                            case 5:
                                OpenItem(GameData.instance.estilo_pantalones);
                                break;
                            case 6:
                                OpenItem(GameData.instance.estilo_zapatos);
                                break;
                            case 7:
                                OpenItem(GameData.instance.estilo_trajes);
                                break;
                        }
                        break;
                    case 2:
                        switch (index2)
                        {
                            case 0:
                                OpenItem(GameData.instance.farmacia_medicinas);
                                break;
                            case 1:
                                OpenItem(GameData.instance.farmacia_remedios);
                                break;
                            case 2:
                                OpenItem(GameData.instance.farmacia_vitaminas);
                                break;
                            case 3:
                                OpenItem(GameData.instance.farmacia_vacunas);
                                break;
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Turns the pool off, then takes one object per enabled entry in array order; disabled entries
    /// leave no gap on screen.
    /// </summary>
    void OpenCategory(TiendaCategory[] cat)
    {
        AudioManager.instance.PlayUiSound(uiSound.Select);
        // The first open captures the start position, even a y of 0. Later opens scroll the
        // panel back to that position.
        if (categorieRect == null)
        {
            categorieRect = categoriasPanel.GetComponent<RectTransform>();
            categoriePanelInitialy = categorieRect.anchoredPosition.y;
        }
        else
            categorieRect.anchoredPosition = new Vector2(categorieRect.anchoredPosition.x, categoriePanelInitialy);

        ToggleRaycasts(true);
        categoriePool.TurnOffPool();
        for (int i = 0; i < cat.Length; i++)
        {
            if (cat[i].enabled)
            {
                GameObject temp = categoriePool.GetObject();
                temp.transform.SetParent(categoriasPanel.transform);
                temp.GetComponent<CategoriaUI>().SetCategory(cat[i].name, cat[i].openSection);
                temp.SetActive(true);
            }
        }
        categoriasPanel.SetActive(true);
        itemsPanel.SetActive(false);
    }

    void OpenItem(TiendaItem[] item)
    {
        AudioManager.instance.PlayUiSound(uiSound.Select);
        if (itemsRect == null)
        {
            itemsRect = itemsPanel.GetComponent<RectTransform>();
            itemPanelInitialy = itemsRect.anchoredPosition.y;
        }
        else
            itemsRect.anchoredPosition = new Vector2(itemsRect.anchoredPosition.x, itemPanelInitialy);

        ToggleRaycasts(false);
        itemPool.TurnOffPool();
        for (int i = 0; i < item.Length; i++)
        {
            if (item[i].enabled)
            {
                GameObject temp = itemPool.GetObject();
                temp.transform.SetParent(itemsPanel.transform);
                // i is the array index with disabled items included, so a codebar keeps pointing
                // at the same GameData entry; section "4" and i = 2 give "4_2".
                temp.GetComponent<ItemUI>().SetItem(item[i], ConcatenateCodeBar(itemStoreCodeBar, i.ToString()));
                temp.SetActive(true);
            }
        }
        categoriasPanel.SetActive(false);
        itemsPanel.SetActive(true);
    }

    /// <summary>
    /// Joins two parts with an underscore: "0_3" and "2" give "0_3_2".
    /// </summary>
    public string ConcatenateCodeBar(string string1, string string2)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(string1);
        sb.Append("_");
        sb.Append(string2);

        return sb.ToString();
    }

    /// <summary>
    /// Exactly one of the two panels' parent Images receives raycasts: the category one when
    /// isCategorie is true, the item one otherwise.
    /// </summary>
    void ToggleRaycasts(bool isCategorie)
    {
        itemsPanel.transform.parent.GetComponent<Image>().raycastTarget = !isCategorie;
        categoriasPanel.transform.parent.GetComponent<Image>().raycastTarget = isCategorie;
    }

    /// <summary>
    /// Returns the categorieSprites entry indexed by the matching StatusIcon value, or null for a
    /// type that no case handles.
    /// </summary>
    Sprite GetBenefitIcon(StatusTypes types)
    {
        Sprite sprite = null;
        switch (types)
        {
            case StatusTypes.Energia:
                sprite = categorieSprites[(int)StatusIcon.Energia];
                break;
            case StatusTypes.Estres:
                sprite = categorieSprites[(int)StatusIcon.Estres];
                break;
            case StatusTypes.Gobierno:
                sprite = categorieSprites[(int)StatusIcon.Gobierno];
                break;
            case StatusTypes.Hambre:
                sprite = categorieSprites[(int)StatusIcon.Hambre];
                break;
            case StatusTypes.Higiene:
                sprite = categorieSprites[(int)StatusIcon.Higiene];
                break;
            case StatusTypes.Salud:
                sprite = categorieSprites[(int)StatusIcon.Salud];
                break;
        }
        return sprite;
    }

    /// <summary>
    /// Parses every part of the codebar as an int; two parts fetch GameData.GetItem(a, b, -1) and
    /// three fetch GetItem(a, b, c), so "4_1" asks for (4, 1, -1).
    /// </summary>
    public void BuyOrSelect(string codebar)
    {
        string[] codes = codebar.Split('_');
        int[] index = new int[codes.Length];

        for (int i = 0; i < codes.Length; i++)
            index[i] = int.Parse(codes[i]);
        
        TiendaItem item;

        if (index.Length == 2)
        {
            item = GameData.instance.GetItem(index[0], index[1], -1);
        }
        else
            item = GameData.instance.GetItem(index[0], index[1], index[2]);

        //Compra. Revisa la clase GameManager y función TryToBuy
        if (GameManager.instance.coinMan.TryToBuy(item.price))
        {
            AudioManager.instance.PlayUiSound(uiSound.Buy);
            // Listeners hear of the purchase before the item reaches its zone's store; a failed
            // payment reaches them with false instead.
            if (onItemPurchased != null) onItemPurchased(item.belongsTo, true);
            switch (item.belongsTo)
            {
                // A shower head is selected as it is bought. The codebar "4_i" gives its place in regaderas.
                case Zone.Baño:
                    PlayerData.instance.selectedRegadera = index[1];
                    break;
                case Zone.Cocina:
                    DespensaManaager.instance.Buy(item);
                    break;
                // Vestidor and Balcon items are only paid for and announced here.
                case Zone.Vestidor:
                    break;
                case Zone.Botiquin:
                    BotiquinManager.instance.Buy(item);
                    break;
                case Zone.Balcon:
                    break;
            }
        }
        else if (onItemPurchased != null) onItemPurchased(item.belongsTo, false);
    }

    public void Return()
    {
        AudioManager.instance.PlayUiSound(uiSound.Close);
        OpenSection(previousSection);
    }
}
