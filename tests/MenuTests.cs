/*
 * Menu-scene tests that start from Play.Menu and drive the scene with typed commands, reading the
 * results from PlayerPrefs, the scene singletons and console output captured by Play.Output. They
 * cover the first-launch defaults and the welcome gift, the screen the menu opens on after a race,
 * mode and track picks for career and versus, loading a race scene, the menu's sub-screens and
 * pop-ups, the sign-in label, the store buttons, sound volumes and the info panel. Many waits
 * exist only to let the tweens finish before a scale, alpha or active flag is read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Reloads the menu without going back through Play.Menu, so the prefs and flags set by the
    /// test stay in place across the reload.
    /// </summary>
    static void ReloadMenu()
    {
        // The 0.02 s wait lets the reloaded scene run its start-up before the test reads it.
        Application.LoadLevel("Menu");
        Play.Do("wait 0.02");
    }

    static float Scale(GameObject go)
    {
        return go.transform.localScale.x;
    }

    [Fact]
    public void FirstLaunchWritesTheDefaultsAndOpensTheMainMenu()
    {
        Play.Menu();
        Assert.Equal(25, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo));
        Assert.Equal(25, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Vehicle));
        // Versus stars are one digit per track, 25 digits, all '0' by default; best-time keys are
        // arrays indexed from zero, so [24] is track 25.
        Assert.Equal(new string('0', 25), PlayerPrefs.GetString(MyGamePrefs.Level_StarsVs));
        Assert.Equal("00:00:00", PlayerPrefs.GetString(MyGamePrefs.Level_BestTimeVs[24]));
        // Text_TotalCash holds several labels, and every one of them shows the same total.
        Assert.All(MenuManager.myScript.Text_TotalCash, t => Assert.Equal("1997997997", t.text));
        Assert.All(MenuManager.myScript.LevelObjs, tile => Assert.False(tile.transform.GetChild(1).gameObject.activeSelf));
        Assert.True(Tween_Menu.myScript.gameObject.activeSelf);
        AudioSource music = SoundsManager.myScript.Sound_MenuBG.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);

        // The menu ad shows up in the console about a second in; Output captures it from the wait
        // command.
        Assert.Contains("[ads] menu ad, track 1", Play.Output("wait 1.1"));
        Assert.Equal("Sign In", MenuManager.myScript.Text_GPSign.text);
        Assert.False(Tween_PopUp.myScript.gameObject.activeSelf);
        // The welcome pop-up opens only a few seconds later, with its welcome panel fully scaled
        // in.
        Play.Do("wait 3");
        Assert.True(Tween_PopUp.myScript.gameObject.activeSelf);
        Assert.Equal(1f, Scale(Tween_PopUp.myScript.Panel_Welcome));

        // With the rated flag set, the reloaded menu hides the rate button once its intro is over.
        AdsManager.Instance.IsRated = true;
        ReloadMenu();
        Play.Do("wait 3");
        Assert.False(Tween_Menu.myScript.Btn_Rate.activeSelf);
    }

    [Fact]
    public void DefaultsAreWrittenOnlyWhenMissing()
    {
        Play.Menu();
        PlayerPrefs.SetInt(MyGamePrefs.TotalCash, 42);
        // Each value written here differs from its default, so finding it unchanged after the
        // reload shows that defaults only fill in keys that are missing.
        PlayerPrefs.SetString(MyGamePrefs.Level_Stars, "3" + new string('0', 24));
        PlayerPrefs.SetString(MyGamePrefs.Level_BestTime[0], "00:31:50s");
        ReloadMenu();
        Assert.Equal("42", MenuManager.myScript.Text_TotalCash[0].text);
        Assert.Equal("3" + new string('0', 24), PlayerPrefs.GetString(MyGamePrefs.Level_Stars));
        Assert.Equal("00:31:50s", PlayerPrefs.GetString(MyGamePrefs.Level_BestTime[0]));
    }

    [Fact]
    public void TheWelcomeGiftAddsFiveHundredOnce()
    {
        Play.Menu();
        Play.Do("wait 4");
        // Collect pays out and closes the pop-up; the 0.3 s wait lets the close finish.
        string output = Play.Output("Tween_PopUp.BtnAct_Collect", "wait 0.3");
        Assert.Contains("[toast] Congratulations you got 500 Coins!", output);
        // The total is the default cash plus 500.
        Assert.All(MenuManager.myScript.Text_TotalCash, t => Assert.Equal("1997998497", t.text));
        // The WELCOME key reading TRUE is what keeps the pop-up away after the reload below.
        Assert.Equal("TRUE", PlayerPrefs.GetString("WELCOME"));
        Assert.False(Tween_PopUp.myScript.gameObject.activeSelf);

        ReloadMenu();
        Play.Do("wait 4");
        Assert.False(Tween_PopUp.myScript.gameObject.activeSelf);
    }

    [Fact]
    public void TheMenuOpensWhereTheRaceSentItAndForgetsIt()
    {
        Play.Menu();
        (string cameFrom, System.Func<GameObject> screen)[] routes =
        {
            ("LC1", () => Tween_SelectTrack.myScript.gameObject), ("LC2", () => Tween_SelectTrackVS.myScript.gameObject),
            ("LF", () => Tween_Upgrade.myScript.gameObject), ("", () => Tween_Menu.myScript.gameObject),
        };
        foreach ((string cameFrom, System.Func<GameObject> screen) in routes)
        {
            // LC1 opens career track select, LC2 versus track select, LF the upgrade screen, and
            // an empty value the main menu.
            MyGamePrefs.CameFrom = cameFrom;
            ReloadMenu();
            Assert.True(screen().activeSelf, cameFrom);
            // The main menu is active only on the empty route, so the other routes open their
            // screen in its place.
            Assert.Equal(cameFrom == "", Tween_Menu.myScript.gameObject.activeSelf);
            // The menu clears CameFrom after reading it, so a second load with nothing set lands
            // on the main menu.
            Assert.Equal(string.Empty, MyGamePrefs.CameFrom);
        }
    }

    [Fact]
    public void ModeSelectSavesTheMode()
    {
        Play.Menu();
        // The mode screen is reached by tweening the main menu out and the mode screen in, once
        // the three-second intro is over.
        Play.Do("wait 3", "Tween_Menu.Tween_MenuOut", "Tween_Mode.Tween_In");
        Assert.Equal(MenuManager.GameStates.Mode, MenuManager.myScript.GameState);
        Play.Do("wait 2");
        Assert.False(Tween_Menu.myScript.gameObject.activeSelf);
        Assert.Equal(1f, Scale(Tween_Mode.myScript.Btn_Vs));
        // SelectMode 2 saves the versus mode; the 0.4 s wait lets Tween_Out deactivate the screen.
        Play.Do("MenuManager.SelectMode 2", "Tween_Mode.Tween_Out", "wait 0.4");
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
        Assert.False(Tween_Mode.myScript.gameObject.activeSelf);
    }

    [Fact]
    public void CareerTrackPickShowsTheTrack()
    {
        Play.Menu();
        Play.Do("Tween_SelectTrack.Tween_In");
        // With all 25 tracks unlocked, the track screen opens on the highest one.
        Assert.Equal("Track 25", MenuManager.myScript.Text_LevelNo.text);
        PlayerPrefs.SetString(MyGamePrefs.Level_BestTime[3], "00:42:50s");
        Play.Do("wait 1", "MenuManager.BtnAct_Level 4", "wait 0.5");
        Assert.Equal("Track 4", MenuManager.myScript.Text_LevelNo.text);
        // The best time is shown as the saved string with a label in front of it.
        Assert.Equal("Best Time : 00:42:50s", MenuManager.myScript.Text_LevelBTime.text);
        Assert.Equal(4, PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
        // The preview sprite is named "Track" plus the track number, with no space.
        Assert.Equal("Track4", MenuManager.myScript.LevelImage.sprite.name);
        // The chosen tile is scaled to 0.9 and the others to 0.75, compared to three places
        // because the scales are eased there.
        Assert.Equal(0.9f, Scale(MenuManager.myScript.LevelObjs[3]), 3);
        Assert.Equal(0.75f, Scale(MenuManager.myScript.LevelObjs[24]), 3);
        Assert.True(Tween_SelectTrack.myScript.LevelScroll.activeSelf);
        Assert.True(SoundsManager.myScript.Sound_BtnAct.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ATrackAboveTheUnlockedCountIsRefused()
    {
        Play.Menu();
        PlayerPrefs.SetInt(MyGamePrefs.Unlkd_LevelNo, 5);
        // With 5 tracks unlocked, track 5 is accepted and track 6 changes neither the label nor
        // the saved pick.
        Play.Do("MenuManager.BtnAct_Level 5", "MenuManager.BtnAct_Level 6");
        Assert.Equal("Track 5", MenuManager.myScript.Text_LevelNo.text);
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
    }

    [Fact]
    public void TheSavedStarDigitDecidesTheStarImages()
    {
        Play.Menu();
        // Track 2's digit is '2', so the first two of the three star images are enabled; track 1's
        // digit is '0', so none are.
        PlayerPrefs.SetString(MyGamePrefs.Level_Stars, "02" + new string('0', 23));
        Play.Do("MenuManager.BtnAct_Level 2");
        Assert.Equal(new[] { true, true, false }, MenuManager.myScript.LevelStarsObjs.Select(s => s.GetComponent<Image>().enabled));
        Play.Do("MenuManager.BtnAct_Level 1");
        Assert.All(MenuManager.myScript.LevelStarsObjs, s => Assert.False(s.GetComponent<Image>().enabled));
    }

    [Fact]
    public void VersusTrackPickUsesTheVersusKeys()
    {
        Play.Menu();
        // Digit 7 is '3', so all three versus star images show for track 7.
        PlayerPrefs.SetString(MyGamePrefs.Level_StarsVs, "0000003" + new string('0', 18));
        Play.Do("Tween_SelectTrackVS.Tween_In");
        Assert.Equal("Track 25", MenuManager.myScript.Text_LevelNoVs.text);
        Play.Do("MenuManager.BtnAct_LevelVs 7");
        Assert.Equal("Track 7", MenuManager.myScript.Text_LevelNoVs.text);
        Assert.Equal(7, PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs));
        // A versus pick writes its own key and leaves the career pick at its default of 1.
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
        Assert.Equal("Track7", MenuManager.myScript.LevelImageVs.sprite.name);
        Assert.All(MenuManager.myScript.LevelStarsObjsVs, s => Assert.True(s.GetComponent<Image>().enabled));
    }

    [Fact]
    public void StartARaceLoadsTheTrackTheme()
    {
        (int mode, int track, string scene)[] races =
        {
            (1, 1, "1_Game_Desert"), (1, 2, "2_Game_Snow"), (1, 3, "3_Game_Greenery"), (1, 25, "1_Game_Desert"),
            (2, 1, "1_Game_Desert"), (2, 2, "2_Game_Snow"), (2, 3, "3_Game_Greenery"), (2, 25, "1_Game_Desert"),
        };
        foreach ((int mode, int track, string scene) in races)
        {
            Play.Menu();
            // Tracks 1, 2 and 3 load three different theme scenes and track 25 loads the same
            // scene as track 1, in both modes.
            Play.Do("MenuManager.SelectMode " + mode, (mode == 1 ? "MenuManager.BtnAct_Level " : "MenuManager.BtnAct_LevelVs ") + track,
                    "MenuManager.LoadGame", "wait 0.02");
            // LoadGame goes through the Loading scene first, and the game scene follows one 0.02 s
            // wait later.
            Assert.Equal("Loading", Application.loadedLevelName);
            Play.Do("wait 0.02");
            Assert.Equal(scene, Application.loadedLevelName);
            // The loaded scene spawns the path object named after the track.
            Assert.Equal("LevelPath_" + track, LevelManager.myScript.CurrentLevel.name);
        }
    }

    [Fact]
    public void SettingsCreditsAndPacksOpenAndCloseTwice()
    {
        Play.Menu();
        // Running the loop twice checks that each screen opens again after its out tween has
        // deactivated it.
        for (int i = 0; i < 2; i++)
        {
            Play.Do("Tween_Set.Tween_In", "wait 2.1");
            Assert.Equal(1f, Scale(Tween_Set.myScript.Btn_Back));
            Play.Do("Tween_Set.Tween_Out", "wait 0.4");
            Assert.False(Tween_Set.myScript.gameObject.activeSelf);

            Play.Do("Tween_Credits.Tween_In", "wait 1.5");
            // Background alpha values are eased, so they are compared to three places.
            Assert.Equal(0.96f, Tween_Credits.myScript.AlphaBG.GetComponent<Image>().color.a, 3);
            Play.Do("Tween_Credits.Tween_Out", "wait 0.3");
            Assert.False(Tween_Credits.myScript.gameObject.activeSelf);

            Play.Do("Tween_Packs.Tween_In", "wait 1.1");
            Assert.True(Tween_Packs.myScript.AlphaBG.activeSelf);
            Assert.Equal(0.9f, Tween_Packs.myScript.AlphaBG.GetComponent<Image>().color.a, 3);
            Assert.Equal(1f, Scale(Tween_Packs.myScript.Packs[2]));
            Play.Do("Tween_Packs.Tween_Out", "wait 0.6");
            Assert.False(Tween_Packs.myScript.gameObject.activeSelf);
            // Closing the packs screen also deactivates its background.
            Assert.False(Tween_Packs.myScript.AlphaBG.activeSelf);
        }
    }

    [Fact]
    public void RatingPopUpsSwapAndClose()
    {
        Play.Menu();
        Play.Do("Tween_PopUp.Tween_Rate1In", "wait 1");
        Assert.True(Tween_PopUp.myScript.gameObject.activeSelf);
        Assert.Equal(1f, Scale(Tween_PopUp.myScript.Panel_Rate1));
        // Rate2In scales the first panel down to 0 while the second grows to 1.
        Play.Do("Tween_PopUp.Tween_Rate2In", "wait 1");
        Assert.Equal(0f, Scale(Tween_PopUp.myScript.Panel_Rate1));
        Assert.Equal(1f, Scale(Tween_PopUp.myScript.Panel_Rate2));
        // RateOut scales the second panel down and then deactivates the whole pop-up.
        Play.Do("Tween_PopUp.Tween_RateOut", "wait 0.3");
        Assert.Equal(0f, Scale(Tween_PopUp.myScript.Panel_Rate2));
        Assert.False(Tween_PopUp.myScript.gameObject.activeSelf);
    }

    [Fact]
    public void SignInTextFollowsTheSignInService()
    {
        Play.Menu();
        Play.Do("wait 1.1");
        Assert.Equal("Sign In", MenuManager.myScript.Text_GPSign.text);
        // The label does not follow the flag at once: it still reads Sign In 2.9 s after the
        // change and reads Sign Out 0.2 s later.
        PlayGameServicesHandler.Instance.SignedIn = true;
        Play.Do("wait 2.9");
        Assert.Equal("Sign In", MenuManager.myScript.Text_GPSign.text);
        Play.Do("wait 0.2");
        Assert.Equal("Sign Out", MenuManager.myScript.Text_GPSign.text);
        PlayGameServicesHandler.Instance.SignedIn = false;
        Play.Do("wait 2");
        Assert.Equal("Sign In", MenuManager.myScript.Text_GPSign.text);
    }

    [Fact]
    public void StoreButtonsHideForWhatIsUnlocked()
    {
        Play.Menu();
        MenuManager menu = MenuManager.myScript;
        // With all 25 versus tracks unlocked, the unlock-all-levels buttons are hidden, while the
        // truck and unlock-all buttons stay visible.
        Assert.All(menu.Btn_UnlockAllLevels, b => Assert.False(b.activeSelf));
        Assert.True(menu.Btn_UnlockAllTrucks[0].activeSelf);
        Assert.True(menu.Btn_UnlockAll[0].activeSelf);
        // Setting Unlkd_Vehicle to "111111" and rechecking hides both the truck button and the
        // unlock-all button.
        PlayerPrefs.SetString(MyGamePrefs.Unlkd_Vehicle, "111111");
        Play.Do("MenuManager.Check_InAppButtons");
        Assert.False(menu.Btn_UnlockAllTrucks[0].activeSelf);
        Assert.False(menu.Btn_UnlockAll[0].activeSelf);

        Play.Menu();
        // With one versus track still locked, the level buttons show again, and so does unlock-all
        // even though the trucks are bought.
        PlayerPrefs.SetInt(MyGamePrefs.Unlkd_LevelNoVs, 24);
        PlayerPrefs.SetString(MyGamePrefs.Unlkd_Vehicle, "111111");
        ReloadMenu();
        Assert.All(MenuManager.myScript.Btn_UnlockAllLevels, b => Assert.True(b.activeSelf));
        Assert.True(MenuManager.myScript.Btn_UnlockAll[0].activeSelf);
        Assert.False(MenuManager.myScript.Btn_UnlockAllTrucks[0].activeSelf);
    }

    [Fact]
    public void SoundsPlayAtTheirVolumeAndFadeOut()
    {
        Play.Menu();
        // Blast plays once at full volume and has ended by 1.6 s, while UpgradeBG loops.
        Play.Do("SoundsManager.PlaySound Blast false", "SoundsManager.PlaySound UpgradeBG true", "wait 0.9");
        AudioSource blast = SoundsManager.myScript.Sound_Blast.GetComponent<AudioSource>();
        AudioSource upgrade = SoundsManager.myScript.Sound_UpgradeBG.GetComponent<AudioSource>();
        Assert.True(blast.isPlaying);
        Assert.False(blast.loop);
        Assert.Equal(1f, blast.volume);
        Assert.True(upgrade.loop);
        Play.Do("wait 0.7");
        // By 1.6 s the looping sound's volume has reached 0.65.
        Assert.Equal(0.65f, upgrade.volume, 3);
        Assert.False(blast.isPlaying);
        // StopAllSounds fades the looping volumes, to about a third after 0.5 s and to zero after
        // 1.1 s, the menu music included.
        Play.Do("SoundsManager.StopAllSounds", "wait 0.5");
        Assert.Equal(0.33f, upgrade.volume, 1);
        Play.Do("wait 0.6");
        Assert.Equal(0f, upgrade.volume);
        Assert.Equal(0f, SoundsManager.myScript.Sound_MenuBG.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void TheInfoPanelDrawsItsLabelsAndLink()
    {
        Play.Menu();
        // The show command prints the immediate-mode GUI calls; the info panel draws two iTween
        // labels and a link button.
        string shown = Play.Output("show");
        Assert.Contains("gui label \"iTween can spin, shake, punch, move", shown);
        Assert.Contains("gui label \"iTween works with C#, JavaScript and Boo.", shown);
        Assert.Contains("gui button \"http://itween.pixelplacement.com\"", shown);
    }
}
