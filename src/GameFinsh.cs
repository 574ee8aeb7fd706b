using UnityEngine;

public class GameFinsh : MonoBehaviour
{
    /// <summary>
    /// Unlocks the level after the finished one in the current theme. Replaying an earlier level
    /// leaves the unlocked count as it is.
    /// </summary>
    private void OnEnable()
    {
        var index= PlayerPrefs.GetInt("Level" + GameManager.Indexnum, 1);
        PlayerPrefs.SetInt("Level" + GameManager.Indexnum,Mathf.Max(index, GameManager.IndexDate - 20 * GameManager.Indexnum + 2));
    }
}
