using System.Collections;
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
    public Transform BtParent;
    private bool isMove = false;
    private Transform _child;
    private int _index; 
    private Vector3 pos1;
    private Vector3 scale1; 
    
    /// <summary>
    /// Level menu: child 0 is the selected button; a clicked button animates into its place.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < BtParent.childCount; i++)
        {
            Transform childtran = BtParent.GetChild(i);
            // Only the front button hides its child 0 overlay; this runs every frame, so any
            // reorder is reflected at once.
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
            Transform child = BtParent.GetChild(0);
            Vector3 pos = child.localPosition ;
            Vector3 scale = child.localScale;
            // Moves up to 10 units and 0.05 scale per frame, so the animation speed depends on
            // frame rate.
            Vector3 pos2 = Vector3.MoveTowards(_child.localPosition, pos, 10);
            Vector3 scale2 = Vector3.MoveTowards(_child.localScale, scale, 0.05f);
            _child.localPosition = pos2;
            _child.localScale = scale2;
            // Ends on exact equality, so child 0 must sit at local x 0 with scale 1 or isMove
            // never clears.
            if (_child.localPosition.x == 0 && _child.localScale.x == 1)
            {
                isMove = false;
                // Swap order: the clicked button becomes index 0, then the old front button takes
                // its saved position and scale.
                _child.SetSiblingIndex(0);
                child.localPosition = pos1;
                child.localScale = scale1; 
                StartCoroutine(WaitSeconds());
            }
        }
    }

    public void BtClick(Transform selfbt)
    {
        SoundManger.Instance.PlayBtClick();
        // Sibling index is read before any reorder, so Indexnum is the clicked slot's position at
        // click time.
        int index = selfbt.GetSiblingIndex();
        if (index == 0)
        {
            StartCoroutine(WaitSeconds()); 
        }
        else
        {
            _child = selfbt;
            isMove = true;
            _index = index;
            pos1 = selfbt.localPosition;
            scale1 = selfbt.localScale; 
        }

        GameManager.Indexnum = index; 
        Debug.Log("Indexnum......" + index);
    }
    
    public void LoadLogoScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Logo");
    }

    /// <summary>
    /// A 0.5 s pause before loading the Level scene lets the click sound and animation play.
    /// </summary>
    IEnumerator WaitSeconds()
    {
        yield return new WaitForSeconds(0.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level"); 
    }
}
