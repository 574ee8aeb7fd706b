/*
 * Makes each level button load its record. The index is the button's sibling position plus 20 per
 * theme, so the sixth button of theme 1 selects record 25. It stores that index in IndexDate and
 * loads the scene named for the record's Type; an unknown Type loads nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    private void Awake()
    {
        transform.GetComponent<Button>().onClick.AddListener(() => { LevelBtClick(); });
    }
    public void LevelBtClick()
    {
        SoundManger.Instance.PlayBtClick();
        var index =  transform.GetSiblingIndex()+ 20 * GameManager.Indexnum;
        GameManager.IndexDate = index;
        Debug.Log(index);
        switch (GameManager.Instance.gameDates[index].Type)
        {
            case "2":
                SceneManager.LoadScene("Game2");
                break;
            case "4":
                SceneManager.LoadScene("Game4");
                break;
            case "6":
                SceneManager.LoadScene("Game_6");
                break;
            case "8":
                SceneManager.LoadScene("Game8");
                break;
            default:
                break;
        }
    }
}
