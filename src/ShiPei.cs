/*
 * Scales x and y once by the screen size over 1920×1080, giving 0.667 at 1280×720, and sets the z
 * scale to 1.
 */
using UnityEngine;
public class ShiPei : MonoBehaviour
{
  
    void Awake()
    {
        float wid1 = Screen.width / 1920f;
        float hei1 = Screen.height / 1080f;
        transform.localScale = new Vector3(transform.localScale.x * wid1, transform.localScale.y * hei1, 1);
    }
}
