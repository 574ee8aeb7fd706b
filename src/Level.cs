/*
 * Sets up the level page of the current theme. Awake shows Sprites5[Indexnum] as the title and
 * unlocks buttons from the PlayerPrefs count "Level"+theme, which defaults to 1. With a stored 3,
 * the first three buttons work and show their children, while the rest are disabled with their
 * children hidden. BtClick pages between the two halves of the buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    public Image Title;
    public Button Left;
    public Button Right;
    public Transform LevParent;
    private void Awake()
    {
        Title.sprite= GameManager.Instance.Sprites5[GameManager.Indexnum];
        // The stored value is a count, not an index: 1 unlocks only the first button.
        var index=PlayerPrefs.GetInt("Level" + GameManager.Indexnum, 1);
        for (int i = 0; i < LevParent.childCount; i++)
        {
            if (i<index)
            {
                LevParent.GetChild(i).GetComponent<Button>().interactable = true;
                for (int j = 0; j < LevParent.GetChild(i).childCount; j++)
                {
                    LevParent.GetChild(i).GetChild(j).gameObject.SetActive(true);
                }
            }
            else
            {
                LevParent.GetChild(i).GetComponent<Button>().interactable = false;
                for (int j = 0; j < LevParent.GetChild(i).childCount; j++)
                {
                    LevParent.GetChild(i).GetChild(j).gameObject.SetActive(false);
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void LoadSelectLevel()
    {
        SceneManager.LoadScene("SelectLevel");
    }
    /// <summary>
    /// num 0 shows the first half and any other value the second; with 20 buttons that is children
    /// 0-9 or 10-19, and with an odd count the middle button belongs to the second half.
    /// </summary>
    public void BtClick(int num)
    {
        if (num==0)
        {
            Left.interactable = false;
            Right.interactable = true;
            for (int i = 0; i < LevParent.childCount; i++)
            {
                if (i < LevParent.childCount/2)
                {
                    LevParent.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    LevParent.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            Left.interactable = true;
            Right.interactable = false;
            for (int i = 0; i < LevParent.childCount; i++)
            {
                if (i < LevParent.childCount / 2)
                {
                    LevParent.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                    LevParent.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
}
