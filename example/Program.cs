using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the Unity player's part. It registers the scenes, loads Logo, then runs the typed
/// commands of the README, one a line, each followed by one frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Player.Quitted && (line = Console.ReadLine()) != null)
        {
            var output = Run(line);
            if (output != null)
            {
                Console.WriteLine(output);
            }
        }
    }

    public static void Start()
    {
        Player.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Logo");
        Player.Frame();
    }

    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string output = null;
        switch (words.Length == 0 ? "" : words[0])
        {
            case "click":
                output = Player.Click(words[1]);
                break;
            case "drag":
                output = Player.Drag(words[1], Number(words[2]), Number(words[3]));
                break;
            case "wait":
                Player.Run(Number(words[1]));
                break;
            case "show":
                output = Player.Show();
                break;
            default:
                return "commands: click NAME, drag NAME X Y, wait SECONDS, show";
        }
        Player.Frame();
        return output;
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
