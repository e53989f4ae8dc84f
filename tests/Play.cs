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
