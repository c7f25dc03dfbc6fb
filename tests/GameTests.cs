/*
 * Runs the game end to end by typing commands through Program.Run, then checks the objects, saved
 * settings and texts that result. xUnit builds a new instance for each test, and its constructor
 * calls Program.Start, so every test begins from empty PlayerPrefs and a freshly built MainGame.
 * Parallel runs are switched off because Engine, PlayerPrefs, Input and Random are static and
 * shared. Helpers look up active objects by name, wait in whole seconds until a score is reached,
 * or seed Random so that a chosen roll comes next. All times follow the 30-frame second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as a user does and types its commands through Program.Run.
public class GameTests
{
    public GameTests() => Program.Start();

    static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    /// <summary>
    /// Find sees only active objects, and a missing object throws NullReferenceException here
    /// rather than giving null.
    /// </summary>
    static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Searches all listed objects, inactive ones too; new objects are appended, so the match found
    /// is the newest.
    /// </summary>
    static GameObject Last(Func<GameObject, bool> which) => Engine.Objects.Last(which);
    /// <summary>
    /// 3.5 s is 105 frames, the point at which the first test expects the UI to appear.
    /// </summary>
    static void StartRun() => Run("press Main Camera.StartCameraMove", "wait 3.5");
    /// <summary>
    /// Steps a whole second at a time with no upper bound, so it can overshoot the target by up to
    /// one second's score.
    /// </summary>
    static void WaitForScore(int score) { while (Get<ScoreScript>("Spawner").score < score) Run("wait 1"); }

    // Seeds the next roll of Random.Range(0, 100), as DropChance makes it.
    static void NextRoll(Func<int, bool> wanted)
    {
        // Each seed is tried on a fresh generator; re-seeding with the one that matched replays
        // the same first draw, since a seeded System.Random repeats its sequence.
        int seed = 0;
        do Random.InitState(++seed); while (!wanted(Random.Range(0, 100)));
        Random.InitState(seed);
    }

    [Fact]
    public void StartingARunShowsTheUiSetsThePedalAndScores()
    {
        // 3.4 s is 102 frames, three short of StartRun's 105, so the UI must still be hidden.
        Run("press Main Camera.StartCameraMove", "wait 3.4");
        Assert.False(Shown("UI"));
        Run("wait 0.1");
        Assert.True(Shown("UI"));
        Assert.Equal(0.4f, Get<ButtonSpeed>("SpeedTemp").speed, 3);
        int score = Get<ScoreScript>("Spawner").score;
        Run("wait 1");
        // One more second is expected to add exactly one point, and the score text to begin with
        // the new score.
        Assert.Equal(score + 1, Get<ScoreScript>("Spawner").score);
        Assert.StartsWith("Score : " + (score + 1), Get<UnityEngine.UI.Text>("ScoreText").text);
    }

    [Fact]
    public void SteeringMovesTheCarBySensitivityWithinTheRoad()
    {
        // Half lock for 3 frames is expected to reach z 0.75. A full second at full lock then
        // stops at 6, and full reverse stops at -7.1, the limits the test name calls the road.
        Run("steer 0.5", "wait 0.1");
        Assert.Equal(0.75f, GameObject.Find("RedCarsV2").transform.position.z, 3);
        Run("steer 1", "wait 1");
        Assert.Equal(6f, GameObject.Find("RedCarsV2").transform.position.z, 3);
        Run("steer -1", "wait 1");
        Assert.Equal(-7.1f, GameObject.Find("RedCarsV2").transform.position.z, 3);
    }

    [Fact]
    public void HoldingThePedalSpeedsUpAndPullsTheDonutBack()
    {
        StartRun();
        float donut = Get<DonutRoll>("DonutAnimation").xpos;
        Run("press SpeedTemp.pressed", "wait 1");
        Assert.InRange(Get<ButtonSpeed>("SpeedTemp").speed, 0.85f, 0.95f);
        // Obstacles.cream is expected to be 1 while the pedal is held and 3 once it is released.
        Assert.Equal(1f, Get<Obstacles>("Spawner").cream);
        Assert.True(Get<DonutRoll>("DonutAnimation").xpos < donut);
        float speed = Get<ButtonSpeed>("SpeedTemp").speed;
        Run("press SpeedTemp.notpressed", "wait 1");
        Assert.Equal(3f, Get<Obstacles>("Spawner").cream);
        // Releasing is expected to lose 0.2 of speed over the second, checked to one decimal, with
        // the road's speed matching the pedal's.
        Assert.Equal(speed - 0.2f, Get<ButtonSpeed>("SpeedTemp").speed, 1);
        Assert.Equal(Get<ButtonSpeed>("SpeedTemp").speed, Get<MoveMap>("BasicMap").speed);
    }

    [Theory]
    [InlineData("MainGame", 80)]
    [InlineData("MainVillage", 0)]
    public void TheRoadChainsASegmentBeyondTheLastEndP(string scene, float gap)
    {
        // LevelMngr with a scene name loads that scene at the end of its frame; the hit then
        // touches the new scene's Trigger with the car.
        Run("press GarageButton.LevelMngr " + scene, "hit Trigger");
        GameObject first = GameObject.Find("BasicMap(Clone)");
        // Position adds up the parents' offsets, so this is the clone's EndP in world x.
        float end = first.transform.Find("EndP").position.x;
        Run("hit Trigger");
        GameObject second = Last(o => o.name == "BasicMap(Clone)");
        Assert.NotSame(first, second);
        // The next segment is expected to start gap units beyond that EndP, within half a unit: 80
        // on MainGame, flush (0) in the village.
        Assert.InRange(second.transform.position.x, end + gap - 0.5f, end + gap + 0.5f);
    }

    [Fact]
    public void ObstaclesAndCoinsComeWithTheRunRocketsAndPuddlesFromTen()
    {
        // A fixed seed makes the spawn choices repeatable.
        Random.InitState(1);
        Run("wait 5");
        // Before StartCameraMove nothing is spawned, even after 5 s.
        Assert.False(Engine.Objects.Any(o => o.tag == "obst") || Shown("Coin(Clone)"));
        StartRun();
        Run("wait 5");
        GameObject obstacle = Last(o => o.tag == "obst");
        Assert.Contains(obstacle.name, new[] { "Fence(Clone)", "Barrier(Clone)", "Log(Clone)" });
        Assert.True(Shown("Coin(Clone)"));
        float x = obstacle.transform.position.x;
        Run("wait 0.5");
        Assert.True(obstacle.transform.position.x < x);
        WaitForScore(9);
        // Below score 10 there is no rocket or puddle; 20 s later a rocket is expected.
        Assert.False(Shown("Rocket(Clone)") || Shown("Smudge(Clone)"));
        Run("wait 20");
        Assert.True(Shown("Rocket(Clone)"));
        Run("hit Smudge(Clone)");
        Assert.True(Shown("Splat(Clone)"));
        // A Border touching an obstacle is expected to remove it, while touching the road keeps
        // the road.
        Run("hit Border " + obstacle.name, "hit Border BasicMap");
        Assert.DoesNotContain(obstacle, Engine.Objects);
        Assert.True(Shown("BasicMap"));
    }

    [Theory]
    [InlineData("obst", true)]
    [InlineData("rocket", true)]
    [InlineData("DonutAnimation", false)]
    public void ACrashStopsTheRoadSteeringAndSpeed(string what, bool scoreGoesOn)
    {
        StartRun();
        // Rockets are expected only from score 10, so that case waits for it first.
        if (what == "rocket") WaitForScore(10);
        Run("wait 12");
        // what is either a tag (obst, rocket) or a name (DonutAnimation); the newest active match
        // is hit with the car.
        Run("hit " + Last(o => (o.tag == what || o.name == what) && o.activeInHierarchy).name);
        Assert.Equal(0f, Get<MoveMap>("BasicMap").dontGo);
        Assert.Equal(0f, Get<MainController>("RedCarsV2").Donta);
        Assert.True(Shown("GameOver"));
        float z = GameObject.Find("RedCarsV2").transform.position.z, x = GameObject.Find("BasicMap").transform.position.x;
        // After the crash, a second of full steering and pedal must leave speed, car z and road x
        // unchanged.
        Run("steer 1", "press SpeedTemp.pressed", "wait 1");
        Assert.Equal(0f, Get<ButtonSpeed>("SpeedTemp").speed);
        Assert.Equal(z, GameObject.Find("RedCarsV2").transform.position.z);
        Assert.Equal(x, GameObject.Find("BasicMap").transform.position.x);
        // Get throws if Spawner is not found, so false here means Spawner is still active but its
        // ScoreScript is gone.
        Assert.Equal(scoreGoesOn, Get<ScoreScript>("Spawner") != null);
    }

    [Fact]
    public void EachCoinPickedUpAddsToTheSavedBalance()
    {
        PlayerPrefs.SetInt("Coins", 40);
        StartRun();
        Run("wait 12");
        int before = 40;
        for (int i = 0; i < 2; i++)
        {
            Run("hit Coin(Clone)");
            int now = PlayerPrefs.GetInt("Coins");
            // Each coin is expected to add 5 to 9, with MoneyText showing the saved balance.
            Assert.InRange(now - before, 5, 9);
            Assert.Equal(now.ToString(), Get<UnityEngine.UI.Text>("MoneyText").text);
            before = now;
        }
    }

    [Fact]
    public void ARecordIsSavedShownClearedAndShownAtTheNextStart()
    {
        // The saved record is only 2, so the run passes it within 2 s of starting.
        PlayerPrefs.SetInt("savedscore", 2);
        StartRun();
        Run("wait 2");
        int score = Get<ScoreScript>("Spawner").score;
        Assert.True(score > 2);
        Assert.Equal(score, PlayerPrefs.GetInt("savedscore"));
        // Passing the record saves it at once, and the score text ends with the record and the
        // rank.
        Assert.EndsWith("Highscore : " + score + "\nRank : Loser", Get<UnityEngine.UI.Text>("ScoreText").text);
        // After the crash and QuitReq, a few frames later HighscoreText shows the saved record;
        // after DeleteAllPrefs and a reload it shows 0.
        Run("hit DonutAnimation", "press GameOver.QuitReq", "wait 0.1");
        Assert.Equal("Highscore: " + score, Get<UnityEngine.UI.Text>("HighscoreText").text);
        Run("press Reset.DeleteAllPrefs", "press GarageButton.LevelMngr MainGame", "wait 0.1");
        Assert.Equal("Highscore: 0", Get<UnityEngine.UI.Text>("HighscoreText").text);
    }

    [Fact]
    public void TapsBlinkTheDonutAndThreeSendTheEnemyAway()
    {
        Run("tap DonutAnimation", "wait 0.1");
        Assert.Equal("red", Get<Renderer>("DonutAnimation").material.name);
        // The red look is expected after 0.1 s and gone by 0.3 s.
        Run("wait 0.2");
        Assert.Equal("normal", Get<Renderer>("DonutAnimation").material.name);
        Assert.False(Shown("Heisenberg"));
        StartRun();
        // Heisenberg exists only after the run starts. Two taps leave it untouched, and the third
        // frees it from kinematic and spins it.
        Run("wait 0.1", "tap Heisenberg", "tap Heisenberg");
        Assert.Equal(0f, Get<Rigidbody>("Heisenberg").torque.magnitude);
        Run("tap Heisenberg");
        Assert.False(Get<Rigidbody>("Heisenberg").isKinematic);
        Assert.True(Get<Rigidbody>("Heisenberg").torque.magnitude > 0);
    }

    /// <summary>
    /// Rows give starting coins, seeded roll, expected balance, reward text and the object shown.
    /// Under 100 coins nothing is taken and Coins plays Shake; otherwise 100 is taken and the roll
    /// pays: 150 - 100 + 60 = 110 for roll 10, and 150 - 100 + 150 = 200 for roll 35.
    /// </summary>
    [Theory]
    [InlineData(50, 0, 50, "", "")]
    [InlineData(150, 10, 110, "60 coins", "AvgCoin")]
    [InlineData(150, 35, 200, "150 coins", "BigCoin")]
    [InlineData(150, 50, 60, "10 coins", "SmallCoin")]
    [InlineData(150, 90, 50, "No luck!", "")]
    public void AGaragePurchaseTakes100AndPaysTheRoll(int coins, int roll, int after, string reward, string shown)
    {
        PlayerPrefs.SetInt("Coins", coins);
        Run("press GarageButton.LevelMngr Garage");
        // Seeded after the garage scene is loaded and just before the purchase, so that the
        // purchase draws the chosen roll.
        NextRoll(r => r == roll);
        Run("press Garage.Garage");
        Assert.Equal(after, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(reward, Get<UnityEngine.UI.Text>("Reward").text);
        Assert.Equal(coins < 100 ? "Shake" : null, Get<Animation>("Coins").lastPlayed);
        if (shown != "") Assert.True(Shown(shown) && Get<UnityEngine.UI.Text>("Coins").text == after.ToString());
    }

    /// <summary>
    /// Roll 97 wins cars and roll 3 wins maps. The first win unlocks the first, the second win the
    /// other, and the third, with both unlocked, pays 500 or 1000 coins (100 - 100 + 500 = 500).
    /// </summary>
    [Theory]
    [InlineData(97, "GreenCar", "BlueCar", 500, "Car")]
    [InlineData(3, "Forest", "Village", 1000, "Map")]
    public void RewardsUnlockInTurnThenPayCoins(int roll, string first, string second, int coins, string shown)
    {
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetInt("Coins", 100);
            Run("press GarageButton.LevelMngr Garage");
            NextRoll(r => r == roll);
            Run("press Garage.Garage", "press Back.QuitReq");
            Assert.Equal(1, PlayerPrefs.GetInt(first));
            Assert.Equal(i > 0 ? 1 : 0, PlayerPrefs.GetInt(second));
            Assert.Equal(i > 1 ? coins : 0, PlayerPrefs.GetInt("Coins"));
        }
        // A fourth win shows the Car or Map object; the s key then clears the GreenCar unlock for
        // cars but leaves Forest set for maps.
        Run("press GarageButton.LevelMngr Garage");
        NextRoll(r => r == roll);
        PlayerPrefs.SetInt("Coins", 100);
        Run("press Garage.Garage");
        Assert.True(Shown(shown));
        Run("key s");
        Assert.Equal(shown == "Car" ? 0 : 1, PlayerPrefs.GetInt(first));
    }

    [Fact]
    public void TheCarsPanelShowsTheChosenAndUnlockedCars()
    {
        // BlueCar is unlocked, so its marker shows; GreenCar stays locked.
        PlayerPrefs.SetInt("BlueCar", 1);
        Run("press Cars.PressedButton");
        Assert.True(Shown("RedCar") && Shown("RedImage") && Shown("Blue"));
        Assert.False(Shown("GreenCar") || Shown("Green"));
        // Choosing blue, then closing and reopening the panel, swaps which car and image show.
        Run("press CarsPanel.PressedBlue", "press Cars.ClosedButton", "press Cars.PressedButton");
        Assert.True(Shown("BlueCar") && Shown("BlueImage"));
        Assert.False(Shown("RedCar") || Shown("RedImage"));
    }

    [Fact]
    public void PlayLoadsTheChosenMapAndUnlockedMapsShow()
    {
        PlayerPrefs.SetInt("Forest", 1);
        Run("press Maps.PressedButton");
        Assert.True(Shown("ForestButton"));
        Assert.False(Shown("VillageButton"));
        // Choosing forest makes Play load MainForest; setting VILLAGE0 afterwards makes it load
        // MainVillage.
        Run("press MapsPanel.PressedForest", "press Play.LoadLevel");
        Assert.Equal("MainForest", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("VILLAGE0", 1);
        Run("wait 0.1", "press Play.LoadLevel");
        Assert.Equal("MainVillage", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SettingsApplyAtTheNextStartOfAMap()
    {
        // SetHigh and Lefty are expected to take effect in the map loaded after them.
        Run("press Settings.PressedButton", "press SettingsPanel.SetHigh", "press Settings.Lefty", "press Play.LoadLevel", "wait 0.1");
        Assert.Equal(1.12f, Get<MainController>("RedCarsV2").speed);
        // Compared as ToString text, rounded to two decimals, rather than as exact floats.
        Assert.Equal(new Vector3(1, 204, 0).ToString(), GameObject.Find("Joystick").transform.position.ToString());
        Assert.Equal(new Vector3(315, -123, 0).ToString(), GameObject.Find("SpeedTemp").transform.position.ToString());
    }

    [Fact]
    public void TheSeventhGameShowsAnAdAndTheCountStartsAgain()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Console output is captured to count ad lines, and it is restored in finally even if a
        // load throws.
        Console.SetOut(output);
        try
        {
            // Eight loads of the map; exactly one "[ad shown]" line is expected, with the count
            // back at 1 after it.
            for (int i = 0; i < 8; i++) Run("press Play.LoadLevel", "wait 0.1");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Single(output.ToString().Split('\n'), l => l.Contains("ad shown"));
        // Each build of the scene makes a GameCounter, yet only one may remain.
        Assert.Single(Engine.Objects, o => o.name == "GameCounter");
        Assert.Equal(1, Get<Every5game>("GameCounter").GameCount);
    }

    [Fact]
    public void LevelManagerAndPanelsNavigate()
    {
        // LevelMngr loads Garage and Back's QuitReq returns to MainGame; the settings panel then
        // opens and closes.
        Run("press GarageButton.LevelMngr Garage");
        Assert.Equal("Garage", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Run("press Back.QuitReq");
        Assert.Equal("MainGame", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Run("press Settings.PressedButton");
        Assert.True(Shown("SettingsPanel"));
        Run("press Settings.ClosedButton");
        Assert.False(Shown("SettingsPanel"));
    }
}
