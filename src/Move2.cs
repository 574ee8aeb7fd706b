/*
 * Lets the player drag this sprite with the mouse and, on release, either snaps it into one of two
 * slots or sends it home. While it is held, it follows the cursor under Parent. On release, the
 * sign of the local x picks the slot: negative goes to child 0 of TransformsParPos and positive to
 * child 1. A drop at y -2 or lower, or at exactly x 0, restores the spot saved in Awake.
 */
using UnityEngine;
public class Move2 : MoveParent
{

    private Vector3 oldPos;
    public  Transform Parent;
    public Transform[] TransformsPos;
    public Transform TransformsParPos; 

    private float height;
    void Awake()
    {
        // This is saved before any drag, so every drop that is not accepted can return the piece
        // here.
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
                transform.SetParent(TransformsParPos.GetChild(0));
                // The piece is placed 0.2 units above the slot marker's local position.
                transform.localPosition = TransformsPos[0].localPosition + new Vector3(0, 0.2f, 0);
            }
            else if (transform.localPosition.x == 0)
            {
                transform.SetParent(Parent);
                transform.localPosition = oldPos;
            }
            else
            {
                transform.SetParent(TransformsParPos.GetChild(1));
                transform.localPosition = TransformsPos[1].localPosition + new Vector3(0, 0.2f, 0);
            }
        }
    }
}
