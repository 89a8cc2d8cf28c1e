/*
 * Exercises the main menu: wallet and XP display, the plane and paint shops, the hangar, the sound
 * switch, level buttons, ads and the console entry point. Each test seeds PlayerPrefs and opens
 * the game with Program.Open. It then sends "object-path method argument" commands through Run and
 * reads texts, sprites, visibility and PlayerPrefs back. Cash figures start from the 1500 that a
 * fresh save shows. Only the escape test goes through Program.Main, which reads the same commands
 * from standard input.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Found again on every use, so it tracks the menu object after a scene reload.
    /// </summary>
    static MainMenuManager Menu => Find<MainMenuManager>("MainMenu");

    [Fact]
    public void FirstRunOpensWithStartingCashAndOneAdsObject()
    {
        Program.Open();
        // A fresh save shows 1500 in both cash labels, level 0, and the Falcon with its first
        // paint, while the Hornet sits behind its lock.
        Assert.Equal(new[] { "1500", "1500" }, Menu.cashTexts.Select(t => t.text));
        Assert.Equal(("Lv: 0", "XP:0", "Falcon"), (Text("Level"), Text("XP"), Text("PlaneName")));
        Assert.True(Shown("Falcon") && !Shown("Hornet") && Shown("Lock Hornet"));
        Assert.Equal("paint A1", Menu.PlanesMaterials[0].mainTexture.name);

        // Returning from a level loads scene 0 again without adding a second Ads object.
        Run("usa/1 loadLevel", "GameManager backToMenu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Single(GameObject.all, g => g.name == "Ads");
    }

    [Fact]
    public void SavedPlanePaintAndPurchasesShowOnOpen()
    {
        // The Hornet is owned and selected. Paint index 5 is plane 1's third paint, B3, which is
        // also owned. 250 XP shows as level 2, just as 100 XP shows as level 1 after a flight.
        PlayerPrefs.SetInt("PlanePurchaseStatus1", 1);
        PlayerPrefs.SetInt("PaintLockStatusB3", 1);
        PlayerPrefs.SetInt("PlayerPlane", 1);
        PlayerPrefs.SetInt("playerPlanePant", 5);
        PlayerPrefs.SetInt("PlayerXP", 250);
        Program.Open();
        Assert.True(Shown("Hornet") && !Shown("Lock Hornet") && Shown("Lock Raptor"));
        Assert.Equal(("Hornet", "Lv: 2"), (Text("PlaneName"), Text("Level")));
        Assert.Equal("paint B3", Menu.PlanesMaterials[1].mainTexture.name);
        // There are six price tags, two per plane, for paints 2 and 3. Tag 3 is B3, and its price
        // child is hidden because that paint is owned.
        Assert.Equal(new[] { true, true, true, false, true, true },
            Menu.paintPriceTags.Select(tag => tag.transform.GetChild(0).gameObject.activeSelf));
    }

    /// <summary>
    /// Only a video watched to the end pays, adding 1500 to the starting 1500. A skipped or failed
    /// video, or none ready, pays nothing and says why, and the popup clears within 2.1 s.
    /// </summary>
    [Theory]
    [InlineData(true, ShowResult.Finished, "Congralutions you have been rewarded 1500", 3000)]
    [InlineData(true, ShowResult.Skipped, "Can not offer reward, the ad was skipped before reaching the end.", 1500)]
    [InlineData(true, ShowResult.Failed, "Can not offer reward, the video failed to load.", 1500)]
    [InlineData(false, ShowResult.Finished, "Can not offer reward, video not available.", 1500)]
    public void RewardVideoPaysOnlyWhenWatchedToTheEnd(bool ready, ShowResult result, string popup, int cash)
    {
        Program.Open();
        Advertisement.ready = ready;
        Advertisement.result = result;
        Run("MainMenu showRewardVideo");
        Assert.True(Shown("Popup"));
        Assert.Equal(popup, Text("Popup/Frame/PopupText"));
        Assert.Equal(cash, PlayerPrefs.GetInt("PlayerCash"));
        Assert.Equal(cash.ToString(), Text("ShopCash"));
        Run("wait 2.1");
        Assert.False(Shown("Popup"));
    }

    [Fact]
    public void GiveMeCashAddsFiveThousand()
    {
        Program.Open();
        Run("MainMenu GiveMeCash");
        Assert.Equal(6500, PlayerPrefs.GetInt("PlayerCash"));
        // Both cash labels follow the new total.
        Assert.Equal(new[] { "6500", "6500" }, Menu.cashTexts.Select(t => t.text));
    }

    [Fact]
    public void ShopRefusesWithTooLittleCashAndBackShowsTheCurrentPlane()
    {
        Program.Open();
        // Choosing a plane only previews it: the button reads Buy, and nothing is saved until
        // buySelectShop.
        Run("MainMenu shopPlaneChoose 1");
        Assert.Equal(("Buy", "Hornet"), (Text("BuySelect"), Text("PlaneName")));
        Run("MainMenu buySelectShop");
        // The Hornet costs more than the starting 1500.
        Assert.Equal("Can not buy, insufficient cash.", Text("Popup/Frame/PopupText"));
        // Leaving the shop goes back to showing the selected Falcon, even after previewing the
        // Raptor.
        Run("MainMenu shopPlaneChoose 2", "MainMenu backFromShop");
        Assert.True(Shown("Falcon") && !Shown("Raptor"));
        Assert.Equal(("Select", "Falcon"), (Text("BuySelect"), Text("PlaneName")));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerPlane"));
    }

    /// <summary>
    /// The Hornet costs 35000 and the Raptor 60000. Holding exactly the price is enough, and buying
    /// spends it all, selects the plane and marks it bought.
    /// </summary>
    [Theory]
    [InlineData(1, 34999, false)]
    [InlineData(1, 35000, true)]
    [InlineData(2, 59999, false)]
    [InlineData(2, 60000, true)]
    public void PlanePriceIsEnoughToBuyAndBuyingSelects(int plane, int cash, bool bought)
    {
        PlayerPrefs.SetInt("PlayerCash", cash);
        Program.Open();
        Run("MainMenu shopPlaneChoose " + plane, "MainMenu buySelectShop");
        string lockImage = "Lock " + Scenes.models[plane];
        Assert.Equal(bought, !Shown(lockImage));
        Assert.Equal(bought ? 0 : cash, PlayerPrefs.GetInt("PlayerCash"));
        Assert.Equal(bought ? plane : 0, PlayerPrefs.GetInt("PlayerPlane"));
        Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("PlanePurchaseStatus" + plane));

        // Choosing an owned plane again selects it and costs nothing.
        Run("MainMenu shopPlaneChoose 0", "MainMenu buySelectShop", "MainMenu shopPlaneChoose " + plane, "MainMenu buySelectShop");
        Assert.Equal(bought ? plane : 0, PlayerPrefs.GetInt("PlayerPlane"));
        Assert.Equal(bought ? 0 : cash, PlayerPrefs.GetInt("PlayerCash"));
    }

    [Fact]
    public void HangarStepsThroughOwnedPlanesOnly()
    {
        // Only the Falcon and the Raptor are owned. So next skips the Hornet and stays on the
        // Raptor at the end, and back passes the Hornet to return to the Falcon.
        PlayerPrefs.SetInt("PlanePurchaseStatus2", 1);
        Program.Open();
        Run("MainMenu changePlane next");
        Assert.Equal((2, "Raptor"), (PlayerPrefs.GetInt("PlayerPlane"), Text("PlaneName")));
        Run("MainMenu changePlane next");
        Assert.True(Shown("Raptor") && !Shown("Hornet"));
        Run("MainMenu changePlane back");
        Assert.Equal((0, "Falcon"), (PlayerPrefs.GetInt("PlayerPlane"), Text("PlaneName")));
        Assert.True(Shown("Falcon") && !Shown("Raptor"));
    }

    /// <summary>
    /// Letters A, B and C are the paints of planes 0, 1 and 2, and the digit picks the paint. Digit
    /// 1 costs nothing. B2 costs 3000 and C3 5000, and cash must exceed the price, so 3000 is
    /// refused while 3001 leaves 1. An owned paint is reselected for free.
    /// </summary>
    [Theory]
    [InlineData("A1", 0, null, "paint A1", 0, 0)]
    [InlineData("B2", 3001, null, "paint B2", 1, 1)]
    [InlineData("B2", 3000, null, "paint B1", 3000, 0)]
    [InlineData("C3", 5001, null, "paint C3", 1, 2)]
    [InlineData("C3", 5000, null, "paint C1", 5000, 0)]
    [InlineData("A2", 0, "PaintLockStatusA2", "paint A2", 0, 1)]
    public void PaintsCostMoreThanTheirPriceOrAreReselected(string paint, int cash, string owned, string texture, int cashAfter, int paintSaved)
    {
        PlayerPrefs.SetInt("PlayerCash", cash);
        if (owned != null) PlayerPrefs.SetInt(owned, 1);
        Program.Open();
        // Textures 3 and 6 are paints B1 and C1, so a refused buy can be seen to leave those
        // planes unchanged.
        Menu.PlanesMaterials[1].mainTexture = Menu.planePaintTextures[3];
        Menu.PlanesMaterials[2].mainTexture = Menu.planePaintTextures[6];
        Run("MainMenu showPaintShop", "MainMenu buyColorSelect " + paint);
        // The shop opens on the selected plane's paints, the Falcon's, whichever paint is then
        // bought.
        Assert.True(Shown("Falcon paints") && !Shown("Hornet paints"));
        int material = paint[0] - 'A';
        Assert.Equal(texture, Menu.PlanesMaterials[material].mainTexture.name);
        Assert.Equal(cashAfter, PlayerPrefs.GetInt("PlayerCash"));
        Assert.Equal(cashAfter.ToString(), Text("Cash"));
        // The saved paint index is 3 * plane + digit - 1; for example, B2 gives 3 + 1 = 4. It is
        // checked only when cash was spent or the paint was already owned.
        if (cashAfter != cash || owned != null)
            Assert.Equal(paintSaved + 3 * material, PlayerPrefs.GetInt("playerPlanePant"));
        if (paint[1] != '1')
        {
            // Tags cover digits 2 and 3 only, so B2 is tag 2 * 1 + 0 = 2. A tag keeps its price
            // child only while its paint is unbought.
            int tag = 2 * material + paint[1] - '2';
            Assert.Equal(cashAfter == cash && owned == null, Menu.paintPriceTags[tag].transform.GetChild(0).gameObject.activeSelf);
        }
    }

    [Fact]
    public void SoundSwitchMutesMusicEffectsAndTheNextScene()
    {
        Program.Open();
        Run("Sound PlayClick");
        Assert.Contains("Sound: plays click", output.ToString());
        // Switching sound off stops the music and silences effects, so the log holds only the
        // first click.
        Run("Sound SoundButton", "Sound PlayClick");
        Assert.False(Find<AudioSource>("Music").isPlaying);
        Assert.Equal(("sound off", 0), (Sprite("Sound"), PlayerPrefs.GetInt("SoundStatus")));
        Assert.Single(output.ToString().Split('\n'), line => line.Contains("plays click"));

        // The saved SoundStatus keeps the level scene silent as well.
        Run("usa/1 loadLevel");
        Assert.False(Find<AudioSource>("Music").isPlaying);
        Assert.False(Find<soundManager>("Sound").isSoundOn);
    }

    [Theory]
    [InlineData(0, null)]
    [InlineData(1, "first")]
    [InlineData(2, "second")]
    [InlineData(3, "third")]
    public void LevelButtonsShowLockBestTimeAndPlace(int place, string badge)
    {
        // Unlocks uae level 2 with a best of 12.5 and the place under test; place 0 shows no
        // badge.
        PlayerPrefs.SetInt("uae2lockStatus", 1);
        PlayerPrefs.SetFloat("uae2best", 12.5f);
        PlayerPrefs.SetInt("uae2position", place);
        Program.Open();
        // Level 1 is open with no saved data, while level 3 stays locked.
        Assert.True(Find<Button>("uae/1").interactable && !Shown("uae/1/Lock") && !Shown("uae/1/Place"));
        Assert.Equal("Best: 0.00 sec", Text("uae/1/Best"));
        Assert.True(Find<Button>("uae/2").interactable && !Shown("uae/2/Lock"));
        Assert.Equal("Best: 12.50 sec", Text("uae/2/Best"));
        Assert.Equal(badge, Shown("uae/2/Place") ? Sprite("uae/2/Place") : null);
        Assert.True(!Find<Button>("uae/3").interactable && Shown("uae/3/Lock"));

        // After disableAllLevels, no country panel named in Scenes.countries is shown.
        Run("MainMenu disableAllLevels");
        Assert.DoesNotContain(Scenes.countries, Shown);
    }

    [Fact]
    public void LoadLevelSavesItShowsLoadingAndLoadsTheCountry()
    {
        Program.Open();
        // A locked button refuses the command and saves no currentLevel.
        Run("uk/2 loadLevel");
        Assert.Contains("uk/2 is not interactable", output.ToString());
        Assert.False(PlayerPrefs.HasKey("currentLevel"));

        // Called on the component directly rather than through Run. The loading screen shows at
        // once, currentLevel is saved, and 0.02 s later the uk scene, build index 3, is active.
        Find<levelDetail>("uk/1").loadLevel();
        Assert.True(Shown("Loading"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        Run("wait 0.02");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("uk", Object("Level 1").GetComponent<LevelData>().country);
    }

    [Fact]
    public void InterstitialOnEveryThirdLevelLoad()
    {
        // PlayerPrefs survive the repeated Opens here, so initAdcounter counts 1 to 4. The
        // interstitial shows on loads 1 and 4, every third load starting with the first.
        for (int call = 0; call < 4; call++)
        {
            Program.Open();
            // Clears the log so each round sees only its own load.
            output.GetStringBuilder().Clear();
            Run("japan/1 loadLevel");
            Assert.Equal(call % 3 == 0, output.ToString().Contains("would show an interstitial"));
            Assert.Equal(call + 1, PlayerPrefs.GetInt("initAdcounter"));
        }
    }

    [Fact]
    public void EscapeEndsTheProgramAndSavesPlayerPrefs()
    {
        // Removes any earlier file, so the check below sees only this run's save.
        File.Delete("PlayerPrefs.txt");
        // Only the cash at escape, 1500 + 5000, is expected in the saved file.
        System.Console.SetIn(new StringReader("MainMenu GiveMeCash\nescape\nMainMenu GiveMeCash\n"));
        Program.Main();
        // Saved prefs are written one per line, as key, tab, value.
        Assert.Contains("PlayerCash\t6500", File.ReadAllLines("PlayerPrefs.txt"));
        File.Delete("PlayerPrefs.txt");
    }

    [Fact]
    public void OrbitTurnsAroundItsTargetEachFrame()
    {
        Program.Open();
        Transform orbit = Object("HangarCamera").transform, target = Object("Hangar").transform;
        Vector3 before = orbit.position;
        Run("wait 1");
        // Within one second the hangar camera moves more than 4 units, yet its distance to the
        // hangar holds to three decimals.
        Assert.True(Vector3.Distance(before, orbit.position) > 4);
        Assert.Equal(Vector3.Distance(before, target.position), Vector3.Distance(orbit.position, target.position), 3);
    }
}
