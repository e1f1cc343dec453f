using UnityEngine;

/// <summary>
/// Keeps the object turned toward its target (the main camera for the hit planner) every frame;
/// with no target it stays as it is.
/// </summary>
public class LookAtTarget : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (target != null)
		{
			transform.LookAt(target);
		}
	}
}
