// The host's part: builds the objects and wiring that the game's scene and prefab files would
// give, as Unity would load them. Each scene is wired while inactive, then woken.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

static class Scenes
{
    public const string ShipGamePrefab = "Ships/Falcon/GamePrefab.prefab";

    /// <summary>
    /// The player's session: the web service's data and the local user's copy of it.
    /// </summary>
    public static void LogIn(int coins, int crystals, int ammo)
    {
        WebService.Coins = coins;
        WebService.Crystals = crystals;
        WebService.Ammo = ammo;
        MusiLocalUser.LocalUser = null;
        MusiLocalUser.Initialize();
        MusiLocalUser.LocalUser.CoinCount = coins;
        MusiLocalUser.LocalUser.CrystalCount = crystals;
        MusiLocalUser.LocalUser.AmmoCount = ammo;
    }

    /// <summary>
    /// The in-game scene: the HUD, the ship, the score and its points labels, the cubes' managers;
    /// answers the cube pool.
    /// </summary>
    public static GameObjectPool<CubeScript> BuildInGame()
    {
        var root = NewScene(Scene.Ingame);
        var hud = Fill(Add<HUDManagerScript>(root, "HUD"));
        Fill(hud.TopBar);
        hud.TopBar.ScaleTween.from = new Vector3(1.2f, 1.2f, 1f);
        Fill(Add<IngamePositionIndicator>(root, "PositionIndicator"));
        Add<IngameInfo>(root, "IngameInfo");
        Add<ScoreManager>(root, "ScoreManager").MaxScore = 10000;
        Add<MedalChange>(root, "MedalChange");
        var doboz = Add<DobozManager>(root, "DobozManager");
        doboz.BadCubeMesh = new Mesh { name = "BadCube" };
        doboz.BadCubeMeshLod = new Mesh { name = "BadCubeLod" };
        var audio = Add<PlayAudio>(root, "PlayAudio");
        audio.Source = audio.gameObject.AddComponent<AudioSource>();
        audio.Clips = new[] { new AudioClip { name = "BadCube" } };
        var song = Add<AudioSourcePlus>(root, "Song");
        song.Song = song.gameObject.AddComponent<AudioSource>();
        song.Song.clip = new AudioClip { name = "Song" };
        Add<PalyafenyManager>(root, "TrackLights").FenyMaterial = new Material { name = "TrackLights" };
        Wire(Add<PointsPoolManager>(root, "PointsPool"), "GainedPointPrefab", PointLabelPrefab());
        var cubes = new GameObject("Cubes").transform;
        cubes.parent = root.transform;
        root.SetActive(true);
        return new GameObjectPool<CubeScript>(4, CubePrefab(), cubes);
    }

    /// <summary>
    /// The menu scene with the hangar's ship, the store's items and its popup; answers the popup,
    /// inactive until it is opened.
    /// </summary>
    public static SingleItemPopupScreen BuildMenu()
    {
        var root = NewScene(Scene.Menu);
        Add<MenuManager>(root, "MenuManager");
        Add<MenuManagerExtend>(root, "MenuManagerExtend").NoUserImage = new Texture2D(64, 64);
        Add<PopupScreenManager>(root, "PopupScreenManager");
        var items = Catalogue();
        Add<AssetManager>(root, "AssetManager").Items.AddRange(items);
        AssetManager.ActiveShip = (ShipAsset)items[0];
        AssetManager.ActiveAddon = null;
        var reward = Fill(Add<InGameRewardScreenFix>(root, "RewardScreen"), "RewardCamera");
        var store = Add<StoreScreen>(root, "StoreScreen");
        var popup = Fill(Add<SingleItemPopupScreen>(root, "SingleItemPopup"), "UserCoinLabel", "UserCrystalLabel",
            "VideoAdButton", "BuyButton", "UserMoney", "GotoStoreButton", "UnlockedLabel", "FeedbackWindow",
            "LoadingCircle", "ErrorPopup", "Timer", "CrystalWithItemBuyButton", "IAPButton");
        popup.gameObject.SetActive(false);
        popup.BuyCurrencies = new List<GameObject> { Child(popup.gameObject, "CoinPrice", false), Child(popup.gameObject, "CrystalPrice", false) };
        popup.UserCurrencies = new List<GameObject> { Child(popup.gameObject, "UserCoins", false), Child(popup.gameObject, "UserCrystals", false) };
        popup.GrayBuyButton = new Texture2D(1, 1);
        popup.GreenBuyButton = new Texture2D(1, 1);
        popup.BuyButton.AddComponent<UITexture>().mainTexture = popup.GrayBuyButton;
        popup.BuyButton.AddComponent<BoxCollider>();
        popup.BlockInput.enabled = false;
        popup.ErrorPopup.AddComponent<ErrorFeedbackPopup>();
        popup.Timer.TimerLabel = popup.Timer.gameObject.AddComponent<UILabel>();
        popup.Fader.duration = popup.SaleTween.duration = 0.5f;
        root.SetActive(true);
        store.gameObject.SetActive(false);
        return popup;
    }

    /// <summary>
    /// Replaces the loaded scene with a new one, inactive while it is wired, holding the ship and
    /// its addon indicator that both scenes have.
    /// </summary>
    static GameObject NewScene(Scene scene)
    {
        EngineLoop.Clear();
        movingscript.CurrentLevel = scene;
        var root = new GameObject(scene.ToString());
        root.SetActive(false);
        AddonHud(root);
        ShipObject(root);
        return root;
    }

