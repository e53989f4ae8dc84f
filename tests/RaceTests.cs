/*
 * Race-scene tests that start a race, through Play.Menu and menu commands or through Play.Race,
 * and then drive it with commands such as drive, wait and button actions. They check the help and
 * intro panels that freeze time, which HUD panels each level type turns on, the race clock and its
 * star tiers, the progress bar, pause and retry, the pedal animations, the mine and the scrolling
 * texture. Play.Race writes the NEEDHELP key before loading, which skips help, while the first
 * test loads from the menu itself and so sees the help panel. Hud is only a shortcut to the
 * PlayAreaManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    static PlayAreaManager Hud
    {
        get { return PlayAreaManager.myScript; }
    }

    [Fact]
    public void RaceSetUpSpawnsTrackAndTruckAndShowsHelpOnTheFirstRace()
    {
        Play.Menu();
        // Mode 1 is the default after Play.Menu, so this starts a career race on track 4.
        Play.Do("MenuManager.BtnAct_Level 4", "MenuManager.LoadGame", "wait 0.04");
        Assert.Equal("LevelPath_4", LevelManager.myScript.CurrentLevel.name);
        Assert.Equal("Truck1(Clone)", GameManager.myScript.MyPlayer.name);
        Assert.True(Hud.Panel_Help.activeSelf);
        // Help freezes time until Help_Out sets the time scale back to 1.
        Assert.Equal(0f, Time.timeScale);
        Play.Do("PlayAreaManager.Help_Out", "drive 30", "wait 0.02");
        Assert.False(Hud.Panel_Help.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // After drive 30 the camera's x is 22, eight less than the truck's.
        Assert.Equal(22f, SlideCameraNew.myScript.transform.position.x);
        // Before the clock starts, the target shows track 4's three-star time.
        Assert.Equal("00:20:00s", GameManager.myScript.Text_TargetTime.text);
        Assert.All(LevelManager.myScript.Stars_PlayArea, s => Assert.True(s.activeSelf));
        Assert.True(Hud.Is_ProgressBar);

        // A retry does not show help again, and time keeps running.
        Play.Do("GameManager.BtnAct_Retry", "wait 0.04");
        Assert.False(Hud.Panel_Help.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EachLevelTypeSetsItsPanels()
    {
        Play.Race(1, 12);
        // Track 12 uses the hit-star and rounds panels and no bar or timer panels; track 8 uses
        // the timer and plain bar panels.
        Assert.False(Hud.Is_ProgressBar);
        Assert.True(Hud.Panel_HitStar.activeSelf && Hud.Panel_Rounds.activeSelf);
        Assert.False(Hud.Panel_PBar.activeSelf || Hud.PanelTime.activeSelf || Hud.Panel_TTime.activeSelf || Hud.Panel_ReachStar.activeSelf);

        Play.Race(1, 8);
        Assert.False(Hud.Is_ProgressBar);
        Assert.True(Hud.PanelTime.activeSelf && Hud.Panel_PBar.activeSelf);
        Assert.False(Hud.Panel_HitStar.activeSelf);

        Play.Race(1, 1);
        Assert.True(Hud.Is_ProgressBar);
        // The flag is cleared by hand first, so the copy, retyped as CarryingGoods, has to switch
        // to the timer and bar panels without setting the progress bar again.
        Hud.Is_ProgressBar = false;
        LevelInfo carrying = LevelManager.myScript.LevelObj[0].GetComponent<LevelInfo>();
        carrying.LevelType = LevelInfo.LevelTypes.CarryingGoods;
        Object.Instantiate(carrying.gameObject, Vector3.zero, Quaternion.identity);
        Assert.False(Hud.Is_ProgressBar);
        Assert.True(Hud.PanelTime.activeSelf && Hud.Panel_PBar.activeSelf);
    }

    [Fact]
    public void CareerLavaAndStarTracksFreezeTimeUntilTheIntroIsClosed()
    {
        // In career mode, track 8 opens the stop-vehicle panel and track 17 the hit panel, each
        // freezing time until Panel_Out.
        foreach ((int track, System.Func<GameObject> panel) in new (int, System.Func<GameObject>)[] { (8, () => Hud.Panel_StopVehicle), (17, () => Hud.Panel_Hit) })
        {
            Play.Race(1, track);
            Assert.True(panel().activeSelf);
            Assert.Equal(0f, Time.timeScale);
            Play.Do("PlayAreaManager.Panel_Out");
            Assert.False(panel().activeSelf);
            Assert.Equal(1f, Time.timeScale);
        }
        // The same track 8 in versus mode skips the intro panel and is set up as a
        // reach-the-destination level.
        Play.Race(2, 8);
        Assert.False(Hud.Panel_StopVehicle.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("LevelPath_8", LevelManager.myScript.CurrentLevel.name);
        Assert.Equal(LevelInfo.LevelTypes.ReachTheDestination, LevelInfo.myScript.LevelType);
    }

    [Fact]
    public void TheClockRunsAndEachStarTimeDropsATier()
    {
        Play.Race(1, 4);
        Play.Do("GameManager.SetGameState 1", "wait 5");
        Assert.Equal("00:05:00s", GameManager.myScript.Text_CurrentTime.text);
        Assert.Equal(3, LevelManager.myScript.CurrentStarCount);
        (float wait, int stars, string target)[] tiers = { (16f, 2, "00:30:00s"), (10f, 1, "00:40:00s"), (10f, 0, "--:--:--") };
        foreach ((float wait, int stars, string target) in tiers)
        {
            Play.Do("wait " + wait);
            Assert.Equal(stars, LevelManager.myScript.CurrentStarCount);
            Assert.Equal(target, GameManager.myScript.Text_TargetTime.text);
            // Only the first stars icons, as many as the current count, stay active.
            for (int i = 0; i < 3; i++)
                Assert.Equal(i < stars, LevelManager.myScript.Stars_PlayArea[i].activeSelf);
        }
    }

    [Fact]
    public void TheClockAndTargetTextsAreCeiledSecondsAndHundredths()
    {
        Play.Race(1, 4);
        // Pausing sets the time scale to 0, so the clock does not move while the texts are set by
        // hand.
        Play.Do("PlayAreaManager.BtnAct_Pause", "wait 0.02");
        LevelInfo level = LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>();
        level.LevelStarTimes[1] = 29.25f;
        level.Set_Timer();
        // 29.25 s shows as 00:30:25s: the whole seconds are rounded up to 30 and the .25 shows as
        // 25 hundredths.
        Assert.Equal("00:30:25s", GameManager.myScript.Text_TargetTime.text);

        GameManager.myScript.TimeInSec = 65.25f;
        GameManager.myScript.Timer();
        // 65.25 s is 1 minute, then 66 rounded-up seconds minus 60 gives 06, then 25 hundredths.
        Assert.Equal("01:06:25s", GameManager.myScript.Text_CurrentTime.text);
        GameManager.myScript.TimeInSec = 3.07f;
        GameManager.myScript.Timer();
        Assert.Equal("00:04:07s", GameManager.myScript.Text_CurrentTime.text);
    }

    [Fact]
    public void TheProgressBarFollowsTheTruckToTheEndPoint()
    {
        Play.Race(1, 4);
        Play.Do("drive 70", "wait 0.02");
        Slider bar = Hud.Slider_ProgressBar.GetComponent<Slider>();
        // The bar's value is the truck's x, and its maximum is the track's end x.
        Assert.Equal(70f, bar.value);
        Assert.Equal(Scenes.EndX, bar.maxValue);
    }

    [Fact]
    public void PauseFreezesTimeAndResumeOrRetryReleasesIt()
    {
        Play.Race(1, 4);
        Play.Do("GameManager.SetGameState 1", "wait 1", "PlayAreaManager.BtnAct_Pause", "wait 2");
        Assert.True(Hud.Canvas_Pause.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // The clock counted the one second before the pause and stood still through the 2 s paused
        // wait; resuming adds the next second.
        Assert.Equal(1f, GameManager.myScript.TimeInSec, 1);
        Play.Do("PauseManager.Btn_Resume", "wait 1");
        Assert.False(Hud.Canvas_Pause.activeSelf);
        Assert.Equal(2f, GameManager.myScript.TimeInSec, 1);

        GameManager before = GameManager.myScript;
        // Retry from pause reloads the scene with a new GameManager, zeroes the clock and lifts
        // the time freeze.
        Play.Do("PlayAreaManager.BtnAct_Pause", "PauseManager.Btn_Retry", "wait 0.04");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("1_Game_Desert", Application.loadedLevelName);
        Assert.NotSame(before, GameManager.myScript);
        Assert.Equal(0f, GameManager.myScript.TimeInSec);
    }

    [Fact]
    public void PedalButtonsSetTheirAnimation()
    {
        Play.Race(1, 4);
        // Each pedal button sets its Animator bool Anim to its pressed state.
        Play.Do("PlayAreaManager.BtnAct_Accel true", "PlayAreaManager.BtnAct_Brake true");
        Assert.True(Hud.Btn_Accel.GetComponent<Animator>().GetBool("Anim"));
        Assert.True(Hud.Btn_Brake.GetComponent<Animator>().GetBool("Anim"));
        Play.Do("PlayAreaManager.BtnAct_Accel false");
        Assert.False(Hud.Btn_Accel.GetComponent<Animator>().GetBool("Anim"));
    }

    [Fact]
    public void TheMineBlowsUpAndGoes()
    {
        Play.Race(1, 4);
        Vector3 at = MineScript.myScript.transform.position;
        Play.Do("MineScript.MineBlast");
        // MineBlast destroys the mine, so the singleton compares equal to null, and spawns an
        // unparented Blast at the mine's x.
        Assert.True(MineScript.myScript == null);
        GameObject blast = Engine.Objects.Find(g => g.name == "Blast(Clone)");
        Assert.Equal(at.x, blast.transform.position.x);
        Assert.Null(blast.transform.parent);
    }

    [Fact]
    public void TheTextureScrollsInEachDirection()
    {
        Play.Race(1, 4);
        OffSetScroll scroll = OffSetScroll.myScript;
        (OffSetScroll.ScrollInDirection way, float x, float y)[] ways =
        {
            (OffSetScroll.ScrollInDirection.Left, 0f, -1f), (OffSetScroll.ScrollInDirection.Right, 0f, 1f),
            (OffSetScroll.ScrollInDirection.Up, -1f, 0f), (OffSetScroll.ScrollInDirection.Down, 1f, 0f),
        };
        foreach ((OffSetScroll.ScrollInDirection way, float x, float y) in ways)
        {
            scroll.ScrollIN = way;
            Play.Do("wait 1");
            Vector2 offset = scroll.rend.material.GetTextureOffset("_MainTex");
            float moved = Time.time * scroll.scrollSpeed;
            // Each offset is Time.time times scrollSpeed on a single axis, so it is compared fresh
            // after every wait: Left and Right move y, Up and Down move x, and Left and Up are
            // negative.
            Assert.Equal(x * moved, offset.x, 4);
            Assert.Equal(y * moved, offset.y, 4);
        }
    }
}
