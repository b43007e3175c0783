/*
 * Builds the Menu and GameScene hierarchies in code for SceneManager.build, filling in the fields
 * the scripts read. Engine.Load calls Build with loading on, so nothing wakes while objects are
 * being made. Afterwards the objects active in the hierarchy wake in creation order, which makes
 * the order of the Make calls part of the layout. Make and AddButton create and parent objects,
 * Asset gives named blank clips and sprites, and Zone and Prefab make the race's trigger zones and
 * templates. An unknown scene name prints a line and leaves the scene empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out the two scenes in code, as their scene files would: objects, field values, click
/// targets, and sprites and clips as named blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>The race track is a drum of this radius turning about z; its lanes lie along z.</summary>
    public const float Radius = 10;

    /// <summary>
    /// Five lanes, 2 units apart and centred on z = 0: lane 0 is at -4, lane 2 at 0 and lane 4 at
    /// 4. Program's race screen inverts this with (z + 4) / 2.
    /// </summary>
    public static float LaneZ(int lane) => -4 + 2 * lane;

    public static void Build(string scene)
    {
        if (scene == "Menu")
            Menu();
        else if (scene == "GameScene")
            GameScene();
        else
            Console.WriteLine($"(no scene called \"{scene}\" is laid out)");
    }

    /// <summary>
    /// An object made inactive here is not woken by Load; its scripts get Awake only when a later
    /// SetActive(true) makes it active in the hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, Vector3 position = default, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.position = position;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Every button gets an Image, and Program reads its sprite name from it. A null click adds no
    /// listener, which is how the race's four move buttons are made.
    /// </summary>
    static Button AddButton(GameObject parent, string name, Action click, Vector3 position = default)
    {
        var go = Make(name, parent, position);
        var button = go.AddComponent<Button>();
        button.image = go.AddComponent<Image>();
        if (click != null)
            button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// Clips and sprites are bare objects that carry only a name; the snapshot reports them by that
    /// name.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static void Menu()
    {
        // The track wakes first: its Awake zeroes the speed that MenuScript's Awake then sets.
        var piste = Make("Piste").AddComponent<PisteRotate>();
        Make("Wheel").AddComponent<MenuWheelRotate>();

        var menuObject = Make("Menu");
        var menu = menuObject.AddComponent<MenuScript>();
        var names = menuObject.AddComponent<NameScript>();
        // The source whose played list shows the menu's sounds in each snapshot.
        menuObject.AddComponent<AudioSource>();
        menu.pisteRotate = piste;
        menu.UnlockingVehicle = Asset<AudioClip>("UnlockingVehicle");
        menu.NotEnoughCoins = Asset<AudioClip>("NotEnoughCoins");
        menu.CasualButton = Asset<AudioClip>("CasualButton");

        var canvas = Make("Canvas");
        menu.BlackScreenIn = Make("BlackScreenIn", canvas);
        // Only the fade-in screen starts active.
        menu.BlackScreenOut = Make("BlackScreenOut", canvas, active: false);
        AddButton(canvas, "Play", menu.LoadGameScene);
        AddButton(canvas, "Vehicles", menu.VehiclePanelSwitchOn);
        AddButton(canvas, "Info", menu.InfoPanelSwitchOn);
        AddButton(canvas, "Leaderboard", menu.LeaderboardOn);

        menu.InfoPanel = Make("InfoPanel", canvas, active: false);
        AddButton(menu.InfoPanel, "CloseInfo", menu.InfoPanelSwitchOff);
        menu.LeaderboardPanel = Make("LeaderboardPanel", canvas, active: false);
        AddButton(menu.LeaderboardPanel, "CloseLeaderboard", menu.LeaderboardOff);

        // The same panel object is handed to both scripts.
        menu.PlayerNamePanel = names.PlayerNamePanel = Make("PlayerNamePanel", canvas);
        names.PlayerNameInputField = Make("PlayerNameInputField", names.PlayerNamePanel).AddComponent<InputField>();
        AddButton(names.PlayerNamePanel, "SaveName", names.SavePlayerName);

        menu.VehiclePanel = Make("VehiclePanel", canvas, active: false);
        menu.VehiclePanel.AddComponent<Animator>();
        AddButton(menu.VehiclePanel, "CloseVehicles", menu.VehiclePanelSwitchOff);
        menu.BankUI = Make("BankUI", menu.VehiclePanel).AddComponent<Text>();

        menu.VehiclePos = Make("VehiclePos").transform;
        // Four arrays of 24, each indexed by vehicle number minus one.
        menu.VehicleButton = new Button[24];
        menu.VehicleSprite = new Sprite[24];
        menu.VehicleLocked = new Sprite[24];
        menu.AllVehicles = new GameObject[24];
        for (int i = 0; i < 24; i++)
        {
            // Index 9 gives tier 3 and slot 2. That button is named Vehicle10, calls
            // ChooseVehicle3_2 and sits at (2, -3, 0). The positions are distinct, which the
            // cursor lookup in Program relies on.
            int tier = i / 4 + 1, slot = i % 4 + 1;
            menu.VehicleSprite[i] = Asset<Sprite>($"Vehicle{i + 1} art");
            menu.VehicleLocked[i] = Asset<Sprite>($"Vehicle{i + 1} locked");
            // Binds to the MenuScript method of that name. CreateDelegate throws an
            // ArgumentException if no such method exists.
            var choose = (Action)Delegate.CreateDelegate(typeof(Action), menu, $"ChooseVehicle{tier}_{slot}");
            var button = AddButton(menu.VehiclePanel, $"Vehicle{i + 1}", choose, new Vector3(slot, -tier, 0));
            // Only vehicle 1 starts with its art; every other button starts with its locked
            // sprite.
            button.image.sprite = i == 0 ? menu.VehicleSprite[0] : menu.VehicleLocked[i];
            // Slots 2 to 4 of tiers 2 to 6 wait for their tier leader.
            button.interactable = tier == 1 || slot == 1;
            menu.VehicleButton[i] = button;
            menu.AllVehicles[i] = Make($"Preview{i + 1}", menu.VehiclePos.gameObject, active: false);
        }
        // Starts over Vehicle1, at (1, -1, 0).
        menu.SelectionCursor = Make("SelectionCursor", menu.VehiclePanel, menu.VehicleButton[0].transform.position).AddComponent<Image>();
    }

    /// <summary>
    /// The zone is tagged with its own name, which is the tag CoinManager checks. Radius 5 plus a
    /// spawn point's 0.5 reaches every lane: a lane 0 point passing (-10, 0, -4) is 4 units from
    /// the build zone.
    /// </summary>
    static GameObject Zone(string tag, float x)
    {
        var zone = Make(tag, position: new Vector3(x, 0, 0));
        zone.tag = tag;
        zone.AddComponent<Collider>().radius = 5;
        return zone;
    }

    /// <summary>
    /// Template colliders keep the default radius of 0.5. Only coin templates spin.
    /// </summary>
    static GameObject Prefab(GameObject prefabs, string name, string tag, bool spins = false)
    {
        var prefab = Make(name, prefabs);
        prefab.tag = tag;
        prefab.AddComponent<Collider>();
        if (spins)
            prefab.AddComponent<CoinSpinning>();
        return prefab;
    }

    static void GameScene()
    {
        // UIManager wakes before GameController, which reads UIManager.instance in its Awake.
        var ui = Make("UIManager").AddComponent<UIManager>();
        ui.Piste = Make("Piste");
        ui.pisteRotate = ui.Piste.AddComponent<PisteRotate>();

        // The track turns so that its top runs from -x to +x: a spawn point meets the build zone,
        // then the player at the top, then the destroy zone.
        Zone("BuildObstacles", -Radius);
        Zone("DestroyObstacles", Radius);
        for (int row = 0; row < 8; row++)
            for (int lane = 0; lane < 5; lane++)
            {
                // Row r sits at r·45° round the drum. Its rotation of r·45 − 90 turns local up to
                // point outward: row 2 is at the top, (0, 10, z), with no rotation.
                double angle = row * Math.PI / 4;
                var point = Make($"Spawn{row}.{lane}", ui.Piste, new Vector3((float)(Radius * Math.Cos(angle)), (float)(Radius * Math.Sin(angle)), LaneZ(lane)));
                point.transform.rotation = Quaternion.Euler(0, 0, row * 45 - 90);
                point.AddComponent<Collider>();
                // Two lanes of each row get obstacles, the other three coins.
                if (lane == row % 5 || lane == (row + 2) % 5)
                    point.AddComponent<ObstacleManager>();
                else
                    point.AddComponent<CoinManager>();
            }

        var canvas = Make("Canvas");
        var controllerObject = Make("GameController");
        var game = controllerObject.AddComponent<GameController>();
        controllerObject.AddComponent<AudioSource>();
        game.GameMusic = Asset<AudioClip>("GameMusic");
        game.VehicleSpeed = 0.2f;
        game.PlayerPos = new Vector3[5];
        for (int lane = 0; lane < 5; lane++)
            game.PlayerPos[lane] = new Vector3(0, Radius, LaneZ(lane));
        game.Player = Make("Player", position: game.PlayerPos[2]);
        game.Player.AddComponent<Animator>();
        game.StartPosition = Make("StartPosition", position: game.PlayerPos[2]).transform;
        game.ButtonLeft = AddButton(canvas, "Left", null);
        game.ButtonRight = AddButton(canvas, "Right", null);
        game.ButtonDashLeft = AddButton(canvas, "DashLeft", null);
        game.ButtonDashRight = AddButton(canvas, "DashRight", null);
        game.GameOverPanel = Make("GameOverPanel", canvas, active: false);

        // The start position already includes the offset, (6, 13, 0), so the camera does not jump
        // on the first follow.
        var camera = Make("Camera", position: game.PlayerPos[2] + new Vector3(6, 3, 0)).AddComponent<CameraFollow>();
        camera.offset = new Vector3(6, 3, 0);
        camera.smoothSpeed = 0.125f;

        // Prefabs are templates under an inactive holder: never in play themselves.
        var prefabs = Make("Prefabs");
        game.Vehicle = new GameObject[24];
        for (int i = 0; i < 24; i++)
        {
            var vehicle = Prefab(prefabs, $"Vehicle{i + 1}", "Player");
            vehicle.AddComponent<PlayerManager>();
            Make("Wheel", vehicle).AddComponent<WheelRotate>();
            game.Vehicle[i] = vehicle;
        }

        var obstacles = Make("ObstaclePooler").AddComponent<ObstaclePooler>();
        // The pool boxes lie far below the drum, well out of reach of the zones and the spawn
        // points.
        obstacles.poolerBox = Make("ObstacleBox", position: new Vector3(0, -50, 0)).transform;
        obstacles.poolingAmount = 3;
        obstacles.obstacles = new List<GameObject>();
        obstacles.obstaclesPrefabs = new GameObject[4];
        for (int i = 0; i < 4; i++)
            obstacles.obstaclesPrefabs[i] = Prefab(prefabs, $"Obstacle{i + 1}", "Obstacle");

        var coins = Make("CoinPooler").AddComponent<CoinPooler>();
        coins.poolerBox = Make("CoinBox", position: new Vector3(0, -60, 0)).transform;
        coins.coinsAmount = 10;
        coins.superCoinsAmount = 2;
        coins.emptyCoinsAmount = 5;
        coins.coinsPrefabs = new[] { Prefab(prefabs, "Coin1", "Coin", true), Prefab(prefabs, "Coin2", "Coin", true), Prefab(prefabs, "Coin3", "Coin", true) };
        coins.superCoinsPrefabs = new[] { Prefab(prefabs, "SuperCoin1", "SuperCoin", true), Prefab(prefabs, "SuperCoin2", "SuperCoin", true) };
        // An empty slot holds no coin: nothing to touch.
        coins.emptyCoinPrefab = Make("EmptyCoin", prefabs);
        // Deactivated only after every template is attached. Load wakes only objects active in the
        // hierarchy, so no template script wakes, and Triggers skips template colliders. The
        // templates' own active flags stay set, so a clone made outside this holder starts active.
        prefabs.SetActive(false);
    }
}
