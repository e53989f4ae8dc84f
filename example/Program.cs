// The game's start: loads the Menu scene, then plays the commands read from standard input, one a
// line (README lists them), until the input ends.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Host.Do(line);
        }
    }
}
