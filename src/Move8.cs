/*
 * Drag-and-drop for a piece with eight target slots, four on each side of Parent's x 0, in bands
 * two units wide. Mouse down and drag move the sprite to the cursor at z -0.1 and parent it to
 * Parent, and Update clears its local rotation each frame. On release, the piece returns to the
 * position saved in Awake when it is at y -2 or lower, or at exactly x 0. Otherwise it is
 * reparented to one of TransformsParPos's eight children and set 0.2 above a TransformsPos entry,
 * so both must hold at least eight elements.
 */
using UnityEngine;

public class Move8 : MoveParent
{
    private Vector3 oldPos;
    public  Transform Parent;
    public Transform[] TransformsPos;
    public Transform TransformsParPos; 

    private float height;
    void Awake()
    {
        oldPos = transform.localPosition; 
        height =  transform.GetComponent<SpriteRenderer>().bounds.size.y - 0.4f;
    }
    private void OnMouseDown()
    {
        Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.localPosition = new Vector3(position.x,position.y,-0.1f);
        transform.SetParent(Parent);
    }
    private void OnMouseDrag()
    {
        Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.localPosition = new Vector3(position.x,position.y,-0.1f);
        transform.SetParent(Parent); 
    }

    void Update()
    {
        // Zeroing the local rotation makes the piece match its current parent's rotation, so it
        // also holds while the piece sits in a slot.
        transform.localEulerAngles = Vector3.zero;
    }

    void OnMouseUp()
    {
        // The x and y tested here are in the current parent's space, which is Parent after any
        // drag.
        if (transform.localPosition.y <= -2)
        {
            transform.SetParent(Parent);
            transform.localPosition = oldPos;
            Debug.Log("下");
        }
        else
        {
            Debug.Log("上");
            if (transform.localPosition.x < 0)
            {
                // On the left, a drop at x = -1 goes to child 3, -3 to child 2, -5 to child 1 and
                // -7 to child 0. A boundary value such as exactly -2 falls into the next band
                // outward.
                if (transform.localPosition.x>-2)
                {
                    transform.SetParent(TransformsParPos.GetChild(3));
                    transform.localPosition = TransformsPos[3].localPosition +new Vector3(0,0.2f,0);
                }
                else
                {
                    if (transform.localPosition.x > -4)
                    {
                        transform.SetParent(TransformsParPos.GetChild(2));
                        transform.localPosition = TransformsPos[2].localPosition+new Vector3(0,0.2f,0);
                    }
                    else
                    {
                        if (transform.localPosition.x >-6)
                        {
                            transform.SetParent(TransformsParPos.GetChild(1));
                            transform.localPosition = TransformsPos[1].localPosition + new Vector3(0, 0.2f, 0);
                        }
                        else
                        {
                            transform.SetParent(TransformsParPos.GetChild(0));
                            transform.localPosition = TransformsPos[0].localPosition + new Vector3(0, 0.2f, 0);
                        }
                        
                    }
                } 
            }
            else if (transform.localPosition.x == 0)
            {
                transform.SetParent(Parent);
                transform.localPosition = oldPos;
            }
            else
            {
                // On the right, a drop at x = 1 goes to child 7 with TransformsPos[4], 3 to child
                // 6 with [5], 5 to child 5 with [6], and 7 to child 4 with [7]. Exactly 2 counts
                // as the second band.
                if (transform.localPosition.x <2)
                {
                    transform.SetParent(TransformsParPos.GetChild(7));
                    transform.localPosition = TransformsPos[4].localPosition + new Vector3(0, 0.2f, 0);
                }
                else
                {
                    if (transform.localPosition.x < 4)
                    {
                        transform.SetParent(TransformsParPos.GetChild(6));
                        transform.localPosition = TransformsPos[5].localPosition + new Vector3(0, 0.2f, 0);
                    }
                    else
                    {
                        if (transform.localPosition.x<6)
                        {
                            transform.SetParent(TransformsParPos.GetChild(5));
                            transform.localPosition = TransformsPos[6].localPosition + new Vector3(0, 0.2f, 0);
                        }
                        else
                        {
                            transform.SetParent(TransformsParPos.GetChild(4));
                            transform.localPosition = TransformsPos[7].localPosition + new Vector3(0, 0.2f, 0);
                        }   
                    }
                } 
            }
        }
    }
}
