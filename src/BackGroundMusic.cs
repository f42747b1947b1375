/*
 * Marks the music object and holds the AudioSource that plays it.
 */
using UnityEngine;

public class BackGroundMusic : MonoBehaviour
{
    public AudioSource _audioSource;
}
