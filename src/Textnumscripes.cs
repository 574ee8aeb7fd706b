/*
 * Each frame, fits the background Image on child 0 to the length of this Text. It is hidden at two
 * characters or fewer. Otherwise it uses Sprites1[0], switching to [1] above 8 characters and to
 * [2] above 14, so 10 characters give [1]. It is then resized to the sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;
public class Textnumscripes : MonoBehaviour
{

    private Transform child;
    private Text selfText;
    public Sprite[] Sprites1;
    void Start()
    {
        child = transform.GetChild(0);
        selfText = GetComponent<Text>();
    }

    void Update()
    {
        if (selfText.text.Length > 2)
        {
            child.gameObject.SetActive(true);
            child.GetComponent<Image>().sprite = Sprites1[0];
            if (selfText.text.Length > 8)
            {
                child.GetComponent<Image>().sprite = Sprites1[1];
            }
            if (selfText.text.Length > 14)
            {
                child.GetComponent<Image>().sprite = Sprites1[2];
            }
            child.GetComponent<Image>().SetNativeSize();
        }
        else
        {
            child.gameObject.SetActive(false);
        }
    }
}
