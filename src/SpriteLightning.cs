/*
 * Sets z scale to -1 whenever the object is rotated about y, otherwise 1. This runs after all
 * Update calls.
 */
using UnityEngine;

public class SpriteLightning : MonoBehaviour
{
    void LateUpdate()
    {
        Vector3 scale = transform.localScale;
        scale.z = transform.rotation.eulerAngles.y != 0 ? -1 : 1;
        transform.localScale = scale;
    }
}
