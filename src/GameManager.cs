/*
 * Keeps one instance across scenes holding the theme sprites and the level records read from the
 * "date" text resource, which must exist under Resources with a GamesData array. The static
 * Indexnum (theme) and IndexDate (record) carry the player's choice from scene to scene.
 */
using System.Collections.Generic;
using UnityEngine;
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public List<GameDate> gameDates = new List<GameDate>();
    public static int Indexnum;
    public static int IndexDate;
    public Sprite[] Sprites1;
    public Sprite[] Sprites2;
    public Sprite[] Sprites3;
    public Sprite[] Sprites4;
    public Sprite[] Sprites5;
    public Sprite[] Sprites6;
    public Sprite[] Sprites7;
    private void Awake()
    {
        if (Instance==null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        var json= Resources.Load<TextAsset>("date");
        gameDates=JsonUtility.FromJson<GameDateList>(json.text).GamesData;
        Debug.Log(gameDates.Count);
    }
}
