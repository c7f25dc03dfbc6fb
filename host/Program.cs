// The start: stands in for the Unity player. It builds the objects of the game's scenes that the
// scripts look up, runs frames, and turns typed commands into taps, joystick moves and contacts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Fixed length of every frame: one second of "wait" is 30 frames, and each tap, key, hit or
    /// press advances exactly one frame.
    /// </summary>
    public const float Frame = 1 / 30f;

    public static void Main()
    {
        Start();
        // Commands are read until standard input closes; Run prints bad numbers and unknown names
        // itself, so such a line does not end the loop.
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>A fresh start: empty settings, "MainGame" loaded and its first frame run.</summary>
    public static void Start()
    {
        // Invariant culture makes float.Parse accept "0.5" and makes Vector3.ToString print a dot
        // whatever the machine's locale; the tests compare those strings.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // PlayerPrefs, the joystick axes and the engine lists are static, so each Start clears
        // them; otherwise saved coins or a steer value from an earlier run or test would carry
        // over.
        PlayerPrefs.DeleteAll();
        CnInputManager.SetAxis("Horizontal", 0);
        Engine.Reset();
        // Build must be set before the load, because LoadScene only records the pending name and
        // LoadPending then calls Build with it.
        Engine.Build = Build;
        SceneManager.LoadScene("MainGame");
        Engine.LoadPending();
        // The first frame runs Awake, OnEnable and Start on the new objects, so the scripts are
        // set up before the first command arrives.
        Engine.Step(Frame);
    }

    public static void Run(string line)
    {
        // Only the first word is split off: "press Main Camera.StartCameraMove" gives "press" and
        // "Main Camera.StartCameraMove", so names with spaces stay whole.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "press": Press(rest); break;
                case "wait": Wait(float.Parse(rest)); break;
                case "steer": CnInputManager.SetAxis("Horizontal", float.Parse(rest)); break;
                // During this one frame Physics.Raycast reports the tapped object. Step clears the
                // click at its end, and the pointer is reset afterwards, so later raycasts hit
                // nothing.
                case "tap":
                    Physics.underPointer = Need(rest);
                    Input.Click();
                    Engine.Step(Frame);
                    Physics.underPointer = null;
                    break;
                case "key": Input.PressKey(rest); Engine.Step(Frame); break;
                case "hit":
                    string[] sides = rest.Split(' ');
                    // With only one name given, the other side is the player car, RedCarsV2: "hit
                    // Trigger" touches Trigger and the car.
                    GameObject a = Need(sides[0]), b = Need(sides.Length > 1 ? sides[1] : "RedCarsV2");
                    // The contact runs as the frame's events, after Awake and Start and before
                    // Update, and each side hears of the other.
                    Engine.Step(Frame, () => Engine.Contact(a, b));
                    break;
                case "show": Show(); break;
                case "": break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (FormatException)
        {
            Console.WriteLine("not a number: " + rest);
        }
        catch (ArgumentException e)
        {
            // Need and Press report unknown objects or methods this way; the message is printed
            // and the program goes on.
            Console.WriteLine(e.Message);
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is rounded: "wait 0.1" is 3 frames and "wait 3.5" is 105. Anything under
        // half a frame (below about 0.017 s), or negative, runs no frames.
        for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.Step(Frame);
    }

    /// <summary>
    /// GameObject.Find only sees active objects, so an inactive or prefab object counts as missing.
    /// </summary>
    static GameObject Need(string name) => GameObject.Find(name) ?? throw new ArgumentException("no such object: " + name);

    /// <summary>A button's On Click entry or the pedal's event trigger: OBJECT.METHOD [ARG].</summary>
    static void Press(string rest)
    {
        // The first dot splits object from method, so the object name cannot contain a dot:
        // "GarageButton.LevelMngr Garage" gives object GarageButton and method LevelMngr with
        // argument Garage.
        int dot = rest.IndexOf('.');
        if (dot < 0) throw new ArgumentException("press OBJECT.METHOD [ARG]");
        string[] call = rest.Substring(dot + 1).Split(' ', 2);
        GameObject target = Need(rest.Substring(0, dot));
        // Picks the first MonoBehaviour on the object whose type has a public method of that name;
        // GetMethod without binding flags sees only public methods.
        MonoBehaviour script = target.components.OfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(call[0]) != null)
            ?? throw new ArgumentException("no method " + call[0] + " on " + target.name);
        MethodInfo method = script.GetType().GetMethod(call[0]);
        // Each string parameter gets the text after the method name, or "" if there is none. Any
        // other parameter gets a fresh BaseEventData, as an event trigger would pass.
        object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(string) ? (object)(call.Length > 1 ? call[1] : "") : new BaseEventData()).ToArray();
        // The call runs as the frame's events, so objects it activates get Awake and Start in the
        // same frame, before Update.
        Engine.Step(Frame, () => Engine.Call(script, method, args));
    }

    /// <summary>What the screen shows: each active object with its text, animation, sound and look.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // Lists only objects active in their hierarchy, in the order they were made.
        foreach (GameObject g in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string line = g.name + " " + g.transform.position;
            if (g.GetComponent<Text>() is Text t) line += " text \"" + t.text.Replace("\n", " | ") + "\"";
            if (g.GetComponent<Animation>()?.lastPlayed is string a) line += " playing " + a;
            if (g.GetComponent<AudioSource>()?.played == true) line += " sound played";
            if (g.GetComponent<Renderer>()?.material is Material m) line += " material " + m.name;
            if (g.GetComponent<Rigidbody>() is Rigidbody r && (r.force.magnitude > 0 || r.torque.magnitude > 0)) line += " pushed";
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Components are attached in argument order after the Transform. GetComponent returns the
    /// first component of a type, so this order decides which one the scripts get.
    /// </summary>
    static GameObject Make(string name, params Component[] components)
    {
        GameObject g = new GameObject(name);
        foreach (Component c in components) g.Attach(c);
        return g;
    }

    /// <summary>
    /// Parenting uses worldPositionStays false and happens before the position is set, so "at" is a
    /// world position even under a parent; a null tag keeps the current one. A prefab is taken out
    /// of Engine.Objects, so frames and Find ignore it, while the copies Instantiate makes of it
    /// are listed.
    /// </summary>
    static GameObject Set(GameObject g, string tag = null, bool active = true, GameObject parent = null, Vector3? at = null, bool prefab = false)
    {
        g.tag = tag ?? g.tag;
        g.SetActive(active);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        if (at.HasValue) g.transform.position = at.Value;
        return prefab ? Engine.Unlist(g) : g;
    }

    /// <summary>
    /// Makes empty, active children under the parent and returns them in the order of the names, so
    /// callers can index them.
    /// </summary>
    static GameObject[] Children(GameObject parent, params string[] names) => names.Select(n => Set(Make(n), parent: parent)).ToArray();

    static GameObject Sound(string name) => Make(name, new AudioSource());

    /// <summary>
    /// Engine.LoadPending calls this with the scene name. The three map scenes share one layout,
    /// and only MainVillage changes the trigger's script.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Garage") Garage();
        else if (scene == "MainGame" || scene == "MainForest" || scene == "MainVillage") Game(scene == "MainVillage");
        else Console.WriteLine("no such scene: " + scene);
    }

    static void Game(bool village)
    {
        // Starts inactive; the crash tests expect it shown afterwards, and "press
        // GameOver.QuitReq" reaches its LevelManager.
        GameObject gameOver = Set(Make("GameOver", new Text { text = "GAME OVER" }, new LevelManager()), active: false);
        Text score = new Text(), money = new Text();
        GameObject ui = Set(Make("UI"), active: false);
        Set(Make("ScoreText", score), parent: ui);
        Set(Make("MoneyText", money), parent: ui);
        // The player car, tagged Player and placed at (-5, 0.5, 0); it is the default second side
        // of a "hit".
        Set(Make("RedCarsV2", new MainController(), new Rigidbody { isKinematic = true }, new Collider(), new Animation(), new AudioSource()),
            tag: "Player", at: new Vector3(-5, 0.5f, 0));

        // The pedal and the road refer to each other, so the pedal component is made first and
        // given the map once the map exists.
        ButtonSpeed pedal = new ButtonSpeed();
        GameObject speedTemp = Make("SpeedTemp", pedal);
        GameObject map = Make("BasicMap", new MoveMap { text = gameOver, speedButt = speedTemp }, new Collider());
        pedal.map = map;
        // EndP's position is relative to the map, so each copy of the road carries its own end
        // point 40 ahead of it.
        Set(Make("EndP"), parent: map, at: new Vector3(40, 0, 0));
        // The cast gives the conditional a single type; only the village gets SwapperVillage.
        Set(Make("Trigger", new Collider(), village ? new SwapperVillage { swapped = map } : (Component)new Swapper { swapped = map }), parent: map);

        GameObject settings = Make("Settings", new SetActiveScript { Activated = Set(Make("SettingsPanel", new Sesitivity()), active: false) },
            new SwapControls { Joystick = Make("Joystick"), Pedal = speedTemp });
        GameObject garage = Make("GarageButton", new LevelManager());
        GameObject camera = Make("Main Camera", new Camera(), new Animation(), new MenuClick
        {
            HidButton = new[] { settings, garage }, UI = ui, drifting = Sound("Drifting"), RollSound = Sound("RollSound"),
            CarDriving = Set(Sound("CarDriving"), active: false),
        });
        Blink blink = new Blink { normal = new Material { name = "normal" }, red = new Material { name = "red" } };
        Set(Make("DonutAnimation", new DonutRoll(), new Addforce(), blink, new Renderer { material = blink.normal },
            new Rigidbody { isKinematic = true }, new Collider(), new Animation(), new AudioSource()), tag: "destroyer", at: new Vector3(-69.8f, 3, 0));

        // Obstacles, coin, rocket and enemy are prefabs and are not listed, so they appear in the
        // scene only as Instantiate copies named with "(Clone)".
        Make("Spawner", new Obstacles
        {
            prefeb = new[] { "Fence", "Barrier", "Log" }.Select(n => Set(Make(n), prefab: true)).ToArray(),
            coin = Set(Make("Coin", new AddCoin(), new CoinRotate(), new Collider()), prefab: true),
            TheRocketOne = Set(Make("Rocket", new Addforce(), new Rigidbody { isKinematic = true }, new Collider()), tag: "rocket", prefab: true),
            exclam = Set(Make("Exclam"), active: false),
            StopObst = camera,
            enemy = Set(Make("Enemy", new EnemyAI(), new Rigidbody { isKinematic = true }, new Collider()), tag: "destroyer", prefab: true),
        }, new ScoreScript { scoret = score, Moneytext = money, text = gameOver });

        Make("GameCounter", new Every5game());
        foreach (string name in new[] { "CoinSound", "CrashSound", "RocketExplode", "DrivingFaster" }) Sound(name);
        Set(Make("Smudge", new SmudgeTrigger(), new SmudgeSpawn { smudgepref = Set(Make("Splat"), prefab: true), newCanvas = Make("Canvas") }, new Collider()),
            at: new Vector3(0, -10, 0));
        Set(Make("Bird", new Bird { clip1 = new AudioClip(), StopObst = camera }, new AudioSource()), at: new Vector3(0, 5, 20));
        Set(Make("Border", new OutOfBorder(), new Collider()), at: new Vector3(-20, 0, 0));
        Text best = new Text();
        Make("HighscoreText", best, new Highscore { text = best });

        Make("Reset", new DeletePrefs());
        Make("Play", new BackSceneMap());
        GameObject cars = Make("CarsPanel", new SwapCar());
        // c holds the three cars, then their three images, then the Green and Blue markers, in
        // that order.
        GameObject[] c = Children(cars, "RedCar", "GreenCar", "BlueCar", "RedImage", "GreenImage", "BlueImage", "Green", "Blue");
        cars.Attach(new CarChosen { REDCAR = c[0], GREENCAR = c[1], BLUECAR = c[2], RedImage = c[3], GreenImage = c[4], BlueImage = c[5] });
        cars.Attach(new CheckCar { Green = Set(c[6], active: false), Blue = Set(c[7], active: false) });
        // Each panel starts inactive and is handed to its button object's SetActiveScript, which
        // the tests press to open and close it.
        Make("Cars", new SetActiveScript { Activated = Set(cars, active: false) });
        GameObject maps = Make("MapsPanel", new SwapMap(), new MapCheck());
        GameObject[] m = Children(maps, "ForestButton", "VillageButton");
        maps.Attach(new MapChosen { OpenForest = Set(m[0], active: false), OpenVillage = Set(m[1], active: false) });
        Make("Maps", new SetActiveScript { Activated = Set(maps, active: false) });
    }

    static void Garage()
    {
        Text coins = new Text();
        GameObject counter = Make("Coins", coins, new Animation());
        // r holds the eight reward and effect objects, all inactive, in the order of the names.
        GameObject[] r = new[] { "SmallCoin", "BigCoin", "AvgCoin", "Map", "Car", "WinSound", "FlashyText", "Flash" }
            .Select(n => Set(Make(n), active: false)).ToArray();
        // DropChance starts disabled, so the frame loop gives it no Start or Update until
        // something enables it.
        GameObject cam = Make("Cam", new DropChance
        {
            enabled = false, text = Make("Reward", new Text()), SmallCoin = r[0], BigCoing = r[1], AvgCoin = r[2], Map = r[3], Car = r[4],
        }, new ShowCoin { Ihave = coins });
        GameObject garage = Make("Garage", new Animation());
        garage.Attach(new BuyGarage { Cam = cam, GarageOpen = Sound("GarageOpen"), WinSound = r[5], UnlockOne = Make("UnlockOne"), Coinzy = coins });
        // GarageActions is given its own object as Garage.
        garage.Attach(new GarageActions { Garage = garage, FlashyText = r[6], PriceTag = Make("PriceTag"), Lock = Make("Lock"), Flash = r[7] });
        Make("Back", new LevelManager());
    }
}
