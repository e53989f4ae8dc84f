/*
 * Versus-mode tests of the ghost, a recorded run kept in the track's LevelsAI lists and replayed
 * against the player. Every test starts with Play.Race(2, 5), starts the clock with
 * GameManager.SetGameState 1 and moves game time on with wait commands. Ai turns a one-based track
 * number into an index into Levels. Body is the first child of the first ghost object, and its
 * position and velocity are the values compared with the recorded samples.
 */
using UnityEngine;
using Xunit;

public class GhostTests
{
    static LevelsAI Ai(int track)
    {
        return LevelManager1Vs1.myScript.Levels[track - 1].GetComponent<LevelsAI>();
    }

    static GameObject Body
    {
        get { return GhostManager.myScript.GhostObjs[0].transform.GetChild(0).gameObject; }
    }

    [Fact]
    public void TheGhostReplaysTheRunAndFinishingFirstWins()
    {
        Play.Race(2, 5);
        Play.Do("GameManager.SetGameState 1");
        Assert.True(GhostManager.myScript.GhostObjs[0].activeSelf);
        Assert.False(GhostManager.myScript.GhostObjs[1].activeSelf);
        Play.Do("wait 5");
        // Samples come one per 0.02 s physics step, so five seconds lands on sample 250 (5 /
        // 0.02).
        Assert.Equal(Ai(5).Target_Position[250].x, Body.transform.position.x);
        Play.Do("GameManager.LC_Cal", "wait 1");
        Assert.False(Ai(5).play);
        Assert.True(Tween_LC.myScript.gameObject.activeSelf);
        // Character 4 is track 5's versus star digit; calling LC_Cal while the ghost is still
        // running scores three stars.
        Assert.Equal('3', PlayerPrefs.GetString(MyGamePrefs.Level_StarsVs)[4]);
        float stopped = Body.transform.position.x;
        Play.Do("wait 1");
        // Once play is false the ghost stops, so its x holds through another second.
        Assert.Equal(stopped, Body.transform.position.x);
    }

    [Fact]
    public void TheGhostFollowsTheRecordingFrameByFrame()
    {
        Play.Race(2, 5);
        Play.Do("GameManager.SetGameState 1");
        for (int frame = 1; frame <= 3; frame++)
        {
            Play.Do("wait 0.02");
            Assert.Equal(Ai(5).Target_Position[frame], Body.transform.position);
            Assert.Equal(Ai(5).Target_Velocity[frame], Body.GetComponent<Rigidbody>().velocity);
        }
    }

    [Fact]
    public void RecordingAppendsOneSampleAPhysicsStep()
    {
        Play.Race(2, 5);
        LevelManager1Vs1.myScript.Is_NeedToRecord = true;
        int before = Ai(5).Target_Position.Count;
        Play.Do("GameManager.SetGameState 1", "drive 12", "wait 0.1");
        // 0.1 s of 0.02 s steps adds five samples, the last one at the x set by drive 12; the
        // pause below adds none.
        Assert.Equal(before + 5, Ai(5).Target_Position.Count);
        Assert.Equal(12f, Ai(5).Target_Position[before + 4].x);
        Assert.Equal(before + 5, Ai(5).Target_AngularVelocity.Count);
        Assert.False(Ai(5).play);
        Play.Do("PlayAreaManager.BtnAct_Pause", "wait 0.1");
        Assert.Equal(before + 5, Ai(5).Target_Position.Count);
    }

    [Fact]
    public void TheGhostFinishingFirstIsALossThatLeavesTheVersusKeys()
    {
        Play.Race(2, 5);
        string stars = PlayerPrefs.GetString(MyGamePrefs.Level_StarsVs);
        int cash = PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
        // Waiting just past Scenes.GhostSeconds lets the ghost reach the end before the player.
        Play.Do("GameManager.SetGameState 1", "wait " + (Scenes.GhostSeconds + 0.1f));
        Assert.True(GhostManager.myScript.Is_Reached);
        Assert.Contains("[ads] level fail ad, track 5", Play.Output("GameManager.LC_Cal"));
        Assert.True(Tween_AIReached.myScript.gameObject.activeSelf);
        Assert.False(Tween_LC.myScript.gameObject.activeSelf);
        Assert.Equal(GameManager.GameStates.AtLF, GameManager.myScript.GameState);
        Assert.Equal(stars, PlayerPrefs.GetString(MyGamePrefs.Level_StarsVs));
        Assert.Equal(cash, PlayerPrefs.GetInt(MyGamePrefs.TotalCash));
        Assert.False(PlayerPrefs.HasKey(MyGamePrefs.Level_DummyBestTimeVs[4]));
    }
}
