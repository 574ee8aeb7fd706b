// Stand-in for the game's Android side, reached through AndroidJavaClass: there is no ad network and no privacy page
// here. A rewarded video is answered "NoAds" and the privacy page "HidePrivacy", by calling the named method on the
// named object; banner, closeBanner and interstitial show nothing and send no answer.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        // The events sent to the Android side, in order.
        public static readonly List<string> Sent = new List<string>();

        public AndroidJavaClass(string className)
        {
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            var eventName = (string)args[0];
            var callback = ((string)args[1]).Split(',');
            Sent.Add(eventName);
            Debug.Log("Android side: " + eventName);
            var answer = eventName == "rewardVideo" ? "NoAds" : eventName == "ShowPrivacy" ? "HidePrivacy" : null;
            if (answer != null)
            {
                GameObject.Find(callback[0]).SendMessage(callback[1], answer);
            }
            return default;
        }
    }
}
