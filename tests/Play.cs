using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh as the program does (example/'s scenes, Logo loaded) and runs its typed commands.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        SoundManger.IsMusic = true;
        SoundManger.IsClip = true;
        SoundManger.Isstar = false;
        GameManager.Indexnum = 0;
        AndroidJavaClass.Sent.Clear();
        Program.Start();
    }

    protected static string Do(params string[] commands)
    {
        return string.Join("\n", commands.Select(Program.Run).Where(output => output != null));
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static string SpriteOf(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

    protected static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;

    // Opens the game scene of the level at index, with the level's data replaced where num is given.
    protected static void Open(int index, string type = null, string num = null, string ischu = "0")
    {
        if (num != null)
        {
            GameManager.Instance.gameDates[index] = new GameDate { Id = "", Type = type, num = num, ischu = ischu, math = "" };
        }
        GameManager.Indexnum = index / 20;
        GameManager.IndexDate = index;
        type = GameManager.Instance.gameDates[index].Type;
        SceneManager.LoadScene(type == "6" ? "Game_6" : "Game" + type);
        Player.Frame();
    }
}
