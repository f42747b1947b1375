/*
 * Turns a transform to face y 0 for direction 1, else 180.
 */
using UnityEngine;

public class MovementCtrl : MonoBehaviour
{
    public static void RotateObj(Transform obj, int direction)
    {
        obj.rotation = Quaternion.Euler(0, direction == 1 ? 0 : 180, 0);
    }
}
