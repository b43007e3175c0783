/*
 * Drives the menu scene through Program's text commands ("click", "type", "wait") and checks saved
 * values, shown panels, button sprites and sounds played. Each test begins with Program.Open,
 * given a file path or null. PlayerPrefs and MenuScript.instance are static and shared by every
 * test, which is why the assembly attribute runs the tests one at a time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    /// <summary>
    /// Read on each use rather than kept, so after Program.Open or Engine.Load it follows whatever
    /// MenuScript.instance then holds.
    /// </summary>
    static MenuScript Menu => MenuScript.instance;

    /// <summary>
    /// Names of the clips the menu's AudioSource has played, oldest first, so tests can check both
    /// the count and the order.
    /// </summary>
    static string[] Sounds() => Menu.GetComponent<AudioSource>().played.Select(clip => clip.name).ToArray();

    /// <summary>
    /// Single throws unless exactly one preview is active, so every use also asserts that only one
    /// vehicle is shown.
    /// </summary>
    static string Preview() => Menu.AllVehicles.Single(v => v.activeSelf).name;

    /// <summary>
    /// Buttons are numbered from 1 to match the Vehicle1, Vehicle2… names, while the array starts
    /// at 0.
    /// </summary>
    static Button VehicleButton(int number) => Menu.VehicleButton[number - 1];

    /// <summary>
    /// The cursor counts as on a button within 0.01 units, which allows for float error from the
    /// rotation maths.
    /// </summary>
    static bool OnButton(int number) => Vector3.Distance(Menu.SelectionCursor.transform.position, VehicleButton(number).transform.position) < 0.01f;

    [Fact]
    public void FirstLaunchAsksForANameAndALaterLaunchRemembers()
    {
        // Taking a temp name and deleting the file gives a path with nothing saved, so this run is
        // a first launch.
        var file = Path.GetTempFileName();
        File.Delete(file);
        Program.Open(file);
        Assert.True(Menu.PlayerNamePanel.activeSelf);
        // A missing key reads 0, so reading 1 here shows that the menu itself stored vehicle 1 as
        // the default.
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleNumber"));
        Assert.Equal("Preview1", Preview());
        var track = Menu.pisteRotate.transform.rotation;
        // The fade-in is still up at 0.48 s and gone by 0.50 s, and meanwhile the track has
        // already turned.
        Program.Command("wait 0.48");
        Assert.True(Menu.BlackScreenIn.activeSelf);
        Assert.NotEqual(track, Menu.pisteRotate.transform.rotation);
        Program.Command("wait 0.02");
        Assert.False(Menu.BlackScreenIn.activeSelf);

        Program.Command("type Ann");
        Program.Command("click SaveName");
        Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
        Assert.False(Menu.PlayerNamePanel.activeSelf);
        // Because Open named a file, this write and the saved name both go to disk, so the reopen
        // below finds vehicle 5 and a name.
        PlayerPrefs.SetInt("VehicleNumber", 5);

        Program.Open(file);
        // The values are read into memory at Open, so deleting the file now does not affect the
        // asserts that follow.
        File.Delete(file);
        Assert.False(Menu.PlayerNamePanel.activeSelf);
        Assert.Equal("Preview5", Preview());
    }

    [Fact]
    public void AnEmptyNameAsksAgainAtTheNextLaunch()
    {
        Program.Open(null);
        // Saving an empty field overwrites this "Ann" with "", rather than keeping the old name.
        PlayerPrefs.SetString("PlayerName", "Ann");
        Program.Command("type");
        Program.Command("click SaveName");
        Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
        Assert.False(Menu.PlayerNamePanel.activeSelf);

        // The scene is reloaded without reopening the saved values; an empty stored name still
        // counts as no name, so the panel comes back.
        UnityEngine.Engine.Load("Menu");
        Assert.True(Menu.PlayerNamePanel.activeSelf);
    }

    [Fact]
    public void TheShopShowsTheBankTheArtAndTheOwnedTiers()
    {
        Program.Open(null);
        PlayerPrefs.SetInt("Coins", 120);
        PlayerPrefs.SetInt("Vehicle5", 1);
        PlayerPrefs.SetInt("Vehicle3", 1);
        // The shop is closed, so its buttons cannot be reached yet and the command reports this
        // instead of clicking.
        Assert.Contains("Vehicle5 is not shown", Program.Command("click Vehicle5"));

        // The command returns the visible screen as text, which lists the open panels.
        var screen = Program.Command("click Vehicles");
        Assert.Contains("VehiclePanel", screen);
        Assert.Equal("Bank : 120 Coins", Menu.BankUI.text);
        // Only owned vehicles (3 and 5 here) show their art; the others show the locked sprite.
        Assert.Equal("Vehicle2 locked", VehicleButton(2).image.sprite.name);
        Assert.Equal("Vehicle3 art", VehicleButton(3).image.sprite.name);
        Assert.Equal("Vehicle4 locked", VehicleButton(4).image.sprite.name);
        Assert.Equal("Vehicle5 art", VehicleButton(5).image.sprite.name);
        // Owning vehicle 5 makes 6 to 8 clickable even though none of them is owned, while 10
        // stays shut.
        Assert.True(VehicleButton(6).interactable && VehicleButton(7).interactable && VehicleButton(8).interactable);
        Assert.False(VehicleButton(10).interactable);

        // A second press while open is ignored: no sound, no refresh.
        PlayerPrefs.SetInt("Coins", 7);
        Program.Command("click Vehicles");
        Assert.Equal("Bank : 120 Coins", Menu.BankUI.text);
        // Only the first press played a sound; the coins changed to 7 afterwards, so the old bank
        // text shows that no refresh happened.
        Assert.Single(Sounds());

        Assert.DoesNotContain("VehiclePanel", Program.Command("click CloseVehicles"));
        Assert.Contains("Vehicle2 is not shown", Program.Command("click Vehicle2"));
        Program.Command("click Vehicles");
        // Reopening after closing refreshes the bank, so the 7 written while the shop was open now
        // shows.
        Assert.Equal("Bank : 7 Coins", Menu.BankUI.text);
    }

    [Fact]
    public void BuyingRefusingAndPicking()
    {
        Program.Open(null);
        PlayerPrefs.SetInt("Coins", 60);
        Program.Command("click Vehicles");

        Program.Command("click Vehicle2");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2"));
        Assert.Equal(2, PlayerPrefs.GetInt("VehicleNumber"));
        // The purchase took 50 coins: 60 − 50 = 10. The bought vehicle is picked at once and the
        // cursor moves onto its button.
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Bank : 10 Coins", Menu.BankUI.text);
        Assert.Equal("Vehicle2 art", VehicleButton(2).image.sprite.name);
        Assert.True(OnButton(2));
        Assert.Equal("Preview2", Preview());
        // The first CasualButton is from opening the shop; the purchase adds UnlockingVehicle and
        // then CasualButton.
        Assert.Equal(new[] { "CasualButton", "UnlockingVehicle", "CasualButton" }, Sounds());

        // Too few coins: the refusal sound, and nothing else changes.
        Program.Command("click Vehicle3");
        // With 10 coins vehicle 3 is unaffordable: only the refusal sound is added, and ownership,
        // pick, coins, cursor and preview all stay as they were.
        Assert.Equal("NotEnoughCoins", Sounds().Last());
        Assert.Equal(0, PlayerPrefs.GetInt("Vehicle3"));
        Assert.Equal(2, PlayerPrefs.GetInt("VehicleNumber"));
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.True(OnButton(2));
        Assert.Equal("Preview2", Preview());

        // Owned ones are just picked.
        Program.Command("click Vehicle1");
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleNumber"));
        Assert.Equal("Preview1", Preview());
        Program.Command("click Vehicle2");
        Assert.Equal(2, PlayerPrefs.GetInt("VehicleNumber"));
        // Picking an owned vehicle costs nothing; coins stay at 10.
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.True(OnButton(2));
        Assert.Equal("Preview2", Preview());
    }

    [Fact]
    public void ATierLeaderOpensItsTier()
    {
        Program.Open(null);
        PlayerPrefs.SetInt("Coins", 300);
        Program.Command("click Vehicles");
        // Without vehicle 5 owned, vehicle 6's button cannot be clicked, and nothing is bought.
        Assert.Contains("Vehicle6 is not clickable", Program.Command("click Vehicle6"));
        Assert.Equal(0, PlayerPrefs.GetInt("Vehicle6"));

        Program.Command("click Vehicle5");
        // Vehicle 5 cost 200 (300 → 100); owning it opens 6, which then costs the remaining 100
        // (100 → 0).
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Program.Command("click Vehicle6");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle6"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Preview6", Preview());
    }

    [Fact]
    public void InfoAndLeaderboardPanelsOpenAndClose()
    {
        Program.Open(null);
        Assert.Contains("CloseInfo is not shown", Program.Command("click CloseInfo"));
        Program.Command("click Info");
        Assert.True(Menu.InfoPanel.activeSelf);
        Program.Command("click CloseInfo");
        Assert.False(Menu.InfoPanel.activeSelf);
        Program.Command("click Leaderboard");
        Assert.True(Menu.LeaderboardPanel.activeSelf);
        Program.Command("click CloseLeaderboard");
        Assert.False(Menu.LeaderboardPanel.activeSelf);
        // Four sounds, one per press that reached a button; the first CloseInfo press hit a hidden
        // button and played nothing.
        Assert.Equal(4, Sounds().Length);
    }

    [Fact]
    public void PlayFadesOutStopsTheTrackAndLoadsTheRace()
    {
        Program.Open(null);
        var track = Menu.pisteRotate;
        Program.Command("click Play");
        Assert.True(Menu.BlackScreenOut.activeSelf);
        // At 0.48 s the fade-out still runs in the menu scene, with the track turning at −100.
        Assert.Contains("scene: Menu", Program.Command("wait 0.48"));
        Assert.Equal(-100, track.RotateSpeed);
        // By 0.50 s the race scene has loaded; the track object kept from the menu now reads speed
        // 0.
        Assert.Contains("scene: GameScene", Program.Command("wait 0.02"));
        Assert.Equal(0, track.RotateSpeed);
    }
}
