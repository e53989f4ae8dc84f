/*
 * Drives whole play sessions through Play's text commands and checks what finishing, failing or
 * replaying a track leaves on screen, in sounds and in saved PlayerPrefs. Each test first reaches
 * a race through NewestTrack4 or Play.Race, then issues commands such as LC_Cal, ApplyDamage,
 * touches or waits, then reads the static myScript instances and the saved keys. Saved values
 * carry over between steps within a test, so cash is read before an action and compared after it.
 * Per-track arrays and the star string are indexed from zero, so track 4 is index 3.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests
{
    /// <summary>
    /// Read fresh from PlayerPrefs on every access, so a value taken before a command can be
    /// compared with one taken after it.
    /// </summary>
    static int Cash
    {
        get { return PlayerPrefs.GetInt(MyGamePrefs.TotalCash); }
    }

    static bool Playing(GameObject sound)
    {
        return sound.GetComponent<AudioSource>().isPlaying;
    }

    // Career track 4 with track 4 as the newest unlocked one.
    static void NewestTrack4()
    {
        Play.Menu();
        PlayerPrefs.SetInt(MyGamePrefs.Unlkd_LevelNo, 4);
        PlayerPrefs.SetString("NEEDHELP", "DONE");
        // This load, short wait, then state 1 sequence recurs after every retry below, which puts
        // the race back into play before the next timed run.
        Play.Do("MenuManager.BtnAct_Level 4", "MenuManager.LoadGame", "wait 0.04", "GameManager.SetGameState 1");
    }

    [Fact]
    public void FinishingShowsTheResultsAndSavesThem()
    {
        NewestTrack4();
        int before = Cash;
        // Five seconds of play, then LC_Cal, then half a second is enough for the completion sound
        // to have started.
        Play.Do("wait 5", "GameManager.LC_Cal", "wait 0.5");
        Assert.True(Playing(SoundsManager.myScript.Sound_LC));
        Play.Do("wait 1");
        // After another second the background loop has been silenced.
        Assert.Equal(0f, SoundsManager.myScript.Sound_PlayAreaBG.GetComponent<AudioSource>().volume);
        Assert.True(Tween_LC.myScript.gameObject.activeSelf);
        Assert.Equal("Marvellous!", Tween_LC.myScript.Text_Appriciation.GetComponent<Text>().text);
        // Every star object is expected to be active for the Marvellous rating.
        Assert.All(Tween_LC.myScript.Stars, s => Assert.True(s.activeSelf));
        Assert.Equal(GameManager.myScript.Text_CurrentTime.text, Tween_LC.myScript.Text_LCTime.text);
        Assert.Equal(GameManager.myScript.Text_CurrentTime.text, PlayerPrefs.GetString(MyGamePrefs.Level_BestTime[3]));
        // A first completion of the newest track pays the full Scenes.Coins(4), both on the panel
        // and in the saved total.
        Assert.Equal("" + Scenes.Coins(4), Tween_LC.myScript.Text_TotalCoins.text);
        Assert.Equal(before + Scenes.Coins(4), Cash);
        // Finishing the newest unlocked track raises the unlock from 4 to 5.
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo));
        // One digit per track: tracks 1 to 3 stay 0 and track 4 holds 3 stars.
        Assert.Equal("0003", PlayerPrefs.GetString(MyGamePrefs.Level_Stars).Substring(0, 4));
        Assert.True(RCC_CarControllerV3.myScript.TempRigidBody.isKinematic);
        Assert.Equal(GameManager.GameStates.AtLC, GameManager.myScript.GameState);

        // Versus mode on track 5: its best time goes to Level_BestTimeVs[4], and 25 seconds with
        // CheckStarLC 2 rates Excellent.
        Play.Race(2, 5);
        Play.Do("GameManager.SetGameState 1", "wait 25", "GameManager.CheckStarLC 2");
        Assert.True(Tween_LC.myScript.gameObject.activeSelf);
        Assert.Equal("Excellent!", Tween_LC.myScript.Text_Appriciation.GetComponent<Text>().text);
        Assert.Equal(GameManager.myScript.Text_CurrentTime.text, PlayerPrefs.GetString(MyGamePrefs.Level_BestTimeVs[4]));
        Assert.True(Playing(SoundsManager.myScript.Sound_LC));
        // Lowering to one star after the panel is shown changes the count but not the rating text.
        Play.Do("GameManager.CheckStarLC 1");
        Assert.Equal(1, LevelManager.myScript.CurrentStarCount);
        Assert.Equal("Excellent!", Tween_LC.myScript.Text_Appriciation.GetComponent<Text>().text);
    }

    [Fact]
    public void AReplayPaysAFifthAndUnlocksNothing()
    {
        Play.Race(1, 4);
        int before = Cash;
        Play.Do("GameManager.SetGameState 1", "wait 1", "GameManager.LC_Cal");
        // Integer division: the replay pays a fifth of the track's coins, rounded down.
        Assert.Equal("" + Scenes.Coins(4) / 5, Tween_LC.myScript.Text_TotalCoins.text);
        Assert.Equal(before + Scenes.Coins(4) / 5, Cash);
        // Play.Race leaves the unlock at 25, so this replay cannot raise it.
        Assert.Equal(25, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo));
    }

    [Fact]
    public void TheBestTimeIsReplacedOnlyWhenStrictlyBetter()
    {
        NewestTrack4();
        // A 5 second run sets the best time; a 6 second run after a retry must not replace it.
        Play.Do("wait 5", "GameManager.LC_Cal", "GameManager.BtnAct_Retry", "wait 0.04", "GameManager.SetGameState 1", "wait 6", "GameManager.LC_Cal");
        string best = PlayerPrefs.GetString(MyGamePrefs.Level_BestTime[3]);
        Assert.StartsWith("00:05:", best);
        Assert.Equal(best, Tween_LC.myScript.Text_BestTime.text);

        Play.Do("GameManager.BtnAct_Retry", "wait 0.04", "GameManager.SetGameState 1", "wait 3");
        // An equal saved time is not beaten, so the best string stays unchanged.
        PlayerPrefs.SetFloat(MyGamePrefs.Level_DummyBestTime[3], GameManager.myScript.TimeInSec);
        Play.Do("GameManager.LC_Cal");
        Assert.Equal(best, PlayerPrefs.GetString(MyGamePrefs.Level_BestTime[3]));
        Play.Do("GameManager.BtnAct_Retry", "wait 0.04", "GameManager.SetGameState 1", "wait 3");
        // A saved time 0.01 higher makes the 3 second run strictly better, so it replaces the
        // best.
        PlayerPrefs.SetFloat(MyGamePrefs.Level_DummyBestTime[3], GameManager.myScript.TimeInSec + 0.01f);
        Play.Do("GameManager.LC_Cal");
        Assert.StartsWith("00:03:", PlayerPrefs.GetString(MyGamePrefs.Level_BestTime[3]));
    }

    [Fact]
    public void TheStarDigitIsOnlyEverRaised()
    {
        NewestTrack4();
        Play.Do("GameManager.CheckStarLC 2", "GameManager.LC_Cal");
        Assert.Equal('2', PlayerPrefs.GetString(MyGamePrefs.Level_Stars)[3]);
        // 35 seconds earns only 1 star, yet the saved digit for track 4 stays at 2.
        Play.Do("GameManager.BtnAct_Retry", "wait 0.04", "GameManager.SetGameState 1", "wait 35", "GameManager.LC_Cal");
        Assert.Equal(1, LevelManager.myScript.CurrentStarCount);
        Assert.Equal('2', PlayerPrefs.GetString(MyGamePrefs.Level_Stars)[3]);
    }

    [Fact]
    public void ResultsButtonsLeadOn()
    {
        // From the last track, which unlocks nothing further.
        foreach ((int mode, System.Func<GameObject> screen) in new (int, System.Func<GameObject>)[]
                 { (1, () => Tween_SelectTrack.myScript.gameObject), (2, () => Tween_SelectTrackVS.myScript.gameObject) })
        {
            Play.Race(mode, 25);
            Play.Do("GameManager.LC_Cal", "GameManager.BtnAct_NextLC", "wait 0.04");
            // Next from track 25 returns to the menu on that mode's track select with the unlock
            // still at 25.
            Assert.Equal("Menu", Application.loadedLevelName);
            Assert.True(screen().activeSelf);
            Assert.Equal("Track 25", (mode == 1 ? MenuManager.myScript.Text_LevelNo : MenuManager.myScript.Text_LevelNoVs).text);
            Assert.Equal(25, PlayerPrefs.GetInt(mode == 1 ? MyGamePrefs.Unlkd_LevelNo : MyGamePrefs.Unlkd_LevelNoVs));
        }

        Play.Race(1, 4);
        Play.Do("GameManager.BtnAct_Home", "wait 0.04");
        Assert.True(Tween_Menu.myScript.gameObject.activeSelf);
        Play.Race(1, 4);
        // Retrying from the pause menu opens the upgrade screen and restores normal time scale.
        Play.Do("PlayAreaManager.BtnAct_Pause", "GameManager.BtnAct_RetryLF", "wait 0.04");
        Assert.True(Tween_Upgrade.myScript.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Play.Race(1, 4);
        Play.Do("GameManager.LC_Cal", "wait 2");
        int before = Cash;
        // The double reward pays the same fifth again, announces it as a toast, and hides its
        // button.
        Assert.Contains("[toast] Double Reward of " + Scenes.Coins(4) / 5 + " Coins", Play.Output("GameManager.DoubleVideoReward"));
        Assert.Equal(before + Scenes.Coins(4) / 5, Cash);
        Assert.False(Tween_LC.myScript.Btn_Video2X.activeSelf);
    }

    [Fact]
    public void DamageLowersHealthRoundingHalvesToEven()
    {
        Play.Race(1, 4);
        Play.Do("GameManager.SetGameState 1", "GameManager.ApplyDamage 25", "wait 0.6");
        // 25 damage from full shows 75% and fills the bar to 0.75.
        Assert.Equal("75%", GameManager.myScript.Text_Health.text);
        Assert.Equal(0.75f, GameManager.myScript.HealthBar_Green.fillAmount, 3);
        Play.Do("GameManager.ApplyDamage 12.5");
        // 75 minus 12.5 is 62.5, which is shown as 63%; another 12.6 leaves 49.9, shown as 50%.
        Assert.Equal("63%", GameManager.myScript.Text_Health.text);
        Play.Do("GameManager.ApplyDamage 12.6");
        Assert.Equal("50%", GameManager.myScript.Text_Health.text);

        // Once LC_Cal has run, even 1 damage brings the display to 0% and empties the bar.
        Play.Do("GameManager.LC_Cal", "GameManager.ApplyDamage 1", "wait 0.6");
        Assert.Equal("0%", GameManager.myScript.Text_Health.text);
        Assert.Equal(0f, GameManager.myScript.HealthBar_Green.fillAmount);
    }

    [Fact]
    public void HealthGoneBlowsUpTheTruckAndShowsTheCrashScreen()
    {
        Play.Race(1, 4);
        // The truck is driven to x = 40, so the blast must spawn at that position when health runs
        // out.
        Play.Do("GameManager.SetGameState 1", "drive 40", "wait 0.1", "GameManager.ApplyDamage 100");
        Assert.True(GameManager.myScript.MyPlayer == null);
        Assert.Equal(40f, Engine.Objects.Find(g => g.name == "Blast(Clone)").transform.position.x);
        Assert.True(Playing(SoundsManager.myScript.Sound_Blast));
        Assert.False(SlideCameraNew.myScript.Is_Follow);
        Assert.Equal("0%", GameManager.myScript.Text_Health.text);
        Play.Do("wait 1.9");
        // The crash screen appears between 1.9 and 2.1 seconds after the blast.
        Assert.False(Tween_Crash.myScript.gameObject.activeSelf);
        Play.Do("wait 0.2");
        Assert.True(Tween_Crash.myScript.gameObject.activeSelf);
        Assert.True(Playing(SoundsManager.myScript.Sound_LF));
    }

    [Fact]
    public void HittingRoundsRespawnAndEndWithTheStarsCollected()
    {
        Play.Race(1, 12);
        // Touching the same star twice counts it once and lights only the first play-area star.
        Play.Do("PlayAreaManager.Panel_Out", "GameManager.SetGameState 1", "touch StarC2", "touch StarC2");
        Assert.Equal(1, LevelInfo.myScript.CollectedStars);
        Assert.True(LevelManager.myScript.HitStars_PlayArea[0].activeSelf);
        Assert.False(LevelManager.myScript.HitStars_PlayArea[1].activeSelf);
        // Each loss of full health before the last round respawns the player at 100% and advances
        // the round counter.
        Play.Do("GameManager.ApplyDamage 100", "wait 2.1");
        Assert.Equal("2 of 3", PlayAreaManager.myScript.Panel_Rounds.transform.GetChild(0).GetComponent<Text>().text);
        Assert.NotNull(GameManager.myScript.MyPlayer);
        Assert.Equal("100%", GameManager.myScript.Text_Health.text);
        Play.Do("GameManager.ApplyDamage 100", "wait 2.1");
        Assert.Equal("3 of 3", PlayAreaManager.myScript.Panel_Rounds.transform.GetChild(0).GetComponent<Text>().text);
        // The completion panel appears between 0.9 and 1.1 seconds after Call_LFBlast.
        Play.Do("GameManager.Call_LFBlast", "wait 0.9");
        Assert.False(Tween_LC.myScript.gameObject.activeSelf);
        Play.Do("wait 0.2");
        Assert.True(Tween_LC.myScript.gameObject.activeSelf);
        // Index 11 is track 12; the one star collected is saved.
        Assert.Equal('1', PlayerPrefs.GetString(MyGamePrefs.Level_Stars)[11]);

        Play.Race(1, 12);
        // Show_StarBlast turns the star's collider into a trigger and hides its first child.
        Play.Do("StarTrigger.Show_StarBlast StarC1");
        GameObject star = Engine.Objects.Find(g => g.name == "StarC1");
        Assert.True(star.GetComponent<BoxCollider>().isTrigger);
        Assert.False(star.transform.GetChild(0).gameObject.activeSelf);
        // Collecting all three stars before the blast rates the round Marvellous.
        Play.Do("PlayAreaManager.Panel_Out", "touch StarC1", "touch StarC2", "touch StarC3", "GameManager.Call_LFBlast", "wait 1.1");
        Assert.Equal("Marvellous!", Tween_LC.myScript.Text_Appriciation.GetComponent<Text>().text);
    }

    [Fact]
    public void TimeUpShowsTheTimeUpScreen()
    {
        Play.Race(1, 4);
        Play.Do("GameManager.Call_LF");
        Assert.True(Tween_TimeUp.myScript.gameObject.activeSelf);
        Assert.True(Playing(SoundsManager.myScript.Sound_LF));
        Play.Do("wait 1.5");
        // After 1.5 seconds the home button has scaled up to 1, to two decimal places.
        Assert.Equal(1f, Tween_TimeUp.myScript.Btn_Home.transform.localScale.x, 2);
        Assert.Equal("" + Cash, GameManager.myScript.Text_TotalCash[2].text);
    }
}
