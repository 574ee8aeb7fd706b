/*
 * Forwards ad and privacy requests to a native Android class and receives the answers. Each
 * request calls that class's static SendEventToNative with an event name and a
 * "CallJavaManager,<method>" string, which names the method here that should get the reply. Banner
 * events answer to CallbackVideo2, rewarded video and interstitial to CallbackVideo, and privacy
 * to PrivacyCallBack. One instance survives scene loads through Instance, which Game8 and GuanYu
 * call. When agent is unset each request only logs, and a native call that throws is swallowed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CallJavaManager : MonoBehaviour
{
    public static bool IsFinsh;
    AndroidJavaClass agent;
    public static CallJavaManager Instance;
    /// <summary>
    /// Its active state decides in CallbackVideo2 whether a newly shown banner is closed again.
    /// </summary>
    public GameObject Guanyu;
    public GameObject Privacy;
    private void Awake()
    {
        agent = new AndroidJavaClass("com.privaza.babybalance.Event");//针对方法类封装

        // The first instance wins and is kept across scenes; any later copy, such as one in a
        // reloaded scene, destroys itself.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);//允许跨场景保存数据
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public void ShowBanner()
    {
        if (agent != null)
        {
            try
            {
                //反射
                agent.CallStatic<string>("SendEventToNative", "banner", "CallJavaManager,CallbackVideo2");
            }
            catch
            {

            }
        }
        else
        {
            Debug.Log("ShowBanner");
        }
    }
    public void CallbackVideo(string str)
    {
        Debug.Log("--CallbackVideo:" + str);
        // Interstitial results also arrive here, so a successful interstitial reveals the hint as
        // well.
        if (str.Equals("success")|| str.Equals("NoAds"))
        {
            // The hint goes to the loaded level, if any: an answer that arrives in another scene
            // does nothing.
            var game = FindObjectOfType<Game8>();
            if (game != null)
            {
                game.ShowMath();
            }
        }
    }
    public void CallbackVideo2(string str)
    {
        Debug.Log("--CallbackVideo:" + str);
        if (str.Equals("success"))
        {
            // A banner success that arrives after the Guanyu panel has closed is closed straight
            // away, so the banner stays up only while that panel is open.
            if (!Guanyu.activeSelf)
            {
                CloseBanner();
            }
        }
    }
    public void CloseBanner()
    {
        if (agent != null)
        {
            try
            {
                //反射
                agent.CallStatic<string>("SendEventToNative", "closeBanner", "CallJavaManager,CallbackVideo2");
            }
            catch
            {

            }
        }
        else
        {
            Debug.Log("closeBanner");
        }
    }
    public void InterStitial()
    {
        if (agent != null)
        {
            try
            {
                //反射
                agent.CallStatic<string>("SendEventToNative", "interstitial", "CallJavaManager,CallbackVideo");
            }
            catch
            {

            }
        }
        else
        {
            Debug.Log("interstitial插屏");
        }
    }
    public void ShowVideo()
    {
        if (agent != null)
        {
            try
            {
                //反射
                agent.CallStatic<string>("SendEventToNative", "rewardVideo", "CallJavaManager,CallbackVideo");
            }
            catch
            {

            }
        }
        else
        {
            Debug.Log("rewardVideo视频");
        }
    }
    public void ShowPrivacy()
    {
        if (agent != null)
        {
            try
            {
                //反射
                agent.CallStatic<string>("SendEventToNative", "ShowPrivacy", "CallJavaManager,PrivacyCallBack");
            }
            catch
            {

            }
        }
        else
        {
            Debug.Log("Privacy");
        }
    }
    public void PrivacyCallBack(string str)
    {
        if ("HidePrivacy".Equals(str))
        {
            Privacy.SetActive(false);
        }
    }
}
