/*
 * At Start, stores the scene's first MovementCtrl in a shared static field.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static MovementCtrl controller;

    void Start()
    {
        controller = FindObjectOfType<MovementCtrl>();
    }
}
