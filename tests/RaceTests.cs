/*
 * Plays races started from the menu and checks the vehicle, the lane moves, the obstacle and coin
 * pools and the game-over path. Spawn points ride on the turning track. An object drawn from a
 * pool is placed at a spawn point when the point passes the build zone, and returned to the pool
 * when it passes the destroy zone. The last two tests stop the track and move spawn points by hand
 * with Visit, to check that a spawn point which drew nothing, or whose coin was taken, does not
 * pull back an object that another spawn point now holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    static GameController Game => GameController.instance;

    /// <summary>
    /// Spawn points are named by row and lane, such as "Spawn4.1"; Single throws unless exactly one
    /// matches.
    /// </summary>
    static GameObject Spawn(int row, int lane) => Engine.objects.Single(o => o.name == $"Spawn{row}.{lane}");

    /// <summary>
    /// Finds the active tagged object, under the track or under the spawn point, lying within 0.01
    /// units of the spawn point. This gives null when none does and throws when two do.
    /// </summary>
    static GameObject PlacedAt(GameObject spawn) => Engine.objects.SingleOrDefault(o => o.activeInHierarchy && o.tag != "Untagged"
        && (o.transform.parent == UIManager.instance.Piste.transform || o.transform.parent == spawn.transform) && Vector3.Distance(o.transform.position, spawn.transform.position) < 0.01f);

    /// <summary>Starts a race from the menu, with the pools' draws made repeatable.</summary>
    static void StartRace(int vehicle = 1)
    {
        // Open(null) keeps the values in memory only, so the vehicle set next and any coins set by
        // a test vanish at the next Open.
        Program.Open(null);
        PlayerPrefs.SetInt("VehicleNumber", vehicle);
        // Seeded after Open and before Play, so the pools draw the same objects in every run,
        // which the fixed spawn rows and lanes below depend on.
        UnityEngine.Random.InitState(7);
        Program.Command("click Play");
        // 0.5 s covers the menu's fade-out, which the menu tests show ends between 0.48 s and 0.50
        // s.
        Assert.Contains("scene: GameScene", Program.Command("wait 0.5"));
    }

    [Fact]
    public void TheRaceStartsWithTheSavedVehicle()
    {
        StartRace(3);
        var vehicle = UIManager.instance.playerManager;
        Assert.Equal("Vehicle3(Clone)", vehicle.gameObject.name);
        Assert.Equal(Game.StartPosition.position, vehicle.transform.position);
        Assert.Same(vehicle.transform, CameraFollow.target);
        // Lanes run from 0 to 4; the vehicle starts in the middle one, 2.
        Assert.Equal(2, Game.PlayerPosNumber);
        Assert.Equal(Game.PlayerPos[2], Game.Player.transform.position);
        Assert.Equal("GameMusic", Game.audioSource.played.Single().name);

        var track = UIManager.instance.Piste.transform.rotation;
        Program.Command("wait 1");
        // After a second of racing the track turns at 50 and has moved.
        Assert.Equal(50, UIManager.instance.pisteRotate.RotateSpeed);
        Assert.NotEqual(track, UIManager.instance.Piste.transform.rotation);
        Assert.Contains("wheels at 200 deg", Program.Screen());
    }

    [Fact]
    public void LaneMovesCarryTheVehicleAndStopAtTheEdges()
    {
        StartRace();
        var vehicle = UIManager.instance.playerManager.transform;
        var camera = Engine.objects.Single(o => o.name == "Camera").transform;
        Program.Command("click Left");
        Program.Command("wait 0.1");
        // Halfway through a move, at 0.1 s, the vehicle is at z −1; by 0.22 s it has reached lane
        // 1.
        Assert.Equal(-1, Game.Player.transform.position.z, 3);
        Program.Command("wait 0.12");
        Assert.Equal(Game.PlayerPos[1], Game.Player.transform.position);
        Assert.Equal(Game.PlayerPos[1], vehicle.position);
        // The camera follows the vehicle sideways as well.
        Assert.True(camera.position.z < -0.1f);

        Program.Command("click Left");
        Program.Command("wait 0.2");
        Program.Command("click Left");
        // Lane 0 is the edge, so the third Left is dropped: the lane stays 0 and only two "Gauche"
        // triggers fire.
        Assert.Equal(0, Game.PlayerPosNumber);
        Assert.Equal(new[] { "Gauche", "Gauche" }, Game.Player.GetComponent<Animator>().triggers);

        // A dash goes to the edge lane 1.5 times faster than a move.
        Program.Command("click DashRight");
        Program.Command("wait 0.12");
        // From lane 0 the dash to lane 4 is still under way at 0.12 s and done by 0.14 s.
        Assert.NotEqual(Game.PlayerPos[4], vehicle.position);
        Program.Command("wait 0.02");
        Assert.Equal(Game.PlayerPos[4], vehicle.position);
        Program.Command("click Right");
        // Lane 4 is the other edge, so Right changes nothing.
        Assert.Equal(4, Game.PlayerPosNumber);

        // A move cancels the one in progress and still ends on its lane.
        Program.Command("click DashLeft");
        Program.Command("wait 0.1");
        Program.Command("click Right");
        Program.Command("wait 0.22");
        // The dash set the lane to 0 at once, so Right, given mid-dash, targets lane 1, and the
        // vehicle ends there.
        Assert.Equal(1, Game.PlayerPosNumber);
        Assert.Equal(Game.PlayerPos[1], vehicle.position);
    }

    [Fact]
    public void ObstaclesArePlacedAtTheBuildZoneAndReturnedAtTheDestroyZone()
    {
        StartRace();
        // Lane 3 keeps clear of the obstacles coming round in the next three seconds.
        Program.Command("click Right");
        var spawn = Spawn(4, 1);
        Program.Command("wait 0.02");
        var obstacle = PlacedAt(spawn);
        Assert.Equal("Obstacle", obstacle.tag);

        var pooler = ObstaclePooler.currentObstaclePooler;
        Assert.Contains(obstacle, pooler.obstacles);
        // While active, the obstacle stays under the track and keeps exactly the spawn point's
        // position; 200 frames bounds the wait for it to be returned.
        for (int frame = 0; frame < 200 && obstacle.activeSelf; frame++)
        {
            Assert.Same(UIManager.instance.Piste.transform, obstacle.transform.parent);
            Assert.Equal(spawn.transform.position, obstacle.transform.position);
            Engine.Frame();
        }
        Assert.False(obstacle.activeSelf);
        // A returned obstacle goes back under the pooler and is placed at the pooler box.
        Assert.Same(pooler.transform, obstacle.transform.parent);
        Assert.True(Vector3.Distance(pooler.poolerBox.position, obstacle.transform.position) < 0.001f);
        // The destroy zone lies at positive x, opposite the build zone that Visit reaches at
        // −Radius.
        Assert.True(spawn.transform.position.x > 0);
        Assert.False(Game.GameOverPanel.activeSelf);
    }

    [Fact]
    public void PoolsHoldTheirAmountsAndABusyDrawGivesNothing()
    {
        StartRace();
        var obstacles = ObstaclePooler.currentObstaclePooler;
        var coins = CoinPooler.currentCoinPooler;
        // The pools hold 12 obstacles and 39 coins, counting pooled coins and coin objects held by
        // a CoinManager.
        Assert.Equal(12, obstacles.obstacles.Count);
        Assert.Equal(39, Engine.objects.Count(o => o.transform.parent == coins.transform || o.transform.parent?.GetComponent<CoinManager>() != null && o.name.Contains("Coin")));

        foreach (var obstacle in obstacles.obstacles)
            obstacle.SetActive(true);
        // With every obstacle active, a draw gives null rather than reusing one in use; the coin
        // pool does the same.
        Assert.Null(obstacles.GetRandomObstacle());
        foreach (var coin in Engine.objects.Where(o => o.transform.parent == coins.transform))
            coin.SetActive(true);
        Assert.Null(coins.GetRandomCoin());
    }

    [Fact]
    public void ATouchedCoinGoesToTheBank()
    {
        StartRace();
        PlayerPrefs.SetInt("Coins", 10);
        Program.Command("wait 0.02");
        // A coin in lane 2, the vehicle's own lane, so it is touched within about two seconds.
        var coin = PlacedAt(Spawn(4, 2));
        Assert.Equal("Coin", coin.tag);
        var turned = coin.transform.rotation;
        Program.Command("wait 0.1");
        Assert.NotEqual(turned, coin.transform.rotation);

        Program.Command("wait 1.9");
        Assert.False(coin.activeSelf);
        // The touch hides the coin and adds 1 to the saved bank: 10 → 11.
        Assert.Equal(11, PlayerPrefs.GetInt("Coins"));
        Assert.Contains("bank: 11 coins", Program.Screen());
    }

    [Fact]
    public void AnObstacleTouchedEndsTheRace()
    {
        StartRace();
        Program.Command("wait 0.5");
        // An obstacle lands in the vehicle's lane 2 on row 5.
        Assert.Equal("Obstacle", PlacedAt(Spawn(5, 2)).tag);
        // The panel is still hidden 2.5 s in and shown by 3.5 s; the track then stops at speed 0
        // and no longer turns.
        Assert.Contains("game over panel: hidden", Program.Command("wait 2"));

        var screen = Program.Command("wait 1");
        Assert.Contains("game over panel: SHOWN", screen);
        Assert.Equal(0, UIManager.instance.pisteRotate.RotateSpeed);
        var track = UIManager.instance.Piste.transform.rotation;
        Program.Command("wait 1");
        Assert.Equal(track, UIManager.instance.Piste.transform.rotation);
    }

    /// <summary>Moves a spawn point into a zone for a frame, then back under the track.</summary>
    static void Visit(GameObject spawn, float x)
    {
        // Keeps z so the point stays on its own lane. x = −Radius is the build zone, +Radius the
        // destroy zone, and (0, −Radius) is out of both.
        var z = spawn.transform.position.z;
        spawn.transform.position = new Vector3(x, 0, z);
        Engine.Frame();
        spawn.transform.position = new Vector3(0, -Scenes.Radius, z);
        Engine.Frame();
    }

    [Fact]
    public void ASpawnPointThatDrewNothingLeavesItsOldObstacleAlone()
    {
        StartRace();
        // Stopping the track leaves the spawn points where they are, so only Visit moves them
        // between zones.
        UIManager.instance.pisteRotate.RotateSpeed = 0;
        Engine.Frame();
        var pool = ObstaclePooler.currentObstaclePooler.obstacles;
        GameObject a = Spawn(6, 1), b = Spawn(6, 3);
        var before = pool.Where(o => o.activeSelf).ToList();
        Visit(a, -Scenes.Radius);
        // A's build pass drew exactly one obstacle that was not active before.
        var obstacle = pool.Single(o => o.activeSelf && !before.Contains(o));
        Visit(a, Scenes.Radius);
        Assert.False(obstacle.activeSelf);

        // a draws a busy obstacle on its next pass, then the pool hands its old one to b.
        var idle = pool.Where(o => !o.activeSelf).ToList();
        // With every idle obstacle made active, a's next build pass draws nothing; then the
        // returned obstacle is freed alone, so b can only draw that one.
        idle.ForEach(o => o.SetActive(true));
        Visit(a, -Scenes.Radius);
        obstacle.SetActive(false);
        // B keeps passing the build zone until the seeded draws give it the freed obstacle; 500
        // passes bounds the wait.
        for (int pass = 0; pass < 500 && !obstacle.activeSelf; pass++)
            Visit(b, -Scenes.Radius);
        // Puts the other idle obstacles back to inactive and keeps the one that b now holds.
        idle.ForEach(o => o.SetActive(o == obstacle));
        Assert.True(obstacle.activeSelf);

        Visit(a, Scenes.Radius);
        // A drew nothing on its last pass, so its destroy-zone visit must leave b's obstacle
        // active and under the track.
        Assert.True(obstacle.activeSelf);
        Assert.Same(UIManager.instance.Piste.transform, obstacle.transform.parent);
    }

    [Fact]
    public void ACoinTouchedAndDrawnAgainElsewhereStaysOnTheTrack()
    {
        StartRace();
        UIManager.instance.pisteRotate.RotateSpeed = 0;
        Engine.Frame();
        var pool = CoinPooler.currentCoinPooler.transform;
        GameObject a = Spawn(6, 0), b = Spawn(6, 4);
        var idle = Engine.objects.Where(o => o.transform.parent == pool && !o.activeSelf).ToList();
        Visit(a, -Scenes.Radius);
        // Only one idle coin became active, so this is the coin that a drew.
        var coin = idle.Single(o => o.activeSelf);

        // The vehicle's touch hides the coin, and the pool hands it to b before a reaches the destroy zone.
        coin.SetActive(false);
        for (int pass = 0; pass < 500 && !coin.activeSelf; pass++)
            Visit(b, -Scenes.Radius);
        Assert.True(coin.activeSelf);

        Visit(a, Scenes.Radius);
        Assert.True(coin.activeSelf);
        // A's destroy visit leaves the coin active and parented to b, which now holds it.
        Assert.Same(b.transform, coin.transform.parent);
    }
}
