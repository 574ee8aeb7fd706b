/*
 * Restacks the children vertically every frame, keeping each child's x and z.
 */
using UnityEngine;
public class SetPostion : MonoBehaviour
{
     float height =1.074f;
   
    void Update()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (i==0)
            {
                transform.GetChild(i).localPosition= new Vector3(transform.GetChild(i).localPosition.x, height, transform.GetChild(i).localPosition.z);
            }    
            else
            {
                // Child i sits at y = 1.074·(i+1) + 0.5·i, so child 2 is at 4.222. The first
                // branch gives child 0 the same 1.074 this formula would.
                transform.GetChild(i).localPosition= new Vector3(transform.GetChild(i).localPosition.x, height*(i+1), transform.GetChild(i).localPosition.z)+new Vector3(0,0.5f*i,0);
            }
        }
    }
}