    /// <summary>
    /// The store's items, their store models, and the ship's in-game prefab among the resources.
    /// </summary>
    static List<Item> Catalogue()
    {
        Resources.Assets[ShipGamePrefab] = Prefab("FalconGame");
        return new List<Item>
        {
            new ShipAsset { Id = 1, Name = "Falcon", Url = "Ships/Falcon/", Category = AssetCategory.Ship, Price = 500, StorePrefab = Model("Falcon") },
            new AddonAsset { Id = 2, Name = "Shield", LongDescription = "Takes one hit.", Category = AssetCategory.Addon, Price = 200, SalePrice = 150, ForSale = true, SaleEnd = DateTime.Now.AddHours(5), BaseItem = 1, StorePrefab = Model("Shield") },
            new AmmoAsset { Id = 3, Name = "Ammo pack", Category = AssetCategory.Ammo, Price = 50, StorePrefab = Model("AmmoPack") },
            new CrystalAsset { Id = 4, Name = "Crystal pack", Category = AssetCategory.Crystal, Currency = AssetCurrency.Crystal, DisplayedPrice = "$0.99", StorePrefab = Model("Crystals") },
        };
    }

    /// <summary>
    /// The addon indicator with its cooldown line and its ten ammo bars.
    /// </summary>
    static void AddonHud(GameObject root)
    {
        var ammo = Fill(Add<AddonIndicator>(root, "AddonIndicator")).AmmoIndicator;
        ammo.LotsOfAmmoColor = new Color(0f, 1f, 0f);
        ammo.LittleAmmoColor = new Color(1f, 1f, 0f);
        ammo.VeryLowAmmoColor = Color.red;
        ammo.LotsOfAmmoPercentage = 0.5f;
        ammo.LittleAmmoPercentage = 0.2f;
        ammo.VeryLowAmmoPercentage = 0.1f;
        ammo.RepresentationBars = new UISprite[10];
        for (int i = 0; i < 10; i++)
            ammo.RepresentationBars[i] = Add<UISprite>(ammo.gameObject, "Bar" + i);
    }

    static void ShipObject(GameObject root)
    {
        var ship = Child(root, "Ship", true);
        ship.AddComponent<Ship>();
        ship.AddComponent<ShipAddon>().ChargeConsumedPerUse = 10;
        ship.AddComponent<AddonLimiter>().Cooldown = 2f;
        ship.AddComponent<AddonCaster>();
    }

    /// <summary>
    /// The floating points label: its clips turn it on at their start and give it back at their end.
    /// </summary>
    static GainedPointPoolObject PointLabelPrefab()
    {
        var label = Prefab("GainedPoint");
        var gained = label.AddComponent<GainedPointPoolObject>();
        gained.Label = label.AddComponent<UILabel>();
        var animation = label.AddComponent<Animation>();
        foreach (var clipName in new[] { "MiniLabelAnimLeft", "MiniLabelAnimRight" })
        {
            var clip = new AnimationClip { length = 1f };
            clip.AddEvent(new AnimationEvent { time = 0f, functionName = "EnableUpdate" });
            clip.AddEvent(new AnimationEvent { time = 1f, functionName = "MakeVirtual" });
            animation.AddClip(clip, clipName);
        }
        return gained;
    }

    static CubeScript CubePrefab()
    {
        var cube = Prefab("Cube").AddComponent<CubeScript>();
        var visibility = Add<CubeVisibilityScript>(cube.gameObject, "Visibility");
        visibility.gameObject.AddComponent<MeshRenderer>();
        Wire(visibility, "SignalTarget", cube);
        return cube;
    }

    static GameObject Model(string name)
    {
        var model = Prefab(name + "Model");
        var rotate = model.AddComponent<RotateObject>();
        rotate.enabled = false;
        rotate.Speed = new Vector3(0f, 30f, 0f);
        var sparks = Add<ParticleSystem>(model, "Sparks");
        sparks.gameObject.AddComponent<Renderer>().material = new Material { renderQueue = 3000 };
        return model;
    }

    /// <summary>
    /// A prefab is kept as an inactive object outside the scene; copies of it start active.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    static GameObject Child(GameObject parent, string name, bool active)
    {
        var child = new GameObject(name);
        child.SetActive(active);
        child.transform.parent = parent.transform;
        return child;
    }

    static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name, true).AddComponent<T>();
    }

    /// <summary>
    /// Gives each unset public object or component field a child of that name holding it, inactive
    /// when named in hidden; tweens start stopped.
    /// </summary>
    static T Fill<T>(T target, params string[] hidden) where T : Component
    {
        foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            bool isObject = field.FieldType == typeof(GameObject);
            if (field.GetValue(target) != null || !isObject && !typeof(Component).IsAssignableFrom(field.FieldType))
                continue;
            var child = Child(target.gameObject, field.Name, Array.IndexOf(hidden, field.Name) < 0);
            var component = isObject ? null : child.AddComponent(field.FieldType);
            if (component is UITweener)
                ((UITweener)component).enabled = false;
            field.SetValue(target, isObject ? (object)child : component);
        }
        return target;
    }

    /// <summary>
    /// Sets a private serialized field, as the scene file does.
    /// </summary>
    static void Wire(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
