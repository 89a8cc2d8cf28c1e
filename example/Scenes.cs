// The scenes, as the engine's scene files and inspector would make them: objects, components and
// the fields the scripts read. Art and sound are blank placeholders with a name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by code at load time; every scene's objects are made fresh on each load, so
/// nothing but what a script keeps survives between scenes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order gives the build indices 1 to 5 through All, and each name is reused as a menu
    /// panel's name and as LevelData.country, so Find("uk/2") reaches that panel's second level.
    /// </summary>
    public static readonly string[] countries = { "usa", "uae", "uk", "japan", "brazil" };
    /// <summary>
    /// Several arrays are built from this list in the same order (hangar planes, materials, paint
    /// collections, flight prefabs), so index i in each of them refers to the same model.
    /// </summary>
    public static readonly string[] models = { "Falcon", "Hornet", "Raptor" };

    // Build indices: 0 the menu, 1-5 a flight scene for each country.
    public static readonly Action[] All =
        new Action[] { Menu }.Concat(countries.Select(c => (Action)(() => Flight(c)))).ToArray();

    /// <summary>
    /// Components are added only after this returns, so an object made inactive here gets them
    /// without OnEnable and receives OnEnable later, when a script switches it on.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.SetActive(active);
        return made;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Callers rely on the order of the names, such as "sound on" at 0 and "sound off" at 1.
    /// </summary>
    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    // A popup that hides itself 2 s after it shows.
    static GameObject Popup(string name)
    {
        // Made inactive, so it shows only when a script switches it on.
        GameObject popup = Make(name, null, false);
        popup.AddComponent<autoDisable>();
        return popup;
    }

    /// <summary>
    /// The music source sits on its own object named "Music", apart from the "Sound" object that
    /// plays the clicks and results.
    /// </summary>
    static soundManager Sound(bool isGamePlay)
    {
        var sound = Add<soundManager>("Sound");
        sound.isGamePlay = isGamePlay;
        sound.clickSound = new AudioClip { name = "click" };
        sound.successSound = new AudioClip { name = "success" };
        sound.failSound = new AudioClip { name = "fail" };
        sound.crashSound = new AudioClip { name = "crash" };
        sound.soundsAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicAudioSource = Add<AudioSource>("Music");
        sound.soundImage = sound.gameObject.AddComponent<Image>();
        sound.soundSprites = Sprites("sound on", "sound off");
        return sound;
    }

    static void Menu()
    {
        var menu = Add<MainMenuManager>("MainMenu");
        menu.gameObject.AddComponent<closeOnEscape>();
        menu.levelsList = countries.Select(c => Make(c)).ToArray();
        Sprite[] places = Sprites("first", "second", "third");
        foreach (GameObject panel in menu.levelsList)
        {
            // Only level 1 of each country starts tappable and without its lock; levels 2 and 3
            // start with a non-interactable button and an active Lock child.
            for (int n = 1; n <= 3; n++)
            {
                var level = Add<levelDetail>(n.ToString(), panel.transform);
                level.gameObject.AddComponent<Button>().interactable = n == 1;
                level.country = panel.name;
                level._GM = menu;
                level.bestTime = Add<Text>("Best", level.transform);
                level.positionImage = Add<Image>("Place", level.transform);
                level.positionSprites = places;
                level.lockImage = Make("Lock", level.transform, n > 1);
            }
        }
        menu.planesMainMenu = models.Select(m => Make(m, null, false)).ToArray();
        menu.levelTexts = new[] { Add<Text>("Level") };
        menu.xpTexts = new[] { Add<Text>("XP") };
        menu.cashTexts = new[] { Add<Text>("Cash"), Add<Text>("ShopCash") };
        menu.playerPlaneName = new[] { Add<Text>("PlaneName") };
        // The letter picks the model (A is index 0) and the digit the paint, so in this order a
        // texture's index is 3 × model + digit − 1; for example, B3 is at 5.
        string[] paints = { "A1", "A2", "A3", "B1", "B2", "B3", "C1", "C2", "C3" };
        menu.planePaintTextures = paints.Select(p => new Texture { name = "paint " + p }).ToArray();
        menu.PlanesMaterials = models.Select(m => new Material { name = m }).ToArray();
        menu.buySelect = new[] { "Buy", "Select" };
        menu.buySelectImage = Add<Text>("BuySelect");
        // The text sits two levels under the inactive Popup, so it is not in the active hierarchy
        // until the popup is shown.
        menu.popupText = Add<Text>("PopupText", Make("Frame", Popup("Popup").transform).transform);
        var ads = Make("Ads prefab");
        ads.AddComponent<Ads>();
        // Turned into an asset, so it is out of the scene and its Ads exists in the scene only as
        // copies made by Instantiate.
        menu.AdsObject = PlayerLoop.Asset(ads);
        menu.paintsCollection = models.Select(m => Make(m + " paints", null, false)).ToArray();
        // Tags are made only for paints 2 and 3, six in all. p[0] − 'A' puts "B2" under "Hornet
        // paints", priced 3000; a digit of 3 gives 5000.
        menu.paintPriceTags = paints.Where(p => p[1] != '1').Select(p =>
        {
            GameObject tag = Make(p, menu.paintsCollection[p[0] - 'A'].transform);
            Add<Text>("Price", tag.transform).text = p[1] == '2' ? "3000" : "5000";
            return tag;
        }).ToArray();
        // Only models 1 and 2 have a shop lock; model 0 has none.
        menu.planeShopLockImages = new[] { Make("Lock " + models[1]), Make("Lock " + models[2]) };
        menu.loadingScreen = Make("Loading", null, false);
        Sound(false);
        // The camera starts 10 units behind and 2 above the Hangar object, which stays at the
        // origin.
        var orbit = Add<rotatearound>("HangarCamera");
        orbit.transform.position = new Vector3(0, 2, -10);
        orbit.rotateAroundTarget = Make("Hangar").transform;
        orbit.angle = 0.5f;
    }

    static void Flight(string country)
    {
        var game = Add<GamePlayManager>("GameManager");
        game.gamePlayTimeText = Add<Text>("FlightTime");
        game.speedText = Add<Text>("Speed");
        // Each model becomes a prefab asset, so no plane is in the scene until one is
        // instantiated.
        game.planesPrefabs = models.Select(Plane).ToArray();
        // Indexed by the saved currentLevel, which counts levels from 1 as the menu's buttons do.
        game.levels = new GameObject[4];
        // Slot 0 stays null.
        for (int n = 1; n <= 3; n++) game.levels[n] = Level(country, n);
        game.timePlantyText = Popup("TimeBonus").AddComponent<Text>();
        game.checkPointComments = Popup("Comment").AddComponent<Image>();
        game.checkPointCommentsSprites = Sprites("perfect", "great", "good", "missed");
        game.checkpointText = Add<Text>("Points");
        game.gameOverScreen = Make("GameOver", null, false);
        Transform over = game.gameOverScreen.transform;
        game.gameStatus = Add<Image>("Result", over);
        game.timeTaken = Add<Text>("Time", over);
        game.cashRewarded = Add<Text>("Cash", over);
        game.XPRewarded = Add<Text>("XP", over);
        game.gameOverCheckpointCount = Add<Text>("Checkpoints", over);
        game.gameOverFailMessage = Add<Text>("FailMessage", over, false);
        game.positionSprites = Sprites("first", "second", "third", "failed", "crashed");
        game.newRecordImage = Make("NewRecord", over, false);
        game.nextButton = Make("Next", over, false);
        // FlightView starts without a Target and follows nothing until a script sets one.
        game.mainCamera = Add<FlightView>("Main Camera").gameObject;
        game.OutPopup = Make("OutPopup", null, false);
        game.timeOutText = Add<Text>("OutText", game.OutPopup.transform);
        game._soundmanager = Sound(true);
        // Not a trigger, so a plane whose position enters it gets OnCollisionEnter and crashes.
        // Centred at the origin and 10 tall, it rises to y = 5.
        Add<BoxCollider>("Ground").size = new Vector3(10000, 10, 10000);
    }

    /// <summary>
    /// The Player tag is what FindWithTag and the checkpoints look for.
    /// </summary>
    static GameObject Plane(string model)
    {
        GameObject plane = Make(model);
        plane.tag = "Player";
        plane.AddComponent<Rigidbody>();
        plane.AddComponent<BoxCollider>().size = new Vector3(10, 3, 8);
        plane.AddComponent<DamageManager>();
        Make("Camera", plane.transform);
        return PlayerLoop.Asset(plane);
    }

    // Nine checkpoints 70 units apart ahead of the StartPoint, 50 units above the ground.
    static GameObject Level(string country, int number)
    {
        // Made inactive, so its checkpoints get no Start and no triggers until the level is
        // switched on.
        GameObject level = Make("Level " + number, null, false);
        Make("StartPoint", level.transform).transform.position = new Vector3(0, 50, 0);
        var data = level.AddComponent<LevelData>();
        data.country = country;
        data.levelNumber = number;
        data.passingTime = new float[] { 30, 45, 60 };
        // For level 2 this gives 2000 cash and 200 XP.
        data.cashReward = 1000 * number;
        data.XPAward = 100 * number;
        data.isLastLevel = number == 3;
        // The nine rings sit at z = 70, 140, …, 630.
        data.checkpoints = Enumerable.Range(1, 9).Select(i => Ring(level.transform, i)).ToArray();
        return level;
    }

    // The ring scores; the wide miss volume just behind it takes a plane that flew past it.
    static Transform Ring(Transform level, int i)
    {
        var ring = Add<Checkpoint>("Checkpoint " + i, level);
        ring.isLastCheckpoint = i == 9;
        ring.transform.position = new Vector3(0, 50, 70 * i);
        var box = ring.gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // A point counts as inside within 18 units of the centre on x and y and 2 on z. The stub
        // tests only the position after each 1/60 s step, so a plane must move less than 4 units a
        // frame along z (under 240 per second) to land inside.
        box.size = new Vector3(36, 36, 4);
        // As a child of the ring, the miss volume goes inactive when the ring switches itself off,
        // so a plane that scored is not also counted as a miss.
        var miss = Add<CheckpointMiss>("Miss", ring.transform);
        miss.isLastCheckpoint = i == 9;
        // Placed 5 units past the ring, so a plane flying along +z meets the ring's box (z within
        // ±2 of 70i) before this one (70i + 3 to 70i + 7).
        miss.transform.position = new Vector3(0, 50, 70 * i + 5);
        box = miss.gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // This is wide enough to take a plane passing up to 73 units off the centre on x or y.
        box.size = new Vector3(146, 146, 4);
        return ring.transform;
    }
}
