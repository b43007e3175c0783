/*
 * Runs the game's menu and race scenes from text commands and prints a text snapshot of the screen
 * after each one. Open points SceneManager.build at Scenes.Build, clears the record of sounds
 * already reported, and loads the menu, so it must run before any Command. Command turns one line
 * into a button's onClick call, a text assignment, or a number of whole engine frames, and then
 * asks Screen for the result. Screen reads the live objects through Engine.objects and the
 * scripts' static instance fields, and uses heard so that each clip played appears in only one
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine host's part. It builds the menu scene, then reads one command a
/// line (click NAME, type TEXT, wait SECONDS) and prints what the screen shows after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Per audio source, how many entries of its played list earlier snapshots have already
    /// reported.
    /// </summary>
    static readonly Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

    public static void Main(string[] args)
    {
        Open(args.Length > 0 ? args[0] : "playerprefs.txt");
        // The snapshot after loading is printed before any command is read, so the first output
        // shows the menu as it stands after its scripts have woken and started.
        Console.WriteLine(Screen());
        string line;
        // Reading stops at end of input, when ReadLine returns null; blank lines are skipped and
        // the other lines are trimmed before parsing.
        while ((line = Console.ReadLine()) != null)
            if (line.Trim() != "")
                Console.WriteLine(Command(line.Trim()));
    }

    /// <summary>Opens the saved values (null: memory only) and loads the menu.</summary>
    public static void Open(string prefsFile)
    {
        PlayerPrefs.Open(prefsFile);
        SceneManager.build = Scenes.Build;
        heard.Clear();
        Engine.Load("Menu");
    }

    public static string Command(string line)
    {
        // The verb is the text before the first space, and the argument is everything after that
        // one space, kept as typed: "type Ann Lee" gives the argument "Ann Lee". A line with no
        // space gives an empty argument.
        var verb = line.Split(' ')[0];
        var argument = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
        if (verb == "click")
            return Click(argument) + Screen();
        if (verb == "type")
        {
            // Only the first shown input field takes the text. The text is only placed in the
            // field, and nothing else is invoked.
            var field = Find<InputField>().FirstOrDefault(f => Shown(f.gameObject));
            if (field == null)
                return "no name field is shown\n" + Screen();
            field.text = argument;
            return Screen();
        }
        // The number is parsed with the invariant culture, so "0.5" works on any locale. A wait
        // with an unparsable number falls through to the usage line, as an unknown verb does, and
        // gets no snapshot.
        if (verb == "wait" && double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            // Engine.Run rounds the seconds to whole 0.02 s frames: "wait 1" runs 50 frames and
            // "wait 2.5" runs 125.
            Engine.Run(seconds);
            return Screen();
        }
        return "commands: click NAME, type TEXT, wait SECONDS";
    }

    /// <summary>Clicks the button of that name, refused as by the engine when it is not interactable or not shown.</summary>
    static string Click(string name)
    {
        // The first button in creation order with that object name is used. The checks run in
        // order (missing, not shown, not interactable), and each failure returns a message and
        // leaves the scene unchanged. A click that succeeds returns "", so only the snapshot
        // follows.
        var button = Find<Button>().FirstOrDefault(b => b.gameObject.name == name);
        if (button == null)
            return $"no button {name} here\n";
        if (!Shown(button.gameObject))
            return $"{name} is not shown\n";
        if (!button.interactable)
            return $"{name} is not clickable\n";
        button.onClick.Invoke();
        return "";
    }

    /// <summary>
    /// Destroyed objects compare equal to null and are skipped. Inactive objects are included, so
    /// callers filter with Shown or activeInHierarchy. Each object yields at most its first
    /// component of type T.
    /// </summary>
    static IEnumerable<T> Find<T>() => Engine.objects.Where(o => o != null).Select(o => o.GetComponent<T>()).Where(c => c != null);

    /// <summary>Active, and under no panel that its Animator has moved off screen.</summary>
    static bool Shown(GameObject go)
    {
        if (!go.activeInHierarchy)
            return false;
        // The walk runs from the object up through every parent. GetBool gives false for a bool
        // that was never set, so a panel whose Animator was never told anything counts as shown.
        for (var t = go.transform; t != null; t = t.parent)
            if (t.GetComponent<Animator>() is Animator anim && anim.GetBool("PanelOff"))
                return false;
        return true;
    }

    /// <summary>
    /// Assumes a turn about z only, where w = cos(θ/2) and z = sin(θ/2), so 2·atan2(z, w) recovers
    /// θ. Adding 360 and taking the result mod 360 maps it into [0, 360): a turn of -90° gives
    /// atan2 = -45°, doubled to -90, and -90 + 360 gives 270.
    /// </summary>
    static float Angle(Quaternion rotation) => (float)((2 * Math.Atan2(rotation.z, rotation.w) * 180 / Math.PI + 360) % 360);

    /// <summary>
    /// At most one decimal, and no trailing zero: 50 prints "50" and 12.34 prints "12.3".
    /// </summary>
    static string F(float value) => value.ToString("0.#", CultureInfo.InvariantCulture);

    public static string Screen()
    {
        var lines = new List<string> { "scene: " + SceneManager.activeScene };
        if (SceneManager.activeScene == "Menu")
            MenuScreen(lines);
        else if (SceneManager.activeScene == "GameScene")
            RaceScreen(lines);
        var sounds = new List<string>();
        // Clips past the stored count are reported and the new count is stored. A source seen for
        // the first time therefore reports its whole list.
        foreach (var source in Find<AudioSource>())
        {
            heard.TryGetValue(source, out var seen);
            sounds.AddRange(source.played.Skip(seen).Select(clip => clip.name));
            heard[source] = source.played.Count;
        }
        if (sounds.Count > 0)
            lines.Add("sounds: " + string.Join(", ", sounds));
        return string.Join("\n", lines) + "\n";
    }

    static void MenuScreen(List<string> lines)
    {
        var menu = MenuScript.instance;
        var panels = new[] { menu.BlackScreenIn, menu.BlackScreenOut, menu.PlayerNamePanel, menu.VehiclePanel, menu.InfoPanel, menu.LeaderboardPanel };
        lines.Add("shown: " + string.Join(", ", panels.Where(Shown).Select(p => p.name)));
        var piste = menu.pisteRotate;
        lines.Add($"track: speed {F(piste.RotateSpeed)}, at {F(Angle(piste.transform.rotation))} deg");
        if (Shown(menu.PlayerNamePanel))
            lines.Add($"name field: \"{Find<NameScript>().First().PlayerNameInputField.text}\"");
        // The first of the 24 preview objects, in array order, whose own active flag is set.
        lines.Add("preview: " + (menu.AllVehicles.FirstOrDefault(v => v.activeSelf)?.name ?? "none"));
        if (Shown(menu.VehiclePanel))
        {
            lines.Add(menu.BankUI.text);
            // The selection is shown only by where the cursor image sits, so the button is found
            // by position within 0.01 units. A cursor between buttons gives "none".
            var cursor = menu.VehicleButton.FirstOrDefault(b => Vector3.Distance(b.transform.position, menu.SelectionCursor.transform.position) < 0.01f);
            lines.Add("cursor: " + (cursor?.gameObject.name ?? "none"));
            // The 24 buttons are read as six tiers of four in array order: tier 3 is indices 8 to
            // 11, that is Vehicle9 to Vehicle12.
            for (int tier = 0; tier < 6; tier++)
                lines.Add($"  tier {tier + 1}: " + string.Join(" | ", menu.VehicleButton.Skip(tier * 4).Take(4)
                    .Select(b => b.image.sprite.name + (b.interactable ? "" : " (disabled)"))));
        }
    }

    static void RaceScreen(List<string> lines)
    {
        var game = GameController.instance;
        var piste = UIManager.instance.pisteRotate;
        var vehicle = UIManager.instance.playerManager;
        // The vehicle templates also carry a WheelRotate, but they sit under the inactive Prefabs
        // holder and are excluded. First throws if no active wheel exists.
        var wheel = Find<WheelRotate>().First(w => w.gameObject.activeInHierarchy);
        lines.Add($"track: speed {F(piste.RotateSpeed)}, at {F(Angle(piste.transform.rotation))} deg; wheels at {F(Angle(wheel.transform.rotation))} deg");
        // The stub Animator keeps every SetTrigger call in order, so the last entry is the latest
        // move.
        var triggers = game.Player.GetComponent<Animator>().triggers;
        lines.Add($"lane: {game.PlayerPosNumber}  player {game.Player.transform.position}  vehicle {vehicle.gameObject.name} {vehicle.transform.position}"
            + $"  camera {Find<CameraFollow>().First().transform.position}  last move: {triggers.LastOrDefault() ?? "none"}");
        // What is on the top half of the track, nearest first; ahead of the player is -x.
        var near = Engine.objects.Where(o => o != null && o.activeInHierarchy && (o.tag == "Obstacle" || o.tag == "Coin" || o.tag == "SuperCoin")
                && o.transform.position.y > 0)
            .OrderBy(o => Math.Abs(o.transform.position.x))
            .Select(o => $"{o.tag} lane {Math.Round((o.transform.position.z + 4) / 2)} "
                + (o.transform.position.x <= 0 ? "ahead " : "behind ") + F(Math.Abs(o.transform.position.x)));
        lines.Add("near: " + string.Join("; ", near));
        lines.Add("game over panel: " + (game.GameOverPanel.activeInHierarchy ? "SHOWN" : "hidden"));
        // Read straight from the saved values, under the same Coins key that PlayerManager adds to
        // when a coin is touched.
        lines.Add($"bank: {PlayerPrefs.GetInt("Coins")} coins");
    }
}
