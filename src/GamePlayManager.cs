/*
 * Runs one timed flight through a level. StartGame spawns the chosen plane at the level's start
 * point. LateUpdate shows the running time and speed, and fails a player who stays too far from
 * the next checkpoint. Checkpoint triggers call AddScore or checkpointMissed. The running time is
 * Time.time minus gamePlayTime, so bonuses and penalties shift gamePlayTime rather than a counter.
 * At the last checkpoint, gameOver freezes time, ranks newTime against the level's three passing
 * times and writes cash, XP, rank, unlock and best time to PlayerPrefs. Crash and out-of-range
 * endings show the game-over screen without rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayManager : MonoBehaviour
{
    public Text gamePlayTimeText; // Displays game play time
    public Text speedText; // Flight speed

    [HideInInspector]
    public int score; // Flight score

    /// <summary>
    /// Set after each checkpoint to the gap between it and the next one; starts at 70.
    /// </summary>
    float distanceBwtweenCheckpoints = 70;

    public GameObject player; // Player plane

    public GameObject[] planesPrefabs; // Planes prefabs

    public GameObject[] levels;

    /// <summary>
    /// Not a duration but the Time.time when the flight started; elapsed time is Time.time minus
    /// this. Raising it by 3 takes 3 seconds off the shown time, and lowering it by 4 adds 4.
    /// </summary>
    [HideInInspector]
    public float gamePlayTime; // Game play time in seconds


    [HideInInspector]
    public bool isPaused;

    [HideInInspector]
    public bool isGamePlay = true;

    /// <summary>
    /// Counts only checkpoints flown through (AddScore), unlike currentCheckPoint, which also
    /// counts missed ones; gameOver pays the level reward only when this is above 6.
    /// </summary>
    int checkpointsCount;

    /// <summary>
    /// Elapsed flight seconds, refreshed each frame during play and fixed at the finish so gameOver
    /// reads the final value.
    /// </summary>
    float newTime;

    Transform currentLevel;
    LevelData currentLevelDetails;

    [Header("UI Elements")]
    public Text timePlantyText;
    public Image checkPointComments;
    public Sprite[] checkPointCommentsSprites;
    public Text checkpointText;

    [Header("Game Over UI Elements")]
    public Image gameStatus;
    public Text timeTaken;
    public Text cashRewarded;
    public Text XPRewarded;
    public Sprite[] positionSprites;
    public GameObject newRecordImage;
    public GameObject gameOverScreen;


    [HideInInspector]
    public GameObject previewCam;
    public GameObject mainCamera;

    public GameObject OutPopup;
    public Text timeOutText;
    /// <summary>
    /// Time.time at which an out-of-range player fails; pushed 10 seconds ahead on every frame
    /// spent near the next checkpoint.
    /// </summary>
    float outTime;

    /// <summary>
    /// Index into currentLevelDetails.checkpoints of the next checkpoint to reach; both passing and
    /// missing advance it.
    /// </summary>
    int currentCheckPoint;

    public soundManager _soundmanager;

    Ads _ads;

    public Text gameOverCheckpointCount;

    public Text gameOverFailMessage;

    public GameObject nextButton;

    GoogleMobileAds.Api.BannerView bannerView;
    string bannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
    // Use this for initialization
    void Start()
    {
        // The banner is created here and released in OnDisable, so it lives only while this
        // manager is enabled.
        bannerView = new GoogleMobileAds.Api.BannerView(bannerID, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        bannerView.LoadAd(request);

        currentCheckPoint = 0;
        StartGame();
        _ads = GameObject.Find("Ads").GetComponent<Ads>();
    }

    void OnDisable()
    {
        bannerView.Destroy();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (isGamePlay)
        {


            // Example: gamePlayTime 10 and Time.time 85.256 give 75.256, shown as 1:15:26; seconds
            // are not zero-padded, so 65 s shows as 1:5:00.
            newTime = Time.time - gamePlayTime;
            int minutes = (int)newTime / 60;
            int seconds = (int)newTime - (minutes * 60);

            float fraction = newTime - ((int)newTime); // fraction of a second
            gamePlayTimeText.text = "Flight Time: " + minutes.ToString() + ":" + seconds.ToString() + ":" + (fraction * 100).ToString("00");
            // The shown speed is scaled: rigidbody speed times 10 plus 170, so a plane at rest
            // shows 170.00.
            speedText.text = "Speed \t " + ((player.GetComponent<Rigidbody>().velocity.magnitude * 10) + 170).ToString(".00");

            // Leaving the course is judged only by straight-line distance to the next checkpoint;
            // beyond 73 units the countdown runs.
            float playerToNextCheckDist = Vector3.Distance(player.transform.position, currentLevelDetails.checkpoints[currentCheckPoint].position);



            if (playerToNextCheckDist > 73)
            {
                OutPopup.SetActive(true);

                timeOutText.text = "Get back into game play or you will fail in " + (outTime - Time.time).ToString("0.00");
                // The run ends once under 0.2 s remain; setting isGamePlay false keeps this block,
                // and so Dead and the Invoke, from running again on later frames.
                if (outTime - Time.time < 0.2f)
                {
                    timeOutText.text = "You have failed.";
                    player.GetComponent<DamageManager>().Dead();
                    isGamePlay = false;
                    Invoke("gameOverAfterOut", 2f);
                }

            }
            else
            {
                OutPopup.SetActive(false);
                // Refreshing the deadline while in range means the full 10-second countdown
                // restarts after every return to the course.
                outTime = Time.time + 10;
            }

        }
    }

    // called when game strting
    public void StartGame()
    {
        // The counter text assumes nine checkpoints per level.
        currentCheckPoint = 0;
        checkpointText.text = "Points  " + currentCheckPoint.ToString() + "/9";
        outTime = Time.time + 10;
        isGamePlay = true;

        int playerSelectedFighter = PlayerPrefs.GetInt("PlayerPlane", 0);
        int currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
        // Both PlayerPrefs indexes must lie within levels and planesPrefabs, and the level needs a
        // child named StartPoint.
        Transform startPoint = levels[currentLevel].transform.FindChild("StartPoint");
        gamePlayTime = Time.time;

        // Instantiate player at starting point and with same rotation
        player = Instantiate(planesPrefabs[playerSelectedFighter], startPoint.position, startPoint.rotation);

        mainCamera.GetComponent<FlightView>().Target = player;

        // The plane's own Camera child stays off during flight and is switched on at the finish in
        // place of the main camera.
        previewCam = player.transform.FindChild("Camera").gameObject;
        previewCam.SetActive(false);

        // Activating the level runs LevelData.OnEnable, which loads levelNumber, best and position
        // from PlayerPrefs before gameOver reads them.
        levels[currentLevel].SetActive(true);

        currentLevelDetails = levels[currentLevel].GetComponent<LevelData>();

    }


    public void NextButtonGameOver()
    {
        // levelNumber was loaded from this same currentLevel key, so the reload picks the next
        // entry of levels; timeScale is restored because gameOver set it to 0.
        PlayerPrefs.SetInt("currentLevel", currentLevelDetails.levelNumber + 1);

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
    }

    /// <summary>
    /// A miss adds 4 seconds and advances to the next checkpoint without raising checkpointsCount.
    /// </summary>
    public void checkpointMissed(bool isItLast)
    {
        timePlantyText.text = "+4";
        // Lowering the start time lengthens elapsed time: a start of 10 becomes 6, so 30 s shown
        // becomes 34 s.
        gamePlayTime = gamePlayTime - 4;
        timePlantyText.gameObject.SetActive(true);
        checkPointComments.sprite = checkPointCommentsSprites[3];
        checkPointComments.gameObject.SetActive(true);
        currentCheckPoint++;
        checkpointText.text = "Points  " + currentCheckPoint.ToString() + "/9";
        if (isItLast)
        {
            // Frozen now, including this penalty, for gameOver to read two seconds later.
            newTime = Time.time - gamePlayTime;
            isGamePlay = false;
            Invoke("gameOver", 2);
            previewCam.SetActive(true);
            mainCamera.SetActive(false);

        }
        else
        {
            // Indexing currentCheckPoint here needs a further checkpoint to exist, so the final
            // checkpoint must have isLastCheckpoint set to take the branch above.
            distanceBwtweenCheckpoints = Vector3.Distance(currentLevelDetails.checkpoints[currentCheckPoint].position, currentLevelDetails.checkpoints[currentCheckPoint - 1].position);

            print(currentCheckPoint);

        }
    }

    /// <summary>
    /// scored picks the time bonus: below 10 takes 3 s off, between 10 and 15 exclusive takes 2 s,
    /// above 15 takes 1 s; exactly 10 or 15 matches no branch, so no bonus or comment is shown.
    /// </summary>
    public void AddScore(float scored, bool isLastC)
    {
        currentCheckPoint++;
        checkpointText.text = "Points  " + currentCheckPoint.ToString() + "/9";
        checkpointsCount++;
        if (scored < 10)
        {
            timePlantyText.text = "-3";
            // Raising the start time shortens elapsed time: a start of 10 becomes 13, so 30 s
            // shown becomes 27 s.
            gamePlayTime = gamePlayTime + 3;
            timePlantyText.gameObject.SetActive(true);
            checkPointComments.sprite = checkPointCommentsSprites[0];
            checkPointComments.gameObject.SetActive(true);

        }
        else if (scored > 10 && scored < 15)
        {
            timePlantyText.text = "-2";
            gamePlayTime = gamePlayTime + 2;
            timePlantyText.gameObject.SetActive(true);
            checkPointComments.sprite = checkPointCommentsSprites[1];
            checkPointComments.gameObject.SetActive(true);
        }
        else if (scored > 15)
        {
            gamePlayTime++;
            timePlantyText.text = "-1";
            timePlantyText.gameObject.SetActive(true);
            checkPointComments.sprite = checkPointCommentsSprites[2];
            checkPointComments.gameObject.SetActive(true);
        }

        if (isLastC)
        {
            // LateUpdate stops with isGamePlay, so the final time is taken here, with this bonus.
            newTime = Time.time - gamePlayTime;
            isGamePlay = false;
            Invoke("gameOver", 2);
            previewCam.SetActive(true);
            mainCamera.SetActive(false);

        }
        else
        {
            // measure distance between next checkpoint and current checkpoint
            distanceBwtweenCheckpoints = Vector3.Distance(currentLevelDetails.checkpoints[currentCheckPoint].position, currentLevelDetails.checkpoints[currentCheckPoint - 1].position);

        }

    }

    // called when player completes the level
    public void gameOver()
    {
        isGamePlay = false;

        // Both rewards below add to these reads; if both the fail branch and the slow-time
        // branch run, the second write replaces the first, so 500 and 50 XP are paid only once.
        int cashInWallet = PlayerPrefs.GetInt("PlayerCash");
        int xpInWallet = PlayerPrefs.GetInt("PlayerXP");
        print("Player has: " + cashInWallet.ToString());
        // Freezing time halts play behind the game-over screen; NextButtonGameOver, Restart,
        // resumeGame and backToMenu set it back to 1.
        Time.timeScale = 0;

        int minutes = (int)newTime / 60;
        int seconds = (int)newTime - (minutes * 60);

        float fraction = newTime - ((int)newTime);
        timeTaken.text = "Time: \t" + minutes.ToString() + ":" + seconds.ToString() + ":" + (fraction * 100).ToString("00");
        gameOverCheckpointCount.text = "Checkpoints " + checkpointsCount.ToString() + "/9";

        // The level reward needs at least seven checkpoints flown through; the rank then comes
        // from newTime against passingTime, which must hold three ascending limits.
        if (checkpointsCount > 6)
        {
            cashRewarded.text = currentLevelDetails.cashReward.ToString();

            PlayerPrefs.SetInt("PlayerCash", cashInWallet + currentLevelDetails.cashReward);

            print("After Reward player has: " + PlayerPrefs.GetInt("PlayerCash").ToString());

            XPRewarded.text = currentLevelDetails.XPAward.ToString();

            PlayerPrefs.SetInt("PlayerXP", (xpInWallet + currentLevelDetails.XPAward));

            // Example with limits 60, 75, 90: 58 s ranks first, 70 s second and 88 s third; 95 s
            // matches none and is handled by the slow-time branch below.
            if (newTime <= currentLevelDetails.passingTime[0])
            {
                // if player wins the match for first position
                gameStatus.sprite = positionSprites[0];
                // Keys combine country and level number, as LevelData reads them; first to third
                // place also unlock the next level unless this one is last.
                PlayerPrefs.SetInt(currentLevelDetails.country + currentLevelDetails.levelNumber.ToString() + "position", 1);
                _soundmanager.playSuccess();

                if (!currentLevelDetails.isLastLevel)
                {
                    PlayerPrefs.SetInt(currentLevelDetails.country
                        + (currentLevelDetails.levelNumber + 1).ToString() + "lockStatus", 1);
                    nextButton.SetActive(true);
                }

            }
            else if (newTime <= currentLevelDetails.passingTime[1]
                && newTime > currentLevelDetails.passingTime[0])
            {
                // if player wins the match for second position
                gameStatus.sprite = positionSprites[1];
                PlayerPrefs.SetInt(currentLevelDetails.country + currentLevelDetails.levelNumber.ToString() + "position", 2);
                _soundmanager.playSuccess();
                if (!currentLevelDetails.isLastLevel)
                {
                    PlayerPrefs.SetInt(currentLevelDetails.country
                        + (currentLevelDetails.levelNumber + 1).ToString() + "lockStatus", 1);
                    nextButton.SetActive(true);
                }
            }
            else if (newTime <= currentLevelDetails.passingTime[2]
                && newTime > currentLevelDetails.passingTime[1])
            {
                // if player wins the match for third position
                gameStatus.sprite = positionSprites[2];
                PlayerPrefs.SetInt(currentLevelDetails.country + currentLevelDetails.levelNumber.ToString() + "position", 3);
                _soundmanager.playSuccess();
                if (!currentLevelDetails.isLastLevel)
                {
                    PlayerPrefs.SetInt(currentLevelDetails.country
                        + (currentLevelDetails.levelNumber + 1).ToString() + "lockStatus", 1);
                    nextButton.SetActive(true);
                }
            }
        }
        else
        {
            // Too few checkpoints still pays 500 cash and 50 XP.
            cashRewarded.text = "500";

            PlayerPrefs.SetInt("PlayerCash", cashInWallet + 500);

            XPRewarded.text = "50";

            PlayerPrefs.SetInt("PlayerXP", xpInWallet + 50);

            gameStatus.sprite = positionSprites[3];
            _soundmanager.playFailed();
            gameOverFailMessage.gameObject.SetActive(true);
            gameOverFailMessage.text = "You have to pass minimum 6 checkpoints.";
        }

        // Runs whatever the checkpoint count; after a passing branch above, it replaces the
        // level's cash and XP writes with 500 and 50 and shows the fail state.
        if (newTime > currentLevelDetails.passingTime[2])
        {
            cashRewarded.text = "500";

            PlayerPrefs.SetInt("PlayerCash", cashInWallet + 500);

            XPRewarded.text = "50";

            PlayerPrefs.SetInt("PlayerXP", xpInWallet + 50);

            gameStatus.sprite = positionSprites[3];
            _soundmanager.playFailed();
            gameOverFailMessage.gameObject.SetActive(true);
            gameOverFailMessage.text = "Minimum flight time to pass: " + currentLevelDetails.passingTime[2].ToString()
                + "sec | Your flight time: " + newTime.ToString("0.00");
        }




        // best is 0 when no time is stored yet, so the first finish is always saved and later ones
        // only when faster, whether or not the level was passed.
        if (currentLevelDetails.best != 0)
        {
            if (newTime < currentLevelDetails.best)
            {
                PlayerPrefs.SetFloat(currentLevelDetails.country + currentLevelDetails.levelNumber + "best", newTime);
                newRecordImage.SetActive(true);
            }
        }
        else
        {
            PlayerPrefs.SetFloat(currentLevelDetails.country + currentLevelDetails.levelNumber + "best", newTime);
        }

        gameOverScreen.SetActive(true);
    }

    /// <summary>
    /// Ends play at once and shows the crash screen 1.5 s later, with no time and no rewards.
    /// </summary>
    public void planeCrashed()
    {
        isGamePlay = false;

        Invoke("gameOverAfterCrash", 1.5f);

    }

    public void gameOverAfterCrash()
    {
        gameOverCheckpointCount.text = "Checkpoints " + checkpointsCount.ToString() + "/9";
        timeTaken.text = "NA";
        cashRewarded.text = "0";
        XPRewarded.text = "0";
        gameStatus.sprite = positionSprites[4];
        gameOverScreen.SetActive(true);
        _soundmanager.playFailed();
    }

    /// <summary>
    /// Reached two seconds after the out-of-range countdown expires; nothing is written to
    /// PlayerPrefs.
    /// </summary>
    public void gameOverAfterOut()
    {
        timeTaken.text = "0";
        cashRewarded.text = "0";
        XPRewarded.text = "0";
        gameStatus.sprite = positionSprites[3];
        gameOverScreen.SetActive(true);
    }

    public void changeGameOverCamera()
    {

    }

    public void Restart()
    {
        // LoadScene completes after this frame, so the lines below still run; timeScale is reset
        // because the game-over screen leaves it at 0.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;

        // Only the first object found with the DeadPlayer tag is destroyed.
        if (GameObject.FindWithTag("DeadPlayer"))
        {
            Destroy(GameObject.FindWithTag("DeadPlayer"));
        }
    }

    public void pauseGame()
    {
        Time.timeScale = 0;
    }

    public void resumeGame()
    {
        Time.timeScale = 1;
    }

    public void backToMenu()
    {
        // Shows an ad through the Ads object found in Start before loading scene index 0.
        _ads.showAd();
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

}
