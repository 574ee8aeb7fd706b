/*
 * Drag-and-drop for a piece with four target slots, two on each side of Parent's x 0. On mouse
 * down and drag, the sprite stays under the cursor at z -0.1 and is parented to Parent. On
 * release, a drop at y -2 or lower, or at exactly x 0, returns it to the position saved in Awake.
 * Otherwise ±5.3 splits each side into an inner slot and an outer slot.
 */
using UnityEngine;
public class Move4 : MoveParent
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
        // Zeroing the local rotation every frame keeps the piece's rotation equal to that of
        // whichever parent it currently has.
        transform.localEulerAngles = Vector3.zero;
    }

    void OnMouseUp()
    {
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
                // A drop at x = -3 lands in the inner left slot (child 1), and one at x = -6 lands
                // in the outer slot (child 0).
                if (transform.localPosition.x>-5.3f)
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
            else if (transform.localPosition.x == 0)
            {
                transform.SetParent(Parent);
                transform.localPosition = oldPos;
            }
            else
            {
                if (transform.localPosition.x <5.3f)
                {
                    // The right side parents to children 3 and 2 but takes its positions from
                    // TransformsPos[2] and [3]. For example, x = 6 goes to child 2 at
                    // TransformsPos[3] plus 0.2 up.
                    transform.SetParent(TransformsParPos.GetChild(3));
                    transform.localPosition = TransformsPos[2].localPosition + new Vector3(0, 0.2f, 0);
                }
                else
                {
                    transform.SetParent(TransformsParPos.GetChild(2));
                    transform.localPosition = TransformsPos[3].localPosition + new Vector3(0, 0.2f, 0);
                }
            }
        }
    }
}
