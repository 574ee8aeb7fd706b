/*
 * Handles the music and sound toggles on the settings panel, each shown as a pair of objects with
 * one active at a time. The toggle methods play the click, flip the pair and write SoundManger's
 * static flags; the music toggles also play or pause music at once. OnEnable redraws both pairs
 * from those flags, so the panel matches earlier choices.
 */
using UnityEngine;
public class SetManger : MonoBehaviour
{
    public   GameObject Music1, Music2;
    public  GameObject Sound1, Sound2;

    public void MusicChange1()
    {
        SoundManger.Instance.PlayBtClick();
        Music1.SetActive(true);
        Music2.SetActive(false);
        SoundManger.IsMusic = true;
        SoundManger.Instance.PlayMusic();

    }

    public void MusicChange2()
    {
        SoundManger.Instance.PlayBtClick();
        Music1.SetActive(false);
        Music2.SetActive(true);
        SoundManger.IsMusic = false;
        SoundManger.Instance.PauseMusic();
    }

    public void SoundChange1()
    {
        SoundManger.Instance.PlayBtClick();
        Sound1.SetActive(true);
        Sound2.SetActive(false);
        SoundManger.IsClip = true;
    }

    public void SoundChange2()
    {
        SoundManger.Instance.PlayBtClick();
        Sound1.SetActive(false);
        Sound2.SetActive(true); 
        SoundManger.IsClip = false;
    }

    void OnEnable()
    {
        // This runs each time the panel opens, before the toggles are redrawn.
        CallJavaManager.Instance.InterStitial();
        if (SoundManger.IsClip)
        {
            Sound1.SetActive(true);
            Sound2.SetActive(false); 
        }
        else
        {
            Sound1.SetActive(false);
            Sound2.SetActive(true);
        }

        if (SoundManger.IsMusic)
        {
            Music1.SetActive(true);
            Music2.SetActive(false); 
        }
        else
        {
            Music1.SetActive(false);
            Music2.SetActive(true); 
        }
    }
}
