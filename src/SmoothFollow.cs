/*
 * Snaps this object onto the target's position every physics step, whenever a target is set.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	void FixedUpdate ()
	{
		if (target != null)
			transform.position = target.position;
	}
}
