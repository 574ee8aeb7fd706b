using UnityEngine;

public class GameFinsh : MonoBehaviour
{
    /// <summary>
    /// Raises the unlocked count for the current theme each time this object is enabled. Replaying
    /// an old level still unlocks one more.
    /// </summary>
    private void OnEnable()
    {
        var index= PlayerPrefs.GetInt("Level" + GameManager.Indexnum, 1);
        PlayerPrefs.SetInt("Level" + GameManager.Indexnum,index+1);
    }
}
