/*
 * Base for the Move drag components; it adds only the public mathnum field.
 */
using UnityEngine;
public class MoveParent : MonoBehaviour
{
    public float mathnum;

}
