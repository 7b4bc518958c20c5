// The scenes, by build index, as the start builds them when SceneManager says one loaded: the few
// objects, fields and children that their scripts use. Objects are named after the field they
// fill, buttons after the handler they call (with its argument when it has one).
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Indexed by build index: 0 the main menu, 1 mode selection, 2 level selection, 3 the game
    /// level; a load of any other index throws inside the sceneLoaded handler.
    /// </summary>
    static readonly Action[] builders = { MainMenu, ModeSelection, LevelSelection, GameLevel };

    // Loads scene 0 and runs its first frame.
    public static void Start()
    {
        // The handler stays for the whole run and builds each scene after LoadPending has
        // destroyed the old roots; Engine.Reset clears it, so Start must run again after a reset.
        SceneManager.sceneLoaded += (scene, mode) => builders[scene.buildIndex]();
        SceneManager.LoadScene(0);
        // LoadScene only marks scene 0 pending: the first frame ends by loading and building it,
        // and the second runs its scripts' Start and Update.
        Engine.Frame();
        Engine.Frame();
    }

    public static void MainMenu()
    {
        // Each scene is built under an inactive root that is switched on only when every field and
        // child is in place.
        GameObject scene = Obj("scene", null, false);
        // AdsManager sits under an inactive child, so it stays inactive in hierarchy even after
        // the scene root turns on.
        AdsManager ads = Add<AdsManager>("AdsManager", Obj("prefabs", scene, false));
        ads.addMoneyGG1 = new GameObject[2];
        ads.addMoneyGG2 = new GameObject[3];
        ads.moneyTexts = new Text[1];
        ads.gameObject.AddComponent<AdEvent>();
        Add<CreateAD>("CreateAD", scene).ads = ads.gameObject;

        MainMenuScipt menu = Add<MainMenuScipt>("MainMenuScipt", scene);
        GameObject m = menu.gameObject;
        m.AddComponent<Animator>();
        m.AddComponent<MainMenuOpen>();
        menu.sound = Sound(scene);
        menu.splash = Add<Text>("splash", scene).gameObject;
        menu.splash.SetActive(false);
        menu.moneytext = Add<Text>("moneytext", m);
        menu.addCoins = new[] { CoinTimer(m), CoinTimer(m) };
        menu.addMoneys = new[] { CoinButton(m), CoinButton(m), CoinButton(m) };
        menu.moreGame = Btn("moreGameClick", m, menu.moreGameClick);
        menu.signBtn = Btn("SignOpen", m, menu.SignOpen);
        menu.signBtn.AddComponent<Animator>();
        Btn("shopOpen", m, menu.shopOpen);
        Btn("SettingBtn", m, menu.SettingBtn);
        Btn("PlayClicked", m, menu.PlayClicked);
        Btn("ProLink", m, menu.ProLink);

        menu.signPanel = MenuPanel("signPanel", scene);
        // Child 1 is the animated dialog that MenuPanel creates second, so the close button sits
        // inside it; changing MenuPanel's creation order moves this index.
        Btn("SignClose", menu.signPanel.transform.GetChild(1).gameObject, menu.SignClose);

        menu.shopPanel = MenuPanel("shopPanel", scene);
        GameObject shop = menu.shopPanel.transform.GetChild(1).gameObject;
        Btn("shopClose", shop, menu.shopClose);
        PurchaseHandler purchase = Add<PurchaseHandler>("PurchaseHandler", shop);
        // IAP and INAPPTest share one object with PurchaseHandler, so the messages IAP sends with
        // SendMessage on its own GameObject reach both handlers.
        purchase.gameObject.AddComponent<Sdkbox.IAP>();
        purchase.gameObject.AddComponent<INAPPTest>();
        purchase.RemoveAdProductId = "remove_ads";
        purchase.ActiveDebugLogs = true;
        // The lambda reads RemoveAdProductId when tapped, so the id set above, or any later one,
        // is what gets bought.
        purchase.RemoveAdsButton = new[] { Btn("Purchase", shop, () => purchase.Purchase(purchase.RemoveAdProductId)) };
        Btn("Restore", shop, purchase.Restore);
        Btn("getProducts", shop, purchase.getProducts);
        Btn("Refresh", shop, purchase.Refresh);

        // One object fills both fields.
        menu.SettingDialoge = menu.settingPanel = Obj("SettingDialoge", scene, false);
        menu.SettingDialoge.AddComponent<MainMenuDisEnable>();
        GameObject settings = Obj("settingDialog", menu.SettingDialoge);
        settings.AddComponent<Animator>();
        GameObject transmission = Btn("TransmissionNext", settings, menu.TransmissionNext);
        // The label pairs for transmission, sound and music are children of the button that
        // switches them.
        menu.TAuto = Add<Text>("TAuto", transmission).gameObject;
        menu.TManual = Add<Text>("TManual", transmission).gameObject;
        GameObject sound = Btn("SoundBtn", settings, menu.SoundBtn);
        menu.soundOn = Add<Text>("soundOn", sound).gameObject;
        menu.soundOff = Add<Text>("soundOff", sound).gameObject;
        GameObject music = Btn("MusicBtn", settings, menu.MusicBtn);
        menu.musicOn = Add<Text>("musicOn", music).gameObject;
        menu.musicOff = Add<Text>("musicOff", music).gameObject;
        Btn("SettingDialogeClose", settings, menu.SettingDialogeClose);

        // The exit button opens the exit dialog as it asks the activity to exit.
        menu.ExitDialoge = Obj("ExitDialoge", scene, false);
        // The dialog is switched on before ExitBtn runs, so ExitBtn already finds it active.
        Btn("ExitBtn", m, () => { menu.ExitDialoge.SetActive(true); menu.ExitBtn(); });
        Btn("ExitYes", menu.ExitDialoge, menu.ExitYes);
        Btn("ExitNo", menu.ExitDialoge, menu.ExitNo);
        // Activating the root last makes the whole built tree live at once.
        scene.SetActive(true);
    }

    public static void ModeSelection()
    {
        GameObject scene = Obj("scene", null, false);
        ModeSelection mode = Add<ModeSelection>("ModeSelection", scene);
        GameObject m = mode.gameObject;
        m.AddComponent<Animator>();
        mode.sound = Sound(scene);
        mode.moneyText = Add<Text>("moneyText", m);
        mode.addCoins = CoinTimer(m);
        mode.addMoney = CoinButton(m);
        Btn("Career", m, mode.Career);
        Btn("Free", m, mode.Free);
        Btn("Play", m, mode.Play);
        Btn("Back", m, mode.Back);
        mode.luck = Btn("unluckClick", m, mode.unluckClick);
        mode.luckPanel = Obj("luckPanel", m, false);
        mode.popText = Add<Text>("popText", mode.luckPanel);
        Btn("unLuckYes", mode.luckPanel, mode.unLuckYes);
        Btn("unLuckNo", mode.luckPanel, mode.unLuckNo);
        Btn("popClose", mode.luckPanel, mode.popClose);
        // The loading panel starts hidden with its bar empty, so look shows 0% once it is open.
        mode.loading = Obj("loading", m, false);
        mode.loadingbar = Add<Image>("loadingbar", mode.loading);
        mode.loadingbar.fillAmount = 0;
        scene.SetActive(true);
    }

    public static void LevelSelection()
    {
        GameObject scene = Obj("scene", null, false);
        LevelSelectionScript levels = Add<LevelSelectionScript>("LevelSelectionScript", scene);
        GameObject m = levels.gameObject;
        levels.sound = Sound(scene);
        levels.moneyText = Add<Text>("moneyText", m);
        levels.addCoins = CoinTimer(m);
        levels.addMoney = CoinButton(m);
        levels.lockDialog = Obj("lockDialog", m, false);
        Btn("LockDialogeOkBtn", levels.lockDialog, levels.LockDialogeOkBtn);
        // The locks hang under one active parent, so switching levelsLock off hides all ten at
        // once.
        levels.levelsLock = Obj("levelsLock", m);
        for (int i = 1; i <= 10; i++)
        {
            // Copying i gives each lambda its own level: captured directly, every LevelSelect
            // button would pass 11, the value i has after the loop.
            int level = i;
            Btn("LevelSelect" + level, m, () => levels.LevelSelect(level));
            // The lock over level i; tapping it tells why the level can't be played.
            Btn("LockClicked" + level, levels.levelsLock, () => { levels.lockDialog.SetActive(true); levels.LockClicked(); });
        }
        Btn("openUnlockPop", m, levels.openUnlockPop);
        levels.UnLockPop = Obj("UnLockPop", m, false);
        levels.unLockNum = Add<Text>("unLockNum", levels.UnLockPop);
        Btn("UnlockClickByGG", levels.UnLockPop, levels.UnlockClickByGG);
        Btn("openUnlockPopClose", levels.UnLockPop, levels.openUnlockPopClose);
        Btn("BackClicked", m, levels.BackClicked);
        levels.loading = Obj("loading", m, false);
        levels.loadingbar = Add<Image>("loadingbar", levels.loading);
        scene.SetActive(true);
    }

    public static void GameLevel()
    {
        GameObject scene = Obj("scene", null, false);
        // This SoundManager goes in no field; it only answers the click event and keeps the
        // music's mute in step with the music setting.
        Sound(scene);
        GameObject vehicles = Obj("vehicles", scene);
        vehicles.AddComponent<VehicleManager>();
        // The dumper is created first, so it is the vehicles' child 0 and the excavator child 1,
        // the order VehicleManager's index picks by.
        Dumper dumper = Vehicle("dumper", vehicles).AddComponent<Dumper>();
        dumper.upperCollider = Obj("upperCollider", dumper.gameObject, false);
        dumper.sand = Obj("sand", dumper.gameObject);
        // The sand starts at zero scale, (0, 0, 0), until FillSand sets it to one.
        dumper.sand.transform.localScale = new Vector3();
        dumper.stones = Obj("stones", dumper.gameObject, false);
        Vehicle("excavator", vehicles);

        LevelManager levels = Add<LevelManager>("LevelManager", scene);
        // Ten hidden levels, each with a vehicle spot at x = 100 times its number and a dumper
        // spot 20 further along z: level 3 gets (300, 0, 0) and (300, 0, 20).
        for (int i = 1; i <= 10; i++)
        {
            GameObject level = Obj("level" + i, levels.gameObject, false);
            Obj("vehiclepos", level).transform.position = new Vector3(100 * i, 0, 0);
            Obj("dumperpos", level).transform.position = new Vector3(100 * i, 0, 20);
        }

        GameObject canvas = Obj("mainCanvas", scene);
        UIManager ui = canvas.AddComponent<UIManager>();
        // The timer text belongs to LevelManager though it is drawn on the canvas.
        levels.timeText = Add<Text>("timeText", Obj("timer", canvas));
        ui.objectiveDialoge = Panel("objectiveDialoge", canvas);
        ui.objectiveDialoge.AddComponent<MissionOpen>();
        ui.objectiveText = Add<Text>("objectiveText", ui.objectiveDialoge);
        ui.toolControls = Panel("toolControls", canvas);
        ui.failPanel = Panel("failPanel", canvas);
        ui.failPanel.AddComponent<GameFailOpen>();
        // The complete panel is stored in no field.
        Panel("completePanel", canvas).AddComponent<GameComplateOpen>();
        GameObject pause = Panel("pausePanel", canvas);
        pause.AddComponent<PauseOpen>();
        // Pause and Resume switch the pause panel directly, with no script in between.
        Btn("Pause", canvas, () => pause.SetActive(true));
        Btn("Resume", pause, () => pause.SetActive(false));

        MapController map = Add<MapController>("MapController", scene);
        map.mainCanvas = canvas;
        map.minimapCanvas = Obj("minimapCanvas", scene);
        bl_MiniMap minimap = Add<bl_MiniMap>("minimap", map.minimapCanvas);
        minimap.gameObject.AddComponent<Image>();
        Add<MiniMapManager>("MiniMapManager", scene).target = minimap;
        map.MainCamera = Add<Camera>("MainCamera", scene).gameObject;
        map.mapCamera = Add<Camera>("mapCamera", scene).gameObject;
        // Only the main camera starts active; the map camera waits off.
        map.mapCamera.SetActive(false);
        Btn("zoom", canvas, map.zoom);
        // The cross button hangs from the scene root, not the canvas, and starts hidden.
        map.crossBtn = Btn("Cross", scene, map.Cross);
        map.crossBtn.SetActive(false);
        scene.SetActive(true);
    }

    /// <summary>
    /// With no parent the object becomes a root; the active state is set after parenting, and
    /// objects are active unless asked otherwise.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        // The object is always created active.
        return Obj(name, parent).AddComponent<T>();
    }

    static GameObject Btn(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        // Returns the GameObject rather than the Button, since callers store or parent the object.
        return button.gameObject;
    }

    // A button whose handler takes the button itself.
    static GameObject Btn(string name, GameObject parent, Action<GameObject> onClick)
    {
        GameObject button = null;
        // The lambda captures the variable, which the assignment fills as Btn returns, before any
        // tap can run it, so the handler gets its own button.
        return button = Btn(name, parent, () => onClick(button));
    }

    // A vehicle with its tail lights and its minimap marker (VMapPoint's child 0).
    static GameObject Vehicle(string name, GameObject vehicles)
    {
        GameObject vehicle = Obj(name, vehicles);
        // CarController's lighting exists as soon as it is added, so its two rear lights can be
        // assigned straight away.
        vehicle.AddComponent<Rigidbody>();
        CarController car = vehicle.AddComponent<CarController>();
        car.lighting.rearLeft = Add<Light>("rearLeft", vehicle);
        car.lighting.rearRight = Add<Light>("rearRight", vehicle);
        // The marker starts hidden under VMapPoint.
        Obj("marker", Obj("VMapPoint", vehicle), false);
        return vehicle;
    }

    static SoundManager Sound(GameObject scene)
    {
        SoundManager sound = Add<SoundManager>("SoundManager", scene);
        sound.clickSound = Add<AudioSource>("click", sound.gameObject);
        sound.music = Add<AudioSource>("music", sound.gameObject);
        return sound;
    }

    // A closed panel with its image.
    static GameObject Panel(string name, GameObject parent)
    {
        GameObject panel = Obj(name, parent, false);
        panel.AddComponent<Image>();
        return panel;
    }

    // A menu panel: child 0 its backdrop, child 1 the animated dialog.
    static GameObject MenuPanel(string name, GameObject scene)
    {
        GameObject panel = Panel(name, scene);
        panel.AddComponent<MainMenuDisEnable>();
        // Creation order fixes the indices that MainMenu relies on with GetChild(1).
        Obj("backdrop", panel);
        Obj("dialog", panel).AddComponent<Animator>();
        return panel;
    }

    // A free-coin button with its wait label: child 0 the label, child 1 the button (AdsManager
    // wires the button).
    static GameObject CoinTimer(GameObject parent)
    {
        GameObject coins = Obj("addCoins", parent);
        Add<Text>("addCoinsTime", coins);
        CoinButton(coins);
        return coins;
    }

    static GameObject CoinButton(GameObject parent)
    {
        // Every coin button has the same name, so tapping addMoneyByClick hits the first active
        // one in hierarchy order.
        GameObject button = Add<Button>("addMoneyByClick", parent).gameObject;
        button.AddComponent<Animator>();
        return button;
    }
}
