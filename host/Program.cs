// The console host: does the engine's part for the game's scripts, reading one command a line from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Game.Start();
        string line;
        while ((line = Console.ReadLine()) != null && Game.Run(line))
        {
        }
    }
}
