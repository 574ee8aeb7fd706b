/*
 * Drag-and-drop for a piece with six target slots, three on each side of Parent's x 0. Mouse down
 * and drag keep the sprite under the cursor and parented to Parent, and Update clears its local
 * rotation each frame. On release, a drop at y -2 or lower, or at exactly x 0, restores the
 * position saved in Awake. Otherwise bands at ±2.4 and ±5.4 choose a child of TransformsParPos and
 * a TransformsPos entry, so both need at least six elements.
 */
using UnityEngine;

public class Move6 : MoveParent
{
    private Vector3 oldPos;
    public   Transform Parent;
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
        // The main camera converts the cursor to world coordinates, and z -0.1 keeps the piece in
        // front. SetParent with one argument keeps the world position.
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
                // The left side uses bands at -2.4 and -5.4. A drop at x = -1 goes to child 2, x =
                // -4 to child 1, and x = -6 to child 0, each at the matching TransformsPos entry
                // raised 0.2.
                if (transform.localPosition.x>-2.4f)
                {
                    transform.SetParent(TransformsParPos.GetChild(2));
                    transform.localPosition = TransformsPos[2].localPosition + new Vector3(0, 0.2f, 0);
                }
                else
                {
                    if (transform.localPosition.x > -5.4f)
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
            else if (transform.localPosition.x ==0)
            {
                transform.SetParent(Parent);
                transform.localPosition = oldPos;
            }
            else
            {
                
                // The right side mirrors those bands in reverse child order. A drop at x = 1 goes
                // to child 5, x = 3 to child 4, and x = 6 to child 3, positioned from
                // TransformsPos[3], [4] and [5] respectively.
                if (transform.localPosition.x <2.4f)
                {
                    transform.SetParent(TransformsParPos.GetChild(5));
                    transform.localPosition = TransformsPos[3].localPosition + new Vector3(0, 0.2f, 0);
                    
                }
                else
                {
                    if (transform.localPosition.x < 5.4f)
                    {
                        transform.SetParent(TransformsParPos.GetChild(4));
                        transform.localPosition = TransformsPos[4].localPosition + new Vector3(0, 0.2f, 0);
                        
                    }
                    else
                    {
                        transform.SetParent(TransformsParPos.GetChild(3));
                        transform.localPosition = TransformsPos[5].localPosition + new Vector3(0, 0.2f, 0);
                    }
                } 
            }
        }
    }
   
}
