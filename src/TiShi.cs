/*
 * Hides its object two seconds after each enable, and instance points to the last one awakened.
 */
using System.Collections;
using UnityEngine;

public class TiShi : MonoBehaviour
{
    public static    TiShi instance;
    void Awake()
    {
        instance = this;
    }
   void OnEnable()
   {
       StartCoroutine(WaitSecond1());
   }

   IEnumerator WaitSecond1()
   {
       yield return new WaitForSeconds(2f);
       gameObject.SetActive(false);
   }
}
