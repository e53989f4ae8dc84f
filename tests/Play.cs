using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: a clean world at the menu, then typed commands.</summary>
public static class Play
{
    public static void Menu()
    {
        MyGamePrefs.CameFrom = string.Empty;
        PlayGameServicesHandler.Instance.SignedIn = false;
        Host.Start();
    }

    /// <summary>From the menu into a race of that mode and track; not the first race, so no help.</summary>
    public static void Race(int mode, int track)
    {
        Menu();
        PlayerPrefs.SetString("NEEDHELP", "DONE");
        Do("MenuManager.SelectMode " + mode, (mode == 1 ? "MenuManager.BtnAct_Level " : "MenuManager.BtnAct_LevelVs ") + track,
           "MenuManager.LoadGame", "wait 0.04");
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Host.Do(line);
    }

    /// <summary>What the commands print.</summary>
    public static string Output(params string[] lines)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do(lines);
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}
