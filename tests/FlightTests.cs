/*
 * Drives whole flights through text commands and checks the HUD, the game-over panel and the
 * PlayerPrefs saved afterwards. Each test opens the game and loads a level through Fly. It then
 * either steers the plane with "fly" and "wait" commands or calls GamePlayManager methods
 * directly. Finish shortcuts a flight to a chosen ring count and flight time. The bonus cases show
 * that gamePlayTime is the flight's start stamp: taking time off moves it later, so the shown
 * flight time falls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FlightTests : Game
{
    /// <summary>
    /// Looked up again on every use, so after Restart or NextButtonGameOver it returns the manager
    /// in the scene at that moment.
    /// </summary>
    static GamePlayManager Manager => Find<GamePlayManager>("GameManager");

    /// <summary>
    /// The level argument is a menu button path, and loadLevel is sent to that button, so a locked
    /// level needs its lockStatus key set before the call.
    /// </summary>
    static void Fly(string level = "usa/1")
    {
        Program.Open();
        Run(level + " loadLevel");
    }

    // Ends the flight with that many rings passed and that flight time on the clock.
    static void Finish(int passed, float time)
    {
        GamePlayManager game = Manager;
        // Each AddScore call counts one ring; the time bonus it applies does not matter, because
        // the next line overwrites gamePlayTime.
        for (int i = 0; i < passed; i++) game.AddScore(20, false);
        // Backdates the start stamp by time plus one scaled frame at 60 frames a second, so the
        // frame run next leaves exactly time on the clock; time 20 at timeScale 1 puts the stamp
        // 20 + 1/60 s before now.
        game.gamePlayTime = Time.time + Time.timeScale / 60 - time;
        PlayerLoop.Frame();
        game.gameOver();
    }

    [Fact]
    public void FlightStartsWithTheChosenPlaneAtTheStartPoint()
    {
        // Plane index 2 is the Raptor, and the uae level 2 values are saved before Open, as for a
        // saved game.
        PlayerPrefs.SetInt("PlayerPlane", 2);
        PlayerPrefs.SetInt("uae2lockStatus", 1);
        PlayerPrefs.SetFloat("uae2best", 20);
        PlayerPrefs.SetInt("uae2position", 2);
        Fly("uae/2");
        GameObject plane = Manager.player;
        Assert.Equal("Raptor(Clone)", plane.name);
        Assert.Equal(Object("Level 2/StartPoint").transform.position, plane.transform.position);
        // The prefab's own camera stays off; the scene's Main Camera follows the plane instead.
        Assert.False(plane.transform.FindChild("Camera").gameObject.activeSelf);
        Assert.Same(plane, Find<FlightView>("Main Camera").Target);
        LevelData level = Find<LevelData>("Level 2");
        // LevelData takes the level number and the saved best and place from PlayerPrefs.
        Assert.Equal((2, 20f, 2), (level.levelNumber, level.best, level.position));
        Assert.Equal("Points  0/9", Text("Points"));
        // Starting a flight asks for a banner ad.
        Assert.Contains("BannerView: would show", output.ToString());
        Run("fly 0 0 10", "wait 0.5");
        // After half a second at speed 10 along z, the camera sits 5 above and 20 behind the
        // plane.
        Assert.Equal(plane.transform.position + new Vector3(0, 5, -20), Object("Main Camera").transform.position);
    }

    [Fact]
    public void HudShowsFlightTimeAndSpeed()
    {
        Fly();
        Run("fly 0 0 10", "wait 1.5");
        // 1.5 s of flight reads 0:1:50, that is minutes, whole seconds and hundredths.
        Assert.Equal(("Flight Time: 0:1:50", "Speed \t 270.00"), (Text("FlightTime"), Text("Speed")));
    }

    [Fact]
    public void PauseStopsGameTimeAndResumeRestartsIt()
    {
        Fly();
        Run("fly 0 0 10", "wait 1.5", "GameManager pauseGame", "wait 1");
        Assert.Equal("Flight Time: 0:1:50", Text("FlightTime"));
        // At speed 10 the plane covers 15 units in 1.5 s and no more while paused, just as the
        // clock stayed at 0:1:50.
        Assert.Equal(15, Manager.player.transform.position.z, 3);
        Run("GameManager resumeGame", "wait 1");
        Assert.Equal("Flight Time: 0:2:52", Text("FlightTime"));
    }

    [Fact]
    public void FlyingThroughARingTakesTimeOffByItsDistanceFromTheCentre()
    {
        Fly();
        // Placed 12 units to the side at height 50, so the first ring is passed in the great band,
        // between 10 and 15 from its centre.
        Manager.player.transform.position = new Vector3(12, 50, 0);
        float start = Manager.gamePlayTime;
        Run("fly 0 0 35", "wait 2.1", "fly 0 0 0");
        Assert.Equal(("-2", "great", "Points  1/9"), (Text("TimeBonus"), Sprite("Comment"), Text("Points")));
        // Two seconds off are applied by moving the start stamp 2 s later.
        Assert.Equal(start + 2, Manager.gamePlayTime);
        Assert.False(Shown("Level 1/Checkpoint 1"));
        // The bonus label and comment clear within two seconds.
        Run("wait 2");
        Assert.False(Shown("TimeBonus") || Shown("Comment"));
    }

    /// <summary>
    /// Band edges: 9.99 takes 3 s off, 10.01 takes 2 and 15.01 takes 1. Exactly 10 or 15 gives no
    /// bonus and no label, yet every case counts the ring in Points.
    /// </summary>
    [Theory]
    [InlineData(9.99f, "-3", "perfect", 3)]
    [InlineData(10f, null, null, 0)]
    [InlineData(10.01f, "-2", "great", 2)]
    [InlineData(15f, null, null, 0)]
    [InlineData(15.01f, "-1", "good", 1)]
    public void BonusBandsByDistance(float distance, string bonus, string comment, int seconds)
    {
        Fly();
        float start = Manager.gamePlayTime;
        Manager.AddScore(distance, false);
        Assert.Equal(start + seconds, Manager.gamePlayTime);
        Assert.Equal((bonus, comment), Shown("TimeBonus") ? (Text("TimeBonus"), Sprite("Comment")) : (null, null));
        Assert.Equal("Points  1/9", Text("Points"));
    }

    [Fact]
    public void FlyingPastTheRingsAddsFourSecondsEachAndFailsTheLevel()
    {
        Fly();
        // Twenty units to the side misses the first ring: 4 s are added, and the ring still counts
        // in Points.
        Manager.player.transform.position = new Vector3(20, 50, 0);
        float start = Manager.gamePlayTime;
        Run("fly 0 0 35", "wait 2.2");
        Assert.Equal(("+4", "missed", "Points  1/9"), (Text("TimeBonus"), Sprite("Comment"), Text("Points")));
        Assert.Equal(start - 4, Manager.gamePlayTime);
        Run("wait 19");
        // Missed rings count in Points but not as checkpoints, so the result shows 0/9.
        Assert.Equal(("failed", "500", "50", "Checkpoints 0/9"),
            (Sprite("GameOver/Result"), Text("GameOver/Cash"), Text("GameOver/XP"), Text("GameOver/Checkpoints")));
        Assert.Equal("You have to pass minimum 6 checkpoints.", Text("GameOver/FailMessage"));
        // A failure still pays 500 cash and 50 XP on top of the starting 1500, and game over stops
        // time.
        Assert.Equal((2000, 0f), (PlayerPrefs.GetInt("PlayerCash"), Time.timeScale));
        // A failed first run still stores a best time, and it includes 4 s for each of the nine
        // missed rings.
        Assert.Equal(18 + 9 * 4, PlayerPrefs.GetFloat("usa1best"), 0);
    }

    [Fact]
    public void LeavingTheCourseCountsDownUnlessThePlaneComesBack()
    {
        Fly();
        GameObject plane = Manager.player;
        // Flying sideways off the course starts a countdown that reads 9 after one second.
        Run("fly 100 0 0", "wait 1");
        Assert.StartsWith("Get back into game play or you will fail in 9.", Text("OutPopup/OutText"));
        Run("fly -100 0 0", "wait 1");
        Assert.False(Shown("OutPopup"));
        // Leaving again restarts the countdown, so the plane is still live after 9 s and has
        // failed by 11.
        Run("fly 100 0 0", "wait 9");
        Assert.Equal("Player", plane.tag);
        Run("wait 2");
        Assert.Equal(("You have failed.", "DeadPlayer"), (Text("OutPopup/OutText"), plane.tag));
        Assert.Equal(Vector3.zero, plane.GetComponent<Rigidbody>().velocity);
        Assert.Contains("Sound: plays crash", output.ToString());
        Run("wait 1.5");
        // The result follows the out-of-bounds crash by 1.5 s and shows a flight time of 0.
        Assert.Equal(("failed", "0"), (Sprite("GameOver/Result"), Text("GameOver/Time")));
    }

    [Fact]
    public void HittingTheGroundShowsTheCrashResultWithNoReward()
    {
        Fly();
        GameObject plane = Manager.player;
        // Diving into the ground crashes within half a second, and the game-over panel appears
        // only later, by 2.1 s.
        Run("fly 0 -100 0", "wait 0.5");
        Assert.Equal(("DeadPlayer", Vector3.zero), (plane.tag, plane.GetComponent<Rigidbody>().velocity));
        Assert.Contains("Sound: plays crash", output.ToString());
        Assert.False(Shown("GameOver"));
        Run("wait 1.6");
        Assert.Equal(("crashed", "NA", "0", "0"),
            (Sprite("GameOver/Result"), Text("GameOver/Time"), Text("GameOver/Cash"), Text("GameOver/XP")));
        Assert.Contains("Sound: plays fail", output.ToString());
        // A crash pays nothing: cash stays at the starting 1500 and XP at 0.
        Assert.Equal((1500, 0), (PlayerPrefs.GetInt("PlayerCash"), PlayerPrefs.GetInt("PlayerXP")));

        // Restart swaps the dead plane for a live one and lifts the game-over pause.
        Run("GameManager Restart");
        Assert.Null(GameObject.FindWithTag("DeadPlayer"));
        Assert.Equal(("Player", 1f), (Manager.player.tag, Time.timeScale));
    }

    [Fact]
    public void FastStraightFlightTakesFirstPlaceAndTheMenuShowsIt()
    {
        Fly();
        // Speed 15 straight ahead passes all nine rings, and 44 s is long enough to reach the end.
        Run("fly 0 0 15", "wait 44");
        Assert.Equal(("first", "1000", "100", "Checkpoints 9/9"),
            (Sprite("GameOver/Result"), Text("GameOver/Cash"), Text("GameOver/XP"), Text("GameOver/Checkpoints")));
        // A first finish stores its time without the new-record badge.
        Assert.True(Shown("GameOver/Next") && !Shown("GameOver/NewRecord"));
        // The saved best is 42 - 9 * 3 = 15, because each of the nine perfect rings takes 3 s off.
        Assert.Equal(42 - 9 * 3, PlayerPrefs.GetFloat("usa1best"), 0);
        // First place on level 1 pays 1000 cash and 100 XP, saves place 1 and unlocks usa level 2.
        Assert.Equal((2500, 100, 1, 1), (PlayerPrefs.GetInt("PlayerCash"), PlayerPrefs.GetInt("PlayerXP"),
            PlayerPrefs.GetInt("usa1position"), PlayerPrefs.GetInt("usa2lockStatus")));
        Assert.Equal(0, Time.timeScale);

        // Back in scene 0 the menu shows the new totals and the unlocked button. The best time is
        // formatted with F, which gives two decimals under the invariant culture that Game sets.
        Run("GameManager backToMenu");
        Assert.Contains("Advertisement: would show video", output.ToString());
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(("2500", "Lv: 1", "XP:100"), (Text("Cash"), Text("Level"), Text("XP")));
        Assert.True(Find<Button>("usa/2").interactable);
        Assert.Equal($"Best: {PlayerPrefs.GetFloat("usa1best"):F} sec", Text("usa/1/Best"));
        Assert.Equal("first", Sprite("usa/1/Place"));
    }

    /// <summary>
    /// On level 1 with seven rings, 29.9 s is first, 30.1 second, 45.1 third and 60.1 failed. Six
    /// rings fail at any time, and with both rules broken the message names the time rule. First on
    /// level 3 pays 3000 and 300 XP and shows no Next.
    /// </summary>
    [Theory]
    [InlineData(1, 7, 29.9f, "first", 2500, "100", true, null)]
    [InlineData(1, 7, 30.1f, "second", 2500, "100", true, null)]
    [InlineData(1, 7, 45.1f, "third", 2500, "100", true, null)]
    [InlineData(1, 7, 60.1f, "failed", 2000, "50", false, "Minimum flight time to pass: 60sec | Your flight time: 60.10")]
    [InlineData(1, 6, 20f, "failed", 2000, "50", false, "You have to pass minimum 6 checkpoints.")]
    [InlineData(1, 6, 60.1f, "failed", 2000, "50", false, "Minimum flight time to pass: 60sec | Your flight time: 60.10")]
    [InlineData(3, 7, 29.9f, "first", 4500, "300", false, null)]
    public void PlaceRewardAndUnlockFollowTimeAndCheckpoints(int level, int passed, float time, string result,
        int cash, string xp, bool unlocked, string message)
    {
        // Makes level 3 loadable; this key does not affect levels 1 or 2.
        PlayerPrefs.SetInt("usa3lockStatus", 1);
        Fly("usa/" + level);
        Finish(passed, time);
        Assert.Equal((result, xp), (Sprite("GameOver/Result"), Text("GameOver/XP")));
        // Cash is the starting 1500 plus the reward; for example, first on level 1 gives 1500 +
        // 1000 = 2500.
        Assert.Equal((cash, xp), (PlayerPrefs.GetInt("PlayerCash"), PlayerPrefs.GetInt("PlayerXP").ToString()));
        Assert.Equal(unlocked, Shown("GameOver/Next"));
        Assert.Equal(unlocked, PlayerPrefs.HasKey("usa" + (level + 1) + "lockStatus"));
        // The saved place is the index of the shown place sprite plus one, or 0 on failure.
        Assert.Equal(result == "failed" ? 0 : System.Array.IndexOf(Manager.positionSprites, Find<Image>("GameOver/Result").sprite) + 1,
            PlayerPrefs.GetInt("usa" + level + "position"));
        Assert.Equal(message, Shown("GameOver/FailMessage") ? Text("GameOver/FailMessage") : null);
    }

    [Theory]
    [InlineData(0f, 20f, false)]
    [InlineData(25f, 20f, true)]
    [InlineData(15f, 15f, false)]
    public void BestTimeIsSavedFirstThenOnlyBeaten(float saved, float best, bool newRecord)
    {
        // Leaving the key unset means no best yet. The first finish then stores 20 with no badge,
        // 20 beats a saved 25 and shows the badge, and a tie at 15 shows none.
        if (saved != 0) PlayerPrefs.SetFloat("usa1best", saved);
        Fly();
        Finish(7, 20);
        Assert.Equal(best, PlayerPrefs.GetFloat("usa1best"), 2);
        Assert.Equal(newRecord, Shown("GameOver/NewRecord"));
    }

    [Fact]
    public void NextLoadsTheFollowingLevelInTheSameScene()
    {
        Fly("brazil/1");
        Finish(7, 20);
        Run("GameManager NextButtonGameOver");
        // Next stays in brazil's scene, build index 5, sets currentLevel to 2, restores normal
        // time and puts the plane at level 2's start point.
        Assert.Equal((5, 2, 1f), (SceneManager.GetActiveScene().buildIndex, PlayerPrefs.GetInt("currentLevel"), Time.timeScale));
        Assert.Equal(2, Find<LevelData>("Level 2").levelNumber);
        Assert.Equal(Object("Level 2/StartPoint").transform.position, Manager.player.transform.position);
    }
}
