// The host: it does Unity's part for the game's scripts and no more. It builds each scene's objects in code
// (there are no scene files), runs the frames, and takes typed commands from standard input, one a line:
//   click NAME   a click at the centre of the named object's place on the screen, for one frame
//   wait SECONDS runs frames for that much game time
//   show         what a player sees now: the GUITextures shown, the GUITexts' texts, what GUI.Label drew
//   race DISTANCE OVERTAKES SCORE MINUTES SECONDS   ends the race (not in the project) with these results
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// One frame step of game time. "wait" turns seconds into whole frames, so "wait 1" runs 20
    /// frames and "wait 0.02" rounds to none.
    /// </summary>
    const float FrameTime = 0.05f;

    public static void Main(string[] args)
    {
        // With no argument the game starts at the menu scene.
        Start(args.Length > 0 ? args[0] : "NewMenu");
        Run(Console.In);
        PlayerPrefs.Save(); // as Unity does when the player quits
    }

    public static void Start(string scene)
    {
        // This is the layout size GUIUtils.FindAndFit scales from, so fitted textures keep the
        // sizes they are built with here.
        Screen.width = 800;
        Screen.height = 480;
        // Hooked in before the first load, so every scene, the first included, is built by Build.
        Engine.build = Build;
        Engine.Load(scene);
    }

    public static void Run(TextReader input)
    {
        for (string line; (line = input.ReadLine()) != null;)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Words that are not integers become -1, which the race check rejects along with
            // negative numbers. A blank line just gives an empty list.
            int[] numbers = word.Skip(1).Select(w => int.TryParse(w, out int n) ? n : -1).ToArray();
            // Blank lines are skipped without a message.
            if (word.Length == 0)
                continue;
            // Each command needs its exact word count. "wait" parses with the invariant culture so
            // "0.5" reads the same in any locale. Anything that does not match falls through to
            // the usage message.
            if (word[0] == "click" && word.Length == 2)
                Click(word[1]);
            else if (word[0] == "wait" && word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
                    Engine.Frame(FrameTime);
            else if (word[0] == "show" && word.Length == 1)
                Show();
            else if (word[0] == "race" && numbers.Length == 5 && numbers.All(n => n >= 0))
                Race(numbers[0], numbers[1], numbers[2], numbers[3], numbers[4]);
            else
                Console.WriteLine("unknown command: " + line + " (click NAME, wait SECONDS, show, race DISTANCE OVERTAKES SCORE MINUTES SECONDS)");
        }
    }

    static void Click(string name)
    {
        // If several objects share the name, the first one wins. No match leaves target null, and
        // the chain below null too.
        GameObject target = Engine.objects.Find(o => o.name == name);
        // When an object has both, its GUITexture rect wins over its Collider's.
        Rect? place = target?.GetComponent<GUITexture>()?.GetScreenRect() ?? target?.GetComponent<Collider>()?.screenRect;
        // The click lands at the centre of the rect and lasts one frame.
        if (place == null)
            Console.WriteLine("nothing to click named " + name);
        else
            Engine.Click(place.Value.center, FrameTime);
    }

    static void Show()
    {
        // Only objects active in the hierarchy count. A GUITexture must also be enabled, and a
        // GUIText needs non-empty text.
        GameObject[] shown = Engine.objects.Where(o => o.activeInHierarchy).ToArray();
        Console.WriteLine("shown: " + string.Join(" ", shown.Select(o => o.GetComponent<GUITexture>()).Where(t => t != null && t.enabled).Select(t => t.name)));
        foreach (GUIText text in shown.Select(o => o.GetComponent<GUIText>()).Where(t => t != null && t.enabled && t.text != ""))
            Console.WriteLine("text: " + text.text);
        foreach (string label in GUI.drawn)
            Console.WriteLine("label: " + label);
    }

    // What the race does when it ends: its results, the camera stopped, and the race's end shown.
    static void Race(int distance, int overtakes, int score, int minutes, int seconds)
    {
        // RaceEnd exists only in MainGame, where it waits inactive.
        GameObject raceEnd = Engine.objects.Find(o => o.name == "RaceEnd");
        if (raceEnd == null)
        {
            Console.WriteLine("no race in this scene: the race is in MainGame");
            return;
        }
        // The results go in before the camera stops, because the race end page reads them once, on
        // the first frame it sees stopthiscamera.
        carControlls.mee.LevelDistance = distance;
        carControlls.mee.CloseOverTakes = overtakes;
        carControlls.mee.levelScore = score;
        camfollow.displayMinutes = minutes;
        camfollow.displaySeconds = seconds;
        camfollow.mee.stopthiscamera = true;
        // Activating it starts TryagainGui_page, which awards coins from the values above.
        raceEnd.SetActive(true);
    }

    static void Build(string scene)
    {
        // Printed for every scene built, including unknown names.
        Console.WriteLine("level: " + scene);
        if (scene == "NewMenu")
            MenuScene();
        else if (scene == "loading")
            new GameObject("Loading").AddComponent<Loading>();
        else if (scene == "MainGame")
            RaceScene();
        else if (scene == "store")
            StoreScene();
        else if (scene == "UpgradePage")
        {
            Camera camera = new GameObject("UpgradeCamera").AddComponent<Camera>();
            camera.gameObject.AddComponent<UpgradePage>();
            Solid("play", new Rect(600, 40, 150, 60));
            Solid("car", new Rect(250, 150, 300, 200));
        }
        else if (scene == "NewCarMenu")
        {
            NewCarMenu menu = new GameObject("NewCarMenu").AddComponent<NewCarMenu>();
            menu.citycar = new GameObject("citycar");
            menu.Racing = new GameObject("Racing");
            menu.ThreeD = new GameObject("ThreeD");
        }
        else
            Console.WriteLine("no scene named " + scene);
    }

    // A GUITexture at (x, y), a fraction of the screen, 80 x 40 pixels in size until its script sets it.
    static GUITexture Texture(string name, GameObject parent, float x = 0, float y = 0)
    {
        GUITexture texture = new GameObject(name, parent).AddComponent<GUITexture>();
        texture.transform.position = new Vector3(x, y, 0);
        // The default inset is 80 x 40. FindAndFit leaves it at that on the 800 x 480 screen, and
        // scripts that set pixelInset replace it.
        texture.pixelInset = new Rect(0, 0, 80, 40);
        return texture;
    }

    static GUIText Text(string name, GameObject parent) => new GameObject(name, parent).AddComponent<GUIText>();

    // A 3D object that a click on that place of the screen hits.
    static void Solid(string name, Rect place) => new GameObject(name).AddComponent<Collider>().screenRect = place;

    static Transform Spot(string name, float x, float y, float z)
    {
        Transform spot = new GameObject(name).transform;
        spot.position = new Vector3(x, y, z);
        return spot;
    }

    static void MenuScene()
    {
        // The menu, options and garage pages share one camera object.
        GameObject camera = new GameObject("MainCamera");
        camera.AddComponent<Camera>();
        MenuPage menu = camera.AddComponent<MenuPage>();
        OptionGui_page options = camera.AddComponent<OptionGui_page>();
        UpgradeGui_page garage = camera.AddComponent<UpgradeGui_page>();

        menu.CamRef = Spot("CamRef", 0, 5, -20);
        menu.CamRef3 = Spot("CamRef3", 5, 3, -8);
        menu.CamRef4 = Spot("CamRef4", 3, 1, -5);
        menu.CamRef5 = Spot("CamRef5", -5, 2, -6);
        menu.CamRef6 = Spot("CamRef6", 0, 4, -12);
        menu.ParticleEffectt = new GameObject("ParticleEffect");
        menu.citycar = new GameObject("citycar");
        menu.Racing = new GameObject("Racing");
        menu.ThreeD = new GameObject("ThreeD");
        menu.moreGamesCamera = new GameObject("MoreGamesCamera");
        menu.newMgPoses = new[] { new Vector3(0, 0, 0), new Vector3(30, 0, 0) };
        menu.TapToCont = Texture("TapToCont", null, 0.3f, 0.15f);
        Solid("TaptoContinue", new Rect(160, 200, 100, 60));

        menu.OptionsHolder = new GameObject("OptionsHolder");
        menu.OptionsTitle = Texture("OptionsTitle", menu.OptionsHolder);
        menu.OptionsFooter = Texture("OptionsFooter", menu.OptionsHolder);
        menu.OptionsBoxx = Texture("OptionsBox", menu.OptionsHolder);
        menu.GamemodeHolder = new GameObject("GamemodeHolder");
        Texture("GamemodeBoard", menu.GamemodeHolder);
        options.ContinueGui = Texture("OptionsContinue", null, 0.85f, 0.05f);
        options.BackGui = Texture("OptionsBack", null, 0, 0.05f);
        // The options buttons start hidden.
        options.ContinueGui.enabled = options.BackGui.enabled = false;

        GameObject page = menu.UpgradeHolder = new GameObject("UpgradeHolder");
        garage.UpgardeTitle = Texture("UpgradeTitle", page);
        garage.UpgardeFooter = Texture("UpgradeFooter", page);
        garage.ContinueGui = Texture("UpgradeContinue", page, 0.85f, 0.05f);
        garage.BackGui = Texture("UpgradeBack", page, 0, 0.05f);
        garage.UpgradePaint = Texture("UpgradePaint", page, 0, 0.75f);
        garage.UpgradeRims = Texture("UpgradeRims", page, 0.2f, 0.75f);
        garage.UpgradeVinyls = Texture("UpgradeVinyls", page, 0.4f, 0.75f);
        garage.UpgradeNext = Texture("UpgradeNext", page, 0.85f, 0.45f);
        garage.UpgradePrev = Texture("UpgradePrev", page, 0, 0.45f);
        garage.UpgradeBUy = Texture("UpgradeBuy", page, 0.4f, 0.3f);
        garage.UpgradePaintBoard = Texture("PaintBoard", page);
        garage.UpgradeRimBoard = Texture("RimBoard", page);
        garage.UpgradeVinylBoard = Texture("VinylBoard", page);
        garage.AvailMoney = Texture("AvailMoney", page);
        garage.CostMoney = Texture("CostMoney", page);
        // garage.Store1s is not set here. UpgradeGui_page.Start finds this object by name, so the
        // name must stay "Store1s".
        Texture("Store1s", page, 0.85f, 0.6f);
        // Nine tiles and nine price texts, the most UpgradeGui_page indexes. They share one
        // position until Start lays them out in a 3 x 3 grid.
        garage.Tiles = Enumerable.Range(0, 9).Select(i => Texture("Tile" + i, page, 0.62f, 0.8f)).ToArray();
        garage.tilecost_gui = Enumerable.Range(0, 9).Select(i => Text("TileCost" + i, page)).ToArray();
        garage.guiStyle = new GUIStyle();
        garage.guiStyle2 = new GUIStyle();
        garage.guiStyle3 = new GUIStyle();
        garage.buyPopupGroup = new GameObject("BuyPopup", page);
        // The five popup names here are looked up by name in UpgradeGui_page.Start.
        Texture("backgroundPop", garage.buyPopupGroup);
        Texture("cloadPopup", garage.buyPopupGroup, 0.25f, 0.05f);
        Texture("buyCoins", garage.buyPopupGroup, 0.45f, 0.05f);
        garage.unlockpopUp = new GameObject("UnlockPopup", page);
        Texture("unlockbackgroundPop", garage.unlockpopUp);
        Texture("unlockedcloadPopup", garage.unlockpopUp, 0.6f, 0.05f);
        // Sixteen cars, one per entry in the name and stat tables of UpgradeGui_page. The last
        // index, 15, is where Next is hidden.
        garage.AllCars = Enumerable.Range(0, 16).Select(i => new GameObject("car" + i)).ToArray();
    }

    static void RaceScene()
    {
        new GameObject("RaceCamera").AddComponent<camfollow>();
        new GameObject("PlayerCar").AddComponent<carControlls>();
        // TryagainGui_page finds this by name and hides it when the race ends.
        new GameObject("NewPlayareabtns");
        GameObject raceEnd = new GameObject("RaceEnd");
        TryagainGui_page page = raceEnd.AddComponent<TryagainGui_page>();
        page.ContinueGui = Texture("TryContinue", raceEnd, 0.85f, 0.05f);
        page.BackGui = Texture("TryBack", raceEnd, 0, 0.05f);
        page.moregamesGui = Texture("moregamesGui", raceEnd, 0.2f, 0.05f);
        // These four are found by name in TryagainGui_page.Start rather than assigned.
        Texture("upragdebtn", raceEnd, 0.4f, 0.05f);
        Texture("facebooks", raceEnd, 0.6f, 0.05f);
        Texture("AchivGui", raceEnd, 0.85f, 0.3f);
        Texture("LeadrBoardGUI", raceEnd, 0.85f, 0.5f);
        page.TryTitle = Texture("TryTitle", raceEnd);
        page.yourScore = Texture("yourScore", raceEnd);
        page.titlebg = Texture("titlebg", raceEnd);
        page.HomeGui = Texture("HomeGui", raceEnd);
        page.TryGui = Texture("TryGui", raceEnd);
        page.MoreGui = Texture("MoreGui", raceEnd);
        page.tryfade = Texture("tryfade", raceEnd);
        page.LevelScore = Text("LevelScore", raceEnd);
        page.ScoreeText = Text("ScoreText", raceEnd);
        page.TotalDistanceText = Text("DistanceText", raceEnd);
        // TryagainGui_page.Start plays this source, so DistanceText must have one.
        page.TotalDistanceText.gameObject.AddComponent<AudioSource>();
        page.OvertakesText = Text("OvertakesText", raceEnd);
        page.TimeBonusText = Text("TimeBonusText", raceEnd);
        // Kept inactive so the page's Start and Update do not run until Race activates it.
        raceEnd.SetActive(false);
    }

    static void StoreScene()
    {
        new GameObject("StoreCamera").AddComponent<Store>();
        foreach (string name in new[] { "Optionsbg", "storebg", "storeTitle", "storeTitle1", "Noads", "minipack", "boosterpack", "Propack", "superpack", "megapack", "ultrapack", "hugepack" })
            Texture(name, null);
        for (int i = 0; i < 8; i++)
            Texture("pack" + (i + 1) + "_buy", null, 0.05f + i % 4 * 0.22f, 0.55f - i / 4 * 0.2f);
        Texture("BackBtn", null, 0, 0.05f);
        Texture("facebook", null, 0.4f, 0.05f);
        Texture("Gplus", null, 0.6f, 0.05f);
    }
}
