/*
 * Checks the command console from the menu: one scripted session must reach a loaded race with no
 * exception in its printed snapshots, and each malformed command must print a single error line
 * while later commands still work.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheExampleSessionReachesTheRace()
    {
        Play.Menu();
        string shown = Play.Output("wait 4", "show", "Tween_PopUp.BtnAct_Collect", "Tween_Menu.Tween_MenuOut", "Tween_Mode.Tween_In",
                                   "MenuManager.SelectMode 1", "Tween_SelectTrack.Tween_In", "MenuManager.BtnAct_Level 4", "show",
                                   "MenuManager.LoadGame", "wait 1", "show");
        // The cash shown rises by 500 after the popup's collect button.
        Assert.Contains("Text_Cash \"1997997997\"", shown);
        Assert.Contains("Panel_Welcome", shown);
        Assert.Contains("Text_Cash \"1997998497\"", shown);
        Assert.Contains("Text_TrackNO \"Track 4\"", shown);
        Assert.Contains("scene 1_Game_Desert", shown);
        Assert.Contains("object LevelPath_4", shown);
        Assert.Contains("object Truck1(Clone)", shown);
        Assert.DoesNotContain("Exception", shown);
    }

    [Fact]
    public void UnknownOrBadCommandsSayOneLineAndTheGameGoesOn()
    {
        Play.Menu();
        // Trim drops the line ending, so each error must be exactly one line.
        Assert.Equal("unknown class or command: Nothing.Here", Play.Output("Nothing.Here").Trim());
        Assert.Equal("unknown method: MenuManager.Fly", Play.Output("MenuManager.Fly").Trim());
        Assert.StartsWith("bad argument", Play.Output("MenuManager.SelectMode two").Trim());
        Assert.StartsWith("bad argument", Play.Output("wait soon").Trim());
        // After the errors, a valid command still takes effect.
        Play.Do("MenuManager.SelectMode 2");
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
    }
}
