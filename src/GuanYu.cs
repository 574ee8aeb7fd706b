/*
 * Enabling this panel shows the native banner, disabling it closes the banner, and its button
 * requests the privacy page.
 */
using UnityEngine;

public class GuanYu : MonoBehaviour
{
    private void OnDisable()
    {
        CallJavaManager.Instance.CloseBanner();
    }

    private void OnEnable()
    {
        CallJavaManager.Instance.ShowBanner();
    }
    public void ShowPrivacy()
    {
        CallJavaManager.Instance.ShowPrivacy();
    }

}
