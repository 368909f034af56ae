// The start: opens HomeScene, or the scene named on the command line, and plays it with the
// remote's keys, from the terminal (arrows, Enter, Esc or Backspace, m for Menu, w to wait a
// moment, q to leave) or one key name a line from redirected input (up down left right enter esc
// menu wait). It prints what a player sees as it changes. --log also prints the game's Debug.Log,
// the stand-ins' lines among them.
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        bool log = Array.IndexOf(args, "--log") >= 0;
        string scene = "HomeScene";
        foreach (string a in args) if (!a.StartsWith("--")) scene = a;
        var player = new Player(Console.WriteLine);
        Engine.log = s => { if (log || s.StartsWith("Exception")) Console.Error.WriteLine(s); };
        player.Load(scene);
        string key;
        while (!Engine.quit && (key = ReadKey()) != null)
        {
            if (key == "" || key.StartsWith("#")) continue;
            try
            {
                if (key == "wait") player.Wait();
                else player.Press(key);
            }
            catch (ArgumentException e) { Console.WriteLine(e.Message); }
        }
        player.Quit();
        return 0;
    }

    static string ReadKey()
    {
        if (Console.IsInputRedirected)
        {
            string line = Console.ReadLine();
            return line == null ? null : line.Trim().ToLowerInvariant();
        }
        switch (Console.ReadKey(true).Key)
        {
            case ConsoleKey.UpArrow: return "up";
            case ConsoleKey.DownArrow: return "down";
            case ConsoleKey.LeftArrow: return "left";
            case ConsoleKey.RightArrow: return "right";
            case ConsoleKey.Enter: return "enter";
            case ConsoleKey.Escape: case ConsoleKey.Backspace: return "esc";
            case ConsoleKey.M: return "menu";
            case ConsoleKey.W: case ConsoleKey.Spacebar: return "wait";
            case ConsoleKey.Q: return null;
        }
        return "";
    }
}
