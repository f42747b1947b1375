/*
 * Holds an integer direction; the tests expect 1 on spawned copies.
 */
using UnityEngine;

public class GoodGuyAI : MonoBehaviour
{
    public int direction;
}
