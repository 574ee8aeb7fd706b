/*
 * Title menu handlers: LoadScene opens SelectLevel, each Show/Hide pair plays the click sound and
 * toggles the settings, exit or GuanYuObject panel, and YesExitGame quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour
{
    public GameObject SetObject;
    public GameObject ExitObject;
    public GameObject GuanYuObject;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void LoadScene()
    {
        SceneManager.LoadScene("SelectLevel");
    }
    public void ShowSetObject()
    {
        SoundManger.Instance.PlayBtClick();
        SetObject.SetActive(true);
    }
    public void HideSetObject()
    {
        SoundManger.Instance.PlayBtClick();
        SetObject.SetActive(false);
    }
    public void ShowExitObject()
    {
        SoundManger.Instance.PlayBtClick();
        ExitObject.SetActive(true);
    }
    public void HideExitObject()
    {
        SoundManger.Instance.PlayBtClick();
        ExitObject.SetActive(false);
    }
    public void ShowGuanYuObject()
    {
        SoundManger.Instance.PlayBtClick();
        // If this panel carries GuanYu, showing it shows the native banner and hiding it closes
        // the banner.
        GuanYuObject.SetActive(true);
    }
    public void HideGuanYuObject()
    {
        SoundManger.Instance.PlayBtClick();
        GuanYuObject.SetActive(false);
    }
    /// <summary>
    /// Application.Quit has no effect in the Editor; it only ends a built player.
    /// </summary>
    public void YesExitGame()
    {
        Application.Quit();
    }
}
