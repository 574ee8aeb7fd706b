using UnityEngine;
/// <summary>
/// Keeps the background music and the button click across scenes, and counts down the hint video's
/// cooldown once a second while Isstar is set.
/// </summary>
public class SoundManger : MonoBehaviour
{
    public static SoundManger Instance;
    public static bool IsMusic = true;
    public static bool IsClip = true;
    public static bool Isstar;
    public static int lengquenum;
    public AudioSource MusicSource;
    public AudioSource ClickSource;
    private float time;
    private void Awake()
    {
        if (Instance==null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            PlayMusic();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        if (!Isstar)
        {
            time = 0;
            return;
        }
        time += Time.deltaTime;
        if (time >= 1)
        {
            time -= 1;
            lengquenum--;
            if (lengquenum <= 0)
            {
                Isstar = false;
            }
        }
    }
    public void PlayMusic()
    {
        if (IsMusic)
        {
            MusicSource.Play();
        }
    }
    public void PauseMusic()
    {
        MusicSource.Pause();
    }
    public void PlayBtClick()
    {
        if (IsClip)
        {
            ClickSource.Play();
        }
    }
}
