/*
 * Builds the game's scenes in code each time SceneManager loads one by name. Register links eight
 * scene names to builder methods. The builders rely on small helpers that create plain or
 * RectTransform objects, attach components, fill their public fields and add persistent click
 * listeners. Objects made with Panel go into the panels set, which Player.Screen reads to report
 * what opened and closed. Asset builds a template object and hands it to Engine.MakeAsset, and
 * pools receive the result as their prefab. Loading makes the "Managers" root; Game builds the
 * main room, the pet, the canvas and the game manager; Vestidor and the five minigame builders
 * complete the set, the minigames sharing MinigameScreens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, as the scene files would hold them: the objects, the
/// components on them, the public fields wired and the buttons pointed at their methods.
/// </summary>
public static class Scenes
{
    /// <summary>Objects that the screen reports as opening and closing.</summary>
    public static readonly HashSet<GameObject> panels = new HashSet<GameObject>();

    /// <summary>
    /// The names here must match the ones passed to SceneManager.LoadScene. Player.Start loads
    /// "Loading" and then waits until "Game" is the active scene.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Loading", Loading);
        SceneManager.Register("Game", Game);
        SceneManager.Register("Vestidor", Vestidor);
        SceneManager.Register("minigame1", Minigame1);
        SceneManager.Register("minigame2", Minigame2);
        SceneManager.Register("minigame3", Minigame3);
        SceneManager.Register("minigame4", Minigame4);
        SceneManager.Register("minigame5", Minigame5);
    }

    // ---- helpers -------------------------------------------------------------------------

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        // A plain object without a RectTransform. Player's tap adds a UI hit only for
        // RectTransform objects, so the choice between Obj and Ui decides whether a tap reaches
        // the EventSystem.
        var go = new GameObject(name);
        return Place(go, parent, active);
    }

    static GameObject Ui(string name, GameObject parent = null, bool active = true)
    {
        // Passing typeof(RectTransform) gives the object a RectTransform as its transform, which
        // makes it a UI object for tap and for the screen walk.
        var go = new GameObject(name, typeof(RectTransform));
        return Place(go, parent, active);
    }

    static GameObject Place(GameObject go, GameObject parent, bool active)
    {
        // The parent is set before SetActive, so an object built inactive under an active parent
        // still starts hidden.
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Unlike Ui, a panel starts inactive by default. Adding it to panels makes Screen report
    /// "[name opened]" when it becomes active in the hierarchy and "[name closed]" when it stops.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active = false)
    {
        GameObject go = Ui(name, parent, active);
        panels.Add(go);
        return go;
    }

    /// <summary>
    /// Extension shorthand for AddComponent that every builder uses, so that chains such as
    /// Obj(...).Add&lt;T&gt;() read in one line.
    /// </summary>
    static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // The text defaults to empty, and Screen ignores empty texts, so a label stays unreported
        // until game code sets it.
        Text t = Ui(name, parent).Add<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent) { return Ui(name, parent).Add<Image>(); }

    static Button Btn(string name, GameObject parent, UnityAction onClick, string label = null)
    {
        GameObject go = Ui(name, parent);
        // Each button gets an Image on the same object, so FindButton can also match it by sprite
        // name.
        go.Add<Image>();
        Button b = go.Add<Button>();
        // onClick may be null for buttons whose listeners are added later, such as the zone and
        // item arrows, whose listeners are added once the game manager exists.
        if (onClick != null) b.onClick.AddPersistentListener(onClick);
        // The label is a child named name + "Label". FindButton matches its text and then walks up
        // to this button, so "press Cerrar" finds a close button by its caption.
        if (label != null) Label(name + "Label", go, label);
        return b;
    }

    static Button Closer(string name, GameObject panel, string label)
    {
        // Hides the given panel on click, which Screen then reports as "[panel closed]". Further
        // listeners can be added to the returned button.
        return Btn(name, panel, () => panel.SetActive(false), label);
    }

    static GameObject Asset(string name, Action<GameObject> build, bool ui = true)
    {
        // ui defaults to true, so a prefab is a UI object unless the caller passes false, as every
        // non-UI minigame object does.
        GameObject go = ui ? Ui(name) : Obj(name);
        build(go);
        // build fills in the fresh object first, and the pool receives the object that MakeAsset
        // returns.
        return Engine.MakeAsset(go);
    }

    static Pool NewPool(string name, GameObject prefab)
    {
        Pool pool = Obj(name).Add<Pool>();
        pool.prefab = prefab;
        return pool;
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        var sprites = new Sprite[count];
        // Sprites are named prefix plus index: Sprites("Action", 7) gives Action0 to Action6, and
        // that name is what Screen prints in brackets.
        for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = prefix + i };
        return sprites;
    }

    /// <summary>Gives every AudioClip[] field of the component one blank clip.</summary>
    static void Clips(Component c)
    {
        // Looks at every public field by reflection. Each field of type AudioClip[] gets a
        // one-element array holding a clip named after that field; fields of any other type are
        // left as they are.
        foreach (var f in c.GetType().GetFields())
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(c, new[] { new AudioClip { name = f.Name } });
    }

    /// <summary>The pet's clothes: one object per style, each shown or hidden by PejeClothManager.</summary>
    static PejeClothManager Dressable(GameObject pet)
    {
        // The clothes are built as child pieces of the pet. They are Panel objects, so they start
        // hidden, and putting one on shows up on screen as "[piece opened]".
        PejeClothManager cloths = pet.Add<PejeClothManager>();
        cloths.bodyRend = Obj("BodyMesh", pet).Add<SkinnedMeshRenderer>();
        // A Material built with a null shader, the same form used for every material in these
        // scenes.
        cloths.bodyRend.sharedMaterial = new Material((Shader)null);
        cloths.bodyTransparency = new[] { new Texture2D { name = "BodyTransparency" } };
        // Sensura is a plain inactive object, not a panel, so Screen does not report it opening or
        // closing.
        cloths.sensura = Obj("Sensura", pet, false);
        // Seven tops, four bottoms and five shoes. The material arrays built below have the same
        // sizes, 7, 4 and 5, one material per style.
        cloths.tops = Pieces(pet, "clothTopPlayeras", "clothTopCamisas", "clothTopZombie", "clothTopCamison", "clothTopChaleco", "clothTopSaco", "clothTopChiken");
        cloths.bottom = Pieces(pet, "clothBottomPantalon", "clothBottomZombie", "clothBottomBermudas", "clothBottomShort");
        cloths.shoes = Pieces(pet, "clothShoesZapatos", "clothShoesTenis", "clothShoesBotas", "clothShoesChanclas", "clothShoesChicken");
        // Range(1, 25) yields 1 to 25, giving Hat1 to Hat25.
        cloths.hats = Pieces(pet, Enumerable.Range(1, 25).Select(i => "Hat" + i).ToArray());
        // Called with no names, this gives an empty collar array.
        cloths.collares = Pieces(pet);
        // One name gives a one-element array, and [0] takes that single glasses object.
        cloths.glasses = Pieces(pet, "Glasses")[0];
        cloths.topsMaterials = Materials(7);
        cloths.botsMaterials = Materials(4);
        cloths.shoesMaterials = Materials(5);
        cloths.glassMaterial = new Material((Shader)null);
        return cloths;
    }

    static GameObject[] Pieces(GameObject parent, params string[] names)
    {
        // Every piece is an inactive panel under parent, returned in the order the names were
        // given.
        return names.Select(n => Panel(n, parent)).ToArray();
    }

    static Material[] Materials(int count)
    {
        var materials = new Material[count];
        for (int i = 0; i < count; i++) materials[i] = new Material((Shader)null);
        return materials;
    }

    static Camera Cam(string name, bool enabled)
    {
        GameObject go = Obj(name);
        // Every camera is tagged MainCamera, including those that start disabled.
        go.tag = "MainCamera";
        Camera cam = go.Add<Camera>();
        cam.enabled = enabled;
        return cam;
    }

    static GameObject Touchable(string name, string tag, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        // The tag and a BoxCollider let a tap command register a physics hit on this object.
        go.tag = tag;
        go.Add<BoxCollider>();
        return go;
    }

    // ---- Loading: the persistent root -----------------------------------------------------

    static void Loading()
    {
        // The persistent root: data, colours, audio, images and phrases all live on "Managers" or
        // on its children.
        GameObject root = Obj("Managers");
        SceneControl control = root.Add<SceneControl>();
        control.membrana = Obj("Membrana", root).Add<Animator>();

        PlayerData player = root.Add<PlayerData>();
        ClothColors colors = root.Add<ClothColors>();
        // Colour channels are in 0 to 1. For example, (0.76, 0.6, 0.42) is about 194, 153 and 107
        // in 0 to 255.
        colors.cafeClaro = new Color(0.76f, 0.6f, 0.42f);
        colors.cafeObscuro = new Color(0.4f, 0.26f, 0.13f);
        colors.verdeClaro = new Color(0.56f, 0.93f, 0.56f);
        colors.verdeFuerte = new Color(0, 0.5f, 0);
        colors.verdeAzul = new Color(0, 0.5f, 0.5f);
        colors.beige = new Color(0.96f, 0.96f, 0.86f);
        colors.colorVino = new Color(0.5f, 0, 0.13f);
        colors.amarillo = new Color(1, 0.9f, 0);
        colors.rojo = new Color(0.9f, 0.1f, 0.1f);
        colors.naranja = new Color(1, 0.55f, 0);
        colors.grisClaro = new Color(0.8f, 0.8f, 0.8f);
        colors.grisFuerte = new Color(0.35f, 0.35f, 0.35f);
        colors.negro = Color.black;
        colors.rosaClaro = new Color(1, 0.75f, 0.8f);
        colors.rosaFuerte = new Color(1, 0.08f, 0.58f);
        colors.morado = new Color(0.5f, 0, 0.5f);
        player.clothColors = colors;
        player.notifications = root.Add<NotificationPredictions>();
        // Hours for one point lost (or, asleep, energy gained).
        player.saludDivider = 0.05f;
        player.higieneDivider = 0.02f;
        player.estresDivider = 0.03f;
        player.energiaDivider = 0.04f;
        player.sleepingDivider = 0.01f;
        player.gobiernoDivider = 0.05f;
        player.hambreDivider = 0.02f;

        // GameData, like ImageLoader below, is added with no fields set.
        root.Add<GameData>();
        AudioManager audio = root.Add<AudioManager>();
        audio.uiSource = Obj("UiSource", root).Add<AudioSource>();
        audio.voiceSource = Obj("VoiceSource", root).Add<AudioSource>();
        audio.sfxSource = Obj("SfxSource", root).Add<AudioSource>();
        // Fills every AudioClip[] field on the audio manager with one blank clip.
        Clips(audio);
        root.Add<ImageLoader>();
        GameObject frases = Obj("Frases", root);
        frases.Add<AudioSource>();
        // The phrases component gets the same blank clips, with an AudioSource beside it on the
        // same object.
        Clips(frases.Add<PejeFrasesManager>());
    }

    // ---- Game ------------------------------------------------------------------------------

    static void Game()
    {
        // World: cameras, the pet, the rooms' touchable objects.
        GameObject helpers = Obj("Helpers");
        // DefaultPos keeps its default local position, while the other positions are moved to
        // their places under Helpers.
        Transform defaultPos = Obj("DefaultPos", helpers).transform;
        Transform layPos = Obj("LayPos", helpers).transform;
        Transform sleepPos = Obj("SleepPos", helpers).transform;
        Transform showerPos = Obj("ShowerPos", helpers).transform;
        Transform consultaPos = Obj("ConsultaPos", helpers).transform;
        Transform balconPos = Obj("BalconPos", helpers).transform;
        layPos.localPosition = new Vector3(40, 0, 2);
        sleepPos.localPosition = new Vector3(40, 0.5f, 2);
        showerPos.localPosition = new Vector3(50, 0, 0);
        consultaPos.localPosition = new Vector3(0, 0, 1);
        balconPos.localPosition = new Vector3(20, 0, 3);

        // Only the main camera starts enabled. All three cameras are also given to CameraManager
        // further down.
        Camera mainCam = Cam("MainCamera", true);
        Camera showerCam = Cam("ShowerCamera", false);
        Camera sleepCam = Cam("SleepCamera", false);
        CameraBehavior cameraBehavior = mainCam.gameObject.Add<CameraBehavior>();
        cameraBehavior.sectionsWith = 10;
        cameraBehavior.timeToChange = 0.5f;
        cameraBehavior.showerPos = showerPos;

        GameObject pejeGo = Obj("Peje");
        // Player's drag uses the first object with this tag as its drop target, so the pet must
        // keep it.
        pejeGo.tag = "peje";
        pejeGo.layer = LayerMask.NameToLayer("Character");
        pejeGo.Add<SphereCollider>();
        pejeGo.Add<AudioSource>();
        pejeGo.Add<Animator>();
        // Head and Body are tagged, collidable children that taps can hit separately from the
        // pet's sphere collider.
        Touchable("Head", "Head", pejeGo);
        Touchable("Body", "Body", pejeGo);
        GameObject eyesGo = Obj("Eyes", pejeGo);
        // PejeEyes sits on the pet, while the animator and renderer it drives live on the Eyes
        // child.
        PejeEyes eyes = pejeGo.Add<PejeEyes>();
        eyes.anim = eyesGo.Add<Animator>();
        eyes.rend = eyesGo.Add<MeshRenderer>();
        eyes.rend.sharedMaterial = new Material((Shader)null);
        // minBlinkTime is 2 and maxBlinkTime is 6.
        eyes.minBlinkTime = 2;
        eyes.maxBlinkTime = 6;
        PejeAnimationManager anims = pejeGo.Add<PejeAnimationManager>();
        PejePositionsManager posi = pejeGo.Add<PejePositionsManager>();
        posi.defaultHelper = defaultPos;
        posi.layHelper = layPos;
        posi.sleepHelper = sleepPos;
        posi.showerHelper = showerPos;
        posi.consultaHelper = consultaPos;
        posi.balconHelper = balconPos;
        Dressable(pejeGo);
        PejeHumorManager humor = pejeGo.Add<PejeHumorManager>();
        Peje peje = pejeGo.Add<Peje>();
        peje.posi = posi;
        peje.humor = humor;
        HittingPeje hitting = pejeGo.Add<HittingPeje>();
        // The three hits are panels, so Screen reports them appearing. Each has a DisableTimer of
        // 0.5.
        hitting.hits = Pieces(pejeGo, "Hit1", "Hit2", "Hit3");
        foreach (GameObject hit in hitting.hits) hit.Add<DisableTimer>().disableTime = 0.5f;
        hitting.hitSounds = new[] { new AudioClip { name = "Hit" } };
        cameraBehavior.peje = pejeGo.transform;

        // The room objects are found by their tags; each has a BoxCollider that taps can hit.
        Touchable("Shower", "shower");
        Touchable("Bed", "bed");
        Touchable("Consultorio", "consultorio");
        Touchable("Faucet", "Faucet");
        Obj("Clicker").Add<Clicker>();

        GameObject ambience = Obj("CityAmbience");
        CityAmbienceController city = ambience.Add<CityAmbienceController>();
        city.musicSource = ambience.Add<AudioSource>();
        city.source = ambience.Add<AudioSource>();
        city.attenuance = 0.2f;
        city.lerpSpeed = 1;

        GameObject bath = Obj("Bath");
        BathManager bathManager = bath.Add<BathManager>();
        bathManager.water = Obj("Water", bath).Add<ParticleSystem>();
        Obj("HealthControl").Add<HealthControl>();
        Obj("Journal").Add<Journal>();

        // Pools and their prefabs.
        Pool categoriePool = NewPool("CategoriePool", Asset("Categoria", go =>
        {
            CategoriaUI c = go.Add<CategoriaUI>();
            go.Add<Image>();
            c.button = go.Add<Button>();
            c.icon = Img("CategoriaIcon", go);
            c.name = Label("CategoriaName", go);
        }));
        Pool itemPool = NewPool("ItemPool", Asset("Item", go =>
        {
            ItemUI i = go.Add<ItemUI>();
            go.Add<Image>();
            i.button = go.Add<Button>();
            i.name = Label("ItemName", go);
            i.icon = Img("ItemIcon", go);
            i.price = Label("ItemPrice", go);
            i.benefit = Label("ItemBenefit", go);
            i.benefitIcon = Img("ItemBenefitIcon", go);
        }));
        Pool recetaPool = NewPool("RecetaPool", Asset("Receta", go =>
        {
            ItemReceta r = go.Add<ItemReceta>();
            r.icon = Img("RecetaIcon", go);
            r.name = Label("RecetaName", go);
            r.quantity = Label("RecetaQuantity", go);
        }));
        Pool statusNotifPool = NewPool("StatusNotifPool", Asset("StatusNotif", go =>
        {
            // A status notice is a Text with a DisableTimer of 2.
            go.Add<Text>();
            go.Add<DisableTimer>().disableTime = 2;
        }));

        // The canvas.
        GameObject canvas = Ui("Canvas");
        // GameManager is a plain root object, not under the canvas. Its components are added near
        // the end, once the UI they reference exists.
        GameObject managers = Obj("GameManager");
        GeneralUI generalUI = Ui("GeneralUI", canvas).Add<GeneralUI>();
        generalUI.statusProgressNotif = statusNotifPool;
        generalUI.stars = Ui("Stars", canvas).Add<ParticleSystem>();
        generalUI.zote = new Sprite { name = "zote" };

        // The zone selector is a panel that starts active. Its arrows get their listeners at the
        // end of this method.
        GameObject zoneSelectorGo = Panel("ZoneSelector", canvas, true);
        ZoneSelector zoneSelector = zoneSelectorGo.Add<ZoneSelector>();
        zoneSelector.title = Label("ZoneTitle", zoneSelectorGo);
        Button zoneLeft = Btn("ZoneLeft", zoneSelectorGo, null);
        Button zoneRight = Btn("ZoneRight", zoneSelectorGo, null);
        zoneSelector.leftArrow = zoneLeft.gameObject;
        zoneSelector.rightArrow = zoneRight.gameObject;
        generalUI.zoneSelector = zoneSelectorGo;
        generalUI.zoneLeftArrow = zoneLeft.gameObject;
        generalUI.zoneRightArrow = zoneRight.gameObject;

        GameObject pergamino = Ui("Pergamino", canvas);
        generalUI.pergaminoMiddle = pergamino;
        // Icon is an active panel that holds the DraggableIcon, so the command "drag Icon" finds
        // it by name.
        GameObject icon = Panel("Icon", pergamino, true);
        Image iconImage = icon.Add<Image>();
        MiddleIconDisplay middle = icon.Add<MiddleIconDisplay>();
        middle.icon = iconImage;
        DraggableIcon draggable = icon.Add<DraggableIcon>();
        Text itemName = Label("ItemSelected", pergamino);
        middle.title = itemName;
        Button itemLeft = Btn("ItemLeft", pergamino, null);
        Button itemRight = Btn("ItemRight", pergamino, null);
        generalUI.centralIcon = icon;
        generalUI.centralIconText = itemName.gameObject;
        generalUI.leftArrow = itemLeft.gameObject;
        generalUI.rightArrow = itemRight.gameObject;

        // The general button starts hidden. Its Button is added directly rather than through Btn,
        // so it has no Image of its own and no caption child.
        GameObject generalButtonGo = Panel("GeneralButton", canvas);
        GeneralButton generalButton = generalButtonGo.Add<GeneralButton>();
        generalButton.button = generalButtonGo.Add<Button>();
        generalButtonGo.Add<Animator>();
        generalButton.title = Label("GeneralButtonTitle", generalButtonGo);
        generalButton.icon = Img("GeneralButtonIcon", generalButtonGo);
        generalButton.actionIcons = Sprites("Action", 7);
        generalUI.generalButton = generalButtonGo;

        // Matched as "press Tienda" through its label, or by the name "TiendaButton". Its click
        // opens the store, wired at the end.
        Button tiendaButton = Btn("TiendaButton", canvas, null, "Tienda");
        tiendaButton.gameObject.Add<Animator>();
        generalUI.tienda = tiendaButton.gameObject;

        GameObject coins = Ui("Coins", canvas);
        CoinDisplay coinDisplay = coins.Add<CoinDisplay>();
        coins.Add<Animator>();
        coinDisplay.coinDisplay = Label("CoinText", coins);
        generalUI.coinPanel = coins;

        GameObject waiting = Ui("WaitingBar", canvas);
        waiting.Add<Image>();
        WaitingBar waitingBar = waiting.Add<WaitingBar>();
        waitingBar.fill = Img("WaitingFill", waiting);
        waitingBar.title = Label("WaitingTitle", waiting);

        GameObject confirmationGo = Panel("Confirmation", canvas);
        Confirmation confirmation = confirmationGo.Add<Confirmation>();
        confirmation.title = Label("ConfirmationTitle", confirmationGo);
        // The No button has two listeners that run in the order added: the confirmation is
        // cancelled first, then the panel is hidden.
        Button no = Btn("No", confirmationGo, generalUI.CancelConfirmation);
        no.onClick.AddPersistentListener(() => confirmationGo.SetActive(false));
        confirmation.negativeButtonTxt = Label("NoLabel", no.gameObject);
        // The Si button hides the panel; its caption is added separately as SiLabel so the
        // confirmation can set that text.
        confirmation.confirmBtn = Closer("Si", confirmationGo, null);
        confirmation.positiveButtonTxt = Label("SiLabel", confirmation.confirmBtn.gameObject);
        generalUI.confirmation = confirmationGo;

        GameObject adviceGo = Panel("Advice", canvas);
        Advice advice = adviceGo.Add<Advice>();
        advice.desc = Label("AdviceText", adviceGo);
        // The Advice OK button closes the panel, and its caption text is held by advice.btnText.
        advice.btnText = Label("AdviceOkLabel", Closer("AdviceOk", adviceGo, null).gameObject);
        generalUI.advice = adviceGo;

        GameObject notifPanel = Panel("NotificationPanel", canvas);
        NotificationManager notifications = Ui("Notifications", canvas).Add<NotificationManager>();
        notifications.notificationPanel = notifPanel;
        // Notification0 to Notification5.
        notifications.notificationImages = Sprites("Notification", 6);
        GameObject notifGo = Ui("Notification", notifPanel);
        Notification notification = notifGo.Add<Notification>();
        // The notification itself is clickable, and a click calls TaskOnClick.
        notifGo.Add<Button>().onClick.AddPersistentListener(notification.TaskOnClick);
        notification.title = Label("NotificationTitle", notifGo);
        notification.desc = Label("NotificationText", notifGo);
        notification.points = Label("NotificationPoints", notifGo);
        notification.img = Img("NotificationImage", notifGo);
        notifications.notification = notification;
        generalUI.notifications = notifications;

        // The minigame list and the purchase prompt both start hidden. Each has a closing button.
        GameObject minigames = Panel("Minijuegos", canvas);
        Closer("CloseMinijuegos", minigames, "Cerrar");
        generalUI.minigamesWindow = minigames;
        GameObject buyMinigame = Panel("ComprarMinijuego", canvas);
        MinigameBuyConfirmation buyConfirmation = buyMinigame.Add<MinigameBuyConfirmation>();
        buyConfirmation.price = Label("PrecioMinijuego", buyMinigame);
        Closer("Cancelar", buyMinigame, "Cancelar");

        // Status bars, status sheet and level.
        GameObject bars = Ui("StatusBars", canvas);
        StatusUIManager statusUi = bars.Add<StatusUIManager>();
        statusUi.updatingTime = 1;
        statusUi.saludBar = Img("SaludBar", bars);
        statusUi.higieneBar = Img("HigieneBar", bars);
        statusUi.estresBar = Img("EstresBar", bars);
        statusUi.energiaBar = Img("EnergiaBar", bars);
        statusUi.gobiernoBar = Img("GobiernoBar", bars);
        statusUi.hambreBar = Img("HambreBar", bars);
        Obj("StatusManager").Add<StatusManager>().statusUiManager = statusUi;

        GameObject sheet = Panel("StatusWindow", canvas);
        // The lambda captures sheet, so pressing Estado opens the status window.
        Btn("Estado", canvas, () => sheet.SetActive(true), "Estado");
        StatusWindow window = sheet.Add<StatusWindow>();
        window.lvl = Label("SheetLvl", sheet);
        window.sueldoActual = Label("SheetSueldo", sheet);
        window.sueldoSig = Label("SheetSueldoSig", sheet);
        window.xp = Label("SheetXp", sheet);
        window.salud = Label("SheetSalud", sheet);
        window.hambre = Label("SheetHambre", sheet);
        window.gobierno = Label("SheetGobierno", sheet);
        window.relajacion = Label("SheetRelajacion", sheet);
        window.energia = Label("SheetEnergia", sheet);
        window.higiene = Label("SheetHigiene", sheet);
        window.humor = Label("SheetHumor", sheet);
        Closer("CloseEstado", sheet, "Cerrar");

        // The level-up screen is a hidden panel that LevelUpManager is given, with an Ok button
        // that closes it.
        GameObject levelUpGo = Panel("LevelUpScreen", canvas);
        LevelUpScreen levelUpScreen = levelUpGo.Add<LevelUpScreen>();
        levelUpScreen.lvl = Label("LevelUpLvl", levelUpGo);
        levelUpScreen.newSalario = Label("LevelUpSalario", levelUpGo);
        Closer("LevelUpOk", levelUpGo, "Ok");
        GameObject level = Ui("Level", canvas);
        LevelUpManager levelUp = level.Add<LevelUpManager>();
        levelUp.music = city;
        levelUp.levelUpScreen = levelUpGo;
        levelUp.currentLvlTxt = Label("Nivel", level);
        levelUp.lvlBar = Img("LvlBar", level);
        levelUp.sueldoDisplay = Label("Sueldo", level);

        // Shop.
        GameObject store = Panel("Tienda", canvas);
        TiendaManager tienda = store.Add<TiendaManager>();
        GameObject categoriasScroll = Ui("CategoriasScroll", store);
        categoriasScroll.Add<Image>();
        tienda.categoriasPanel = Ui("CategoriasPanel", categoriasScroll);
        GameObject itemsScroll = Ui("ItemsScroll", store);
        itemsScroll.Add<Image>();
        tienda.itemsPanel = Ui("ItemsPanel", itemsScroll);
        tienda.proximamente = Panel("Proximamente", store);
        Label("ProximamenteText", tienda.proximamente, "Próximamente");
        Closer("ProximamenteOk", tienda.proximamente, "Ok");
        tienda.returnArrow = Btn("Regresar", store, tienda.Return).gameObject;
        Closer("CerrarTienda", store, "Cerrar");
        tienda.categoriePool = categoriePool;
        tienda.itemPool = itemPool;
        // Status0 to Status5.
        tienda.categorieSprites = Sprites("Status", 6);

        GameObject prescriptionGo = Panel("Prescription", canvas);
        Prescription prescription = prescriptionGo.Add<Prescription>();
        prescription.recetaPool = recetaPool;
        prescription.diagnostico = Label("Diagnostico", prescriptionGo);
        prescription.listaPanel = Ui("Lista", prescriptionGo);
        Closer("CerrarReceta", prescriptionGo, "Cerrar");

        // Soap is a plain inactive object, so it is not reported. It shares the central icon and
        // the DraggableIcon with the item selector.
        GameObject soapGo = Obj("Soap", null, false);
        SoapBehavior soap = soapGo.Add<SoapBehavior>();
        soap.touchCam = showerCam;
        soap.soapIcon = iconImage;
        soap.draggable = draggable;
        soap.bubbles = Obj("Bubbles", soapGo).Add<ParticleSystem>();

        GameObject tutorialGo = Panel("Tutorial", canvas);
        TutorialManager tutorial = tutorialGo.Add<TutorialManager>();
        // FlechaDrag is inactive but built with Ui, not Panel, so Screen does not report it.
        tutorial.flechaDrag = Ui("FlechaDrag", tutorialGo, false);
        tutorial.tiendaButtonAnim = tiendaButton.GetComponent<Animator>();
        tutorial.generalButtonAnim = generalButtonGo.GetComponent<Animator>();
        // The zone arrows get their animators here, when the tutorial is wired.
        tutorial.rightArrowButtonAnim = zoneRight.gameObject.Add<Animator>();
        tutorial.leftArrowButtonAnim = zoneLeft.gameObject.Add<Animator>();
        // The instructions window is a panel that starts active inside the hidden tutorial panel,
        // so it only counts as open once Tutorial is active.
        tutorial.ventanaInstrucciones = Panel("Instrucciones", tutorialGo, true);
        tutorial.instructions = Label("InstruccionesText", tutorial.ventanaInstrucciones);

        // The game manager and the components beside it.
        GameManager gm = managers.Add<GameManager>();
        BotiquinManager botiquin = managers.Add<BotiquinManager>();
        DespensaManaager despensa = managers.Add<DespensaManaager>();
        managers.Add<TasteControl>();
        managers.Add<GobiernoMannager>();
        CameraManager cameras = managers.Add<CameraManager>();
        cameras.mainCam = mainCam;
        cameras.showerCam = showerCam;
        cameras.sleepCam = sleepCam;
        // The assignment both stores the RelaxManager on gm and keeps a local reference for the
        // wiring below.
        RelaxManager relax = gm.relaxManager = managers.Add<RelaxManager>();
        relax.buyMinigameConfirm = buyConfirmation;
        Btn("Comprar", buyMinigame, relax.Buy, "Comprar");
        string[] titles = { "Abrazos no balazos", "Frijol sin gorgojo", "La Pejemoña", "Tren Maya", "Flappy Ganso" };
        // Only minigames 4 and 5 have locks, so the array has two slots.
        relax.locks = new GameObject[2];
        for (int i = 1; i <= 5; i++)
        {
            // Copied into a fresh local so that each lambda keeps its own number, not the loop
            // variable's final value.
            int minigame = i;
            // For example, i = 1 gives "Minijuego1" with the caption "Abrazos no balazos", which
            // calls LoadMinigame(1).
            Button b = Btn("Minijuego" + i, minigames, () => relax.LoadMinigame(minigame), titles[i - 1]);
            if (i < 4) continue;
            // i = 4 fills locks[0] with "Candado4", and i = 5 fills locks[1]. The locks are active
            // panels on their buttons.
            relax.locks[i - 4] = Panel("Candado" + i, b.gameObject, true);
            relax.locks[i - 4].Add<LockScript>().minigameIndex = i;
        }
        // The first-aid and pantry managers share one central icon, one pair of arrows and one
        // item name.
        botiquin.panelIcon = despensa.panelIcon = icon;
        botiquin.leftArrow = despensa.leftArrow = itemLeft.gameObject;
        botiquin.rightArrow = despensa.rightArrow = itemRight.gameObject;
        botiquin.itemName = despensa.itemName = itemName.gameObject;
        gm.currentZone = 1;
        gm.tutorial = tutorialGo;
        gm.cityAmbience = city;
        gm.coinMan = coinDisplay;
        gm.waitingBar = waitingBar;
        gm.generalUI = generalUI;
        gm.zoneSelector = zoneSelector;
        gm.cameraBehavior = cameraBehavior;
        gm.peje = peje;
        gm.store = store;
        gm.prescription = prescriptionGo;
        gm.soap = soapGo;

        // These listeners are added last because they need gm, which exists only after the canvas
        // is built.
        zoneLeft.onClick.AddPersistentListener(() => gm.ChangeZone(false));
        zoneRight.onClick.AddPersistentListener(() => gm.ChangeZone(true));
        itemLeft.onClick.AddPersistentListener(() => gm.ItemSelectorArrowClicked(false));
        itemRight.onClick.AddPersistentListener(() => gm.ItemSelectorArrowClicked(true));
        tiendaButton.onClick.AddPersistentListener(gm.OpenStore);
    }

    // ---- Vestidor: the wardrobe -------------------------------------------------------------

    static void Vestidor()
    {
        // The wardrobe scene builds its own camera and a new, untagged "Peje" that carries only
        // the clothing setup.
        Cam("MainCamera", true);
        PejeClothManager cloths = Dressable(Obj("Peje"));

        // Each pool prefab wires its own button to ClickedButton when the asset is built.
        Pool styles = NewPool("StylePool", Asset("StyleButton", go =>
        {
            ClothStyleButton b = go.Add<ClothStyleButton>();
            go.Add<Button>().onClick.AddPersistentListener(b.ClickedButton);
            b.icon = Img("StyleIcon", go);
        }));
        Pool colours = NewPool("ColorPool", Asset("ColorButton", go =>
        {
            ClothColorButton b = go.Add<ClothColorButton>();
            go.Add<Button>().onClick.AddPersistentListener(b.ClickedButton);
            b.icon = Img("ColorIcon", go);
            b.price = Label("ColorPrice", go);
            // The colour button's lock is a Ui object that starts active, not a panel, so Screen
            // does not report it.
            b.lockIcon = Ui("Candado", go);
        }));

        GameObject canvas = Ui("Canvas");
        GameObject manager = Obj("Manager");
        VestidorUIManager ui = manager.Add<VestidorUIManager>();
        VestidorManager vestidor = manager.Add<VestidorManager>();
        vestidor.clothManager = cloths;
        vestidor.stars = Ui("Stars", canvas).Add<ParticleSystem>();
        GameObject coins = Ui("CoinDisplay", canvas);
        coins.Add<Animator>();
        vestidor.coinDisplay = coins.Add<CoinDisplay>();
        vestidor.coinDisplay.coinDisplay = Label("CoinText", coins);

        string[] categories = { "Superior", "Inferior", "Zapatos", "Sombreros", "Collares", "Lentes" };
        // One button per category, passing its index: "Superior" selects 0 and "Lentes" selects 5.
        for (int i = 0; i < categories.Length; i++)
        {
            // A per-iteration copy, so each button keeps its own index.
            int category = i;
            Btn(categories[i], canvas, () => vestidor.SelectCategory(category), categories[i]);
        }
        // The style, colour and price panels start hidden.
        ui.stylePanel = Panel("Estilos", canvas);
        ui.styleParent = Ui("EstilosLista", ui.stylePanel);
        ui.colorPanel = Panel("Colores", canvas);
        ui.colorParent = Ui("ColoresLista", ui.colorPanel);
        ui.styleButton = styles;
        ui.colorButton = colours;
        ui.priceTable = Panel("Precios", canvas);
        ui.topPrice = Label("PrecioSuperior", ui.priceTable);
        ui.botPrice = Label("PrecioInferior", ui.priceTable);
        ui.shoesPrice = Label("PrecioZapatos", ui.priceTable);
        ui.hatPrice = Label("PrecioSombrero", ui.priceTable);
        ui.glassPrice = Label("PrecioLentes", ui.priceTable);
        ui.totalPrice = Label("PrecioTotal", ui.priceTable);
        // Comprar and Palacio are wired straight to VestidorManager.
        Btn("Comprar", ui.priceTable, vestidor.Buy, "Comprar");
        Btn("Palacio", canvas, vestidor.GoToPalacio, "Palacio");
    }

    // ---- Minigames ----------------------------------------------------------------------------

    /// <summary>The screens every minigame shares: score, rules, end of game and coins.</summary>
    static Minigame1UI MinigameScreens(GameObject canvas, UnityAction start, UnityAction replay, UnityAction palacio, out CoinDisplay coins)
    {
        // The camera sits at z = -10, facing the play area.
        Cam("MainCamera", true).transform.position = new Vector3(0, 0, -10);
        Minigame1UI ui = Ui("MinigameUI", canvas).Add<Minigame1UI>();
        ui.score = Label("Puntos", canvas, "0");
        // The rules panel starts active and has its own Animator.
        GameObject rulesGo = Panel("Reglas", canvas, true);
        RulesScren rules = rulesGo.Add<RulesScren>();
        ui.rulesScreen = rulesGo.Add<Animator>();
        rules.title = Label("ReglasTitulo", rulesGo);
        rules.rules = Label("ReglasTexto", rulesGo);
        rules.instructions = Label("ReglasInstrucciones", rulesGo);
        rules.best = Label("Record", rulesGo);
        // Jugar runs three listeners in order: ui.StartGame, the minigame's own start, then
        // rules.StartGame.
        Button play = Btn("Jugar", rulesGo, ui.StartGame, "Jugar");
        play.onClick.AddPersistentListener(start);
        play.onClick.AddPersistentListener(rules.StartGame);
        // The end screen is hidden at first. The new-record panel inside it is hidden too.
        ui.EndGameScreen = Panel("FinDelJuego", canvas);
        ui.finalScore = Label("PuntajeFinal", ui.EndGameScreen);
        ui.newRecord = Panel("NuevoRecord", ui.EndGameScreen);
        Btn("Repetir", ui.EndGameScreen, replay, "Repetir");
        Btn("Palacio", ui.EndGameScreen, palacio, "Palacio");
        // The coin display is passed back through out, so each minigame stores it in its own
        // coinDisplay field.
        GameObject coinsGo = Ui("CoinDisplay", canvas);
        coinsGo.Add<Animator>();
        coins = coinsGo.Add<CoinDisplay>();
        coins.coinDisplay = Label("CoinText", coinsGo);
        return ui;
    }

    /// <summary>
    /// A scene object with a tag and one component of type T, such as a collider.
    /// </summary>
    static GameObject Thing<T>(string name, string tag, GameObject parent = null) where T : Component
    {
        GameObject go = Obj(name, parent);
        go.tag = tag;
        go.Add<T>();
        return go;
    }

    /// <summary>
    /// A non-UI asset that falls: MovingElement has speed 1.5 and minYValue -6. more runs last, so
    /// it can read the components already added.
    /// </summary>
    static GameObject Falling<T>(string name, string tag, bool sendEvent, Action<GameObject> more = null) where T : Component
    {
        return Asset(name, go =>
        {
            go.tag = tag;
            go.Add<T>();
            MovingElement m = go.Add<MovingElement>();
            m.speed = 1.5f;
            m.minYValue = -6;
            m.sendEvent = sendEvent;
            more?.Invoke(go);
        }, false);
    }

    /// <summary>
    /// Minigame1 uses 2D colliders. Only the hearts send an event.
    /// </summary>
    static void Minigame1()
    {
        Minigame1 game = Obj("Minigame").Add<Minigame1>();
        game.ui = MinigameScreens(Ui("Canvas"), game.StartGame, game.Replay, game.GoToPalacio, out game.coinDisplay);
        game.objectPools = new[]
        {
            NewPool("Corazones", Falling<Collider2D>("Corazon", "Hearth", true)),
            NewPool("Balas", Falling<Collider2D>("Bala", "Bullet", false)),
            NewPool("Monedas", Falling<Collider2D>("Moneda", "Coin", false)),
        };
        Canasta basket = Thing<Collider2D>("Canasta", "Untagged").Add<Canasta>();
        basket.manager = game;
        // Camera.main resolves here because MinigameScreens has already created an enabled,
        // MainCamera-tagged camera in this scene.
        basket.mainCam = Camera.main;
    }

    /// <summary>
    /// Minigame2 uses sphere colliders. Only the bugs send an event.
    /// </summary>
    static void Minigame2()
    {
        Minigame2 game = Obj("Minigame").Add<Minigame2>();
        game.ui = MinigameScreens(Ui("Canvas"), game.StartGame, game.Replay, game.GoToPalacio, out game.coinDisplay);
        game.objectPools = new[]
        {
            NewPool("Bichos", Falling<SphereCollider>("Bicho", "Bullet", true, go =>
            {
                Oscilate oscilate = go.Add<Oscilate>();
                oscilate.freq = 2;
                oscilate.amplitude = 1;
                GameObject bug = Obj("Gorgojo", go);
                bug.Add<Animator>();
                Gorgojo gorgojo = bug.Add<Gorgojo>();
                // The bug's Gorgojo gets the MovingElement and SphereCollider that Falling added
                // to the parent before calling more.
                gorgojo.moving = go.GetComponent<MovingElement>();
                gorgojo.oscilate = oscilate;
                gorgojo.col = go.GetComponent<SphereCollider>();
            })),
            NewPool("Frijoles", Falling<SphereCollider>("Frijol", "Hearth", false)),
            NewPool("Monedas", Falling<SphereCollider>("Moneda", "Coin", false)),
        };
    }

    /// <summary>
    /// Minigame3 builds its own canvas, so the strike icons can be placed on it after
    /// MinigameScreens.
    /// </summary>
    static void Minigame3()
    {
        Minigame3 game = Obj("Minigame").Add<Minigame3>();
        GameObject canvas = Ui("Canvas");
        game.ui = MinigameScreens(canvas, game.StartGame, game.Replay, game.GoToPalacio, out game.coinDisplay);
        // bateHitDelayTime is 0.1 seconds.
        game.bateHitDelayTime = 0.1f;
        game.cannonBall = Obj("Canon").transform;
        game.cannonBall.position = new Vector3(0, 1, 10);
        game.objectPools = new[]
        {
            NewPool("Pelotas", Asset("Pelota", go =>
            {
                go.tag = "Bullet";
                go.Add<SphereCollider>();
                Ball ball = go.Add<Ball>();
                ball.translateZ = true;
                ball.zMinLimitPos = -2;
                ball.sendMessage = true;
            }, false)),
        };
        game.pejeAnim = Obj("Peje").Add<Animator>();
        GameObject bat = Thing<SphereCollider>("Bate", "Bullet");
        game.bateCol = bat.GetComponent<SphereCollider>();
        // The bat's collider starts disabled.
        game.bateCol.enabled = false;
        bat.Add<BatePejemonia>().manager = game;
        // The three strike icons are hidden panels, so Screen reports each one as it is shown.
        game.strikesIcons = new[] { Panel("Strike1", canvas), Panel("Strike2", canvas), Panel("Strike3", canvas) };
    }

    static void Minigame4()
    {
        Minigame4 game = Obj("Minigame").Add<Minigame4>();
        game.ui = MinigameScreens(Ui("Canvas"), game.StartGame, game.Replay, game.GoToPalacio, out game.coinDisplay);
        // swipeSensibility is 50. A Player swipe moves the touch by 200 in its middle frame.
        Obj("Gestos").Add<MiniGestureRecognizer>().swipeSensibility = 50;

        GameObject train = Thing<BoxCollider>("Tren", "Untagged");
        train.transform.position = new Vector3(-3, 0, 0);
        train.Add<Animator>();
        train.Add<Rigidbody>();
        train.Add<AudioSource>();
        // The SnakePart is both the manager's trainFront and the head wired below.
        SnakePart head = game.trainFront = train.Add<SnakePart>();
        head.manager = game;
        head.locomotora = Obj("Locomotora", train).transform;
        head.engine = new[] { new AudioClip { name = "engine" } };
        // The tail starts as an empty list.
        head.tail = new List<SnakeTail>();
        // Wagons are tagged "peje" and start with their BoxCollider disabled.
        head.trainPiecePrefab = Asset("Vagon", go =>
        {
            go.tag = "peje";
            go.Add<BoxCollider>().enabled = false;
            SnakeTail wagon = go.Add<SnakeTail>();
            wagon.anim = go.Add<Animator>();
            wagon.wagon = Obj("Carro", go).transform;
            wagon.techo = Obj("Techo", go).Add<MeshRenderer>();
            wagon.techo.sharedMaterial = new Material((Shader)null);
        }, false);
        // Turn triggers are tagged "shower" and have an enabled BoxCollider.
        head.turnTriggerPrefab = Asset("Giro", go =>
        {
            go.tag = "shower";
            go.Add<BoxCollider>();
            go.Add<TurnTrigger>();
        }, false);

        // The part prefab is a live scene object made with Thing, not an Asset.
        game.partPrefab = Thing<BoxCollider>("Pieza", "Hearth");
        game.partPrefab.Add<TrainPartCollectible>();
        // The three trees are scene objects with BoxColliders, tagged "peje".
        game.trees = new[] { Thing<BoxCollider>("Arbol1", "peje"), Thing<BoxCollider>("Arbol2", "peje"), Thing<BoxCollider>("Arbol3", "peje") };
        game.objectPools = new[]
        {
            NewPool("Monedas", Asset("Moneda", go =>
            {
                // Pool coins are tagged "Coin" and carry CheckCollisionOnEnable.
                go.tag = "Coin";
                go.Add<BoxCollider>();
                go.Add<CheckCollisionOnEnable>();
            }, false)),
        };
    }

    static void Minigame5()
    {
        Minigame5 game = Obj("Minigame").Add<Minigame5>();
        game.ui = MinigameScreens(Ui("Canvas"), game.StartGame, game.Replay, game.GoToPalacio, out game.coinDisplay);

        GameObject goose = Thing<SphereCollider>("Ganso", "Untagged");
        goose.Add<Rigidbody>();
        goose.Add<Animator>();
        goose.Add<AudioSource>();
        Ganso ganso = game.ganso = goose.Add<Ganso>();
        ganso.manager = game;
        // jumpForce is (0, 300, 0), a push along y only.
        ganso.jumpForce = new Vector3(0, 300, 0);
        ganso.graznido = new[] { new AudioClip { name = "graznido" } };
        goose.Add<GansoScoreCollition>().manager = game;

        GameObject spawner = Obj("Obstaculos");
        spawner.transform.position = new Vector3(5, 0, 0);
        GansoObstacleManager obstacles = game.obstacleManager = spawner.Add<GansoObstacleManager>();
        // spawnRate is 2 and obstacleSpeed is 2.
        obstacles.spawnRate = 2;
        obstacles.obstacleSpeed = 2;
        obstacles.obstacles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each obstacle starts inactive, so its children (upper, lower, gap and coin) are
            // inactive in the hierarchy until it is shown.
            GameObject obstacle = obstacles.obstacles[i] = Obj("Obstaculo" + (i + 1), null, false);
            obstacle.Add<GansoObstacle>();
            Thing<BoxCollider>("GansoArriba", "Bullet", obstacle);
            Thing<BoxCollider>("GansoAbajo", "Bullet", obstacle);
            Thing<BoxCollider>("Hueco", "Hearth", obstacle);
            GameObject coin = Thing<SphereCollider>("Moneda", "Coin", obstacle);
            GansoCoin gansoCoin = coin.Add<GansoCoin>();
            // Each GansoCoin gets a SpriteRenderer on the same object and its SphereCollider.
            gansoCoin.renderer = coin.Add<SpriteRenderer>();
            gansoCoin.col = coin.GetComponent<SphereCollider>();
        }
        // The loose-coin pool's prefab has only a SphereCollider and no tag.
        game.objectPools = new[] { NewPool("Monedas", Asset("MonedaSuelta", go => go.Add<SphereCollider>(), false)) };

        // The text globe starts hidden. It holds two messages and has a lifeTime of 2.
        GameObject globe = Obj("Globo", null, false);
        GlobeLetter letter = globe.Add<GlobeLetter>();
        letter.messages = new[] { "¡Cuidado con los gansos!", "¡Vamos!" };
        letter.text = globe.Add<TextMesh>();
        letter.lifeTime = 2;
        game.textGlobe = globe;
    }
}
