/*
 * Runs a level-select row in which the button at sibling index 0 is the front one. Clicking the
 * front button loads the Level scene after half a second. Clicking any other button animates it to
 * the front button's place and size, swaps the two, and then loads Level. Both paths store the
 * clicked sibling index in GameManager.Indexnum.
 */
using System.Collections;
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
    public Transform BtParent;
    private bool isMove = false;
    private Transform _moving;
    private int _index; 
    private Vector3 startPos;
    private Vector3 startScale; 
    
    void Update()
    {
        // Shows each button's first child except on the front button, checked every frame so the
        // result follows any reordering.
        for (int i = 0; i < BtParent.childCount; i++)
        {
            Transform childtran = BtParent.GetChild(i);
            if (i==0)
            {
                childtran.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                childtran.GetChild(0).gameObject.SetActive(true);
            }
        }
        if (isMove)
        {
            Transform front = BtParent.GetChild(0);
            // Each frame the button moves at most 10 units toward the front button and changes
            // scale by at most 0.05.
            _moving.localPosition = Vector3.MoveTowards(_moving.localPosition, front.localPosition, 10);
            _moving.localScale = Vector3.MoveTowards(_moving.localScale, front.localScale, 0.05f);
            // MoveTowards lands exactly on its target, so the move ends only once the front button
            // sits at local x 0 with x scale 1. The former front button then takes the clicked
            // button's start position and scale.
            if (_moving.localPosition.x == 0 && _moving.localScale.x == 1)
            {
                isMove = false;
                _moving.SetSiblingIndex(0);
                front.localPosition = startPos;
                front.localScale = startScale; 
                StartCoroutine(WaitSeconds());
            }
        }
    }

    public void BtClick(Transform selfbt)
    {
        SoundManger.Instance.PlayBtClick();
        int index = selfbt.GetSiblingIndex();
        if (index == 0)
        {
            StartCoroutine(WaitSeconds()); 
        }
        else
        {
            _moving = selfbt;
            isMove = true;
            _index = index;
            startPos = selfbt.localPosition;
            startScale = selfbt.localScale; 
        }

        // Clicking the third button stores 2, and the front button stores 0.
        GameManager.Indexnum = index; 
        Debug.Log("Indexnum......" + index);
    }
    
    public void LoadLogoScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Logo");
    }

    IEnumerator WaitSeconds()
    {
        yield return new WaitForSeconds(0.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level"); 
    }
}
