/*
 * Moves effectTrans along the chain of waypoints in movePointArray at moveSpeed units per second,
 * and loops forever. Start puts it on point 0 and aims it at point 1. Each Update steps it toward
 * point curPoint+1 and snaps onto that point when the step would overshoot. After the last point
 * it jumps back to point 0. The array needs at least two entries.
 */
using UnityEngine;

public class GodBeastLineEffect :MonoBehaviour 
{
	public Transform[] movePointArray;
	public float moveSpeed;
	public Transform effectTrans;

	private int curPoint = 0;
	private Vector3 direction;

	// Use this for initialization
	void Start () 
	{
		effectTrans.localPosition = movePointArray[0].localPosition;
		direction = movePointArray[1].localPosition - effectTrans.localPosition;
		direction.Normalize();
	}

	// Update is called once per frame
	void Update () 
	{
		// The step time is capped at 1/25 s (0.04), so a long frame cannot throw the effect far
		// along the path.
		float dt = 1f/25;
		if(Time.deltaTime < 1f/25)
			dt = Time.deltaTime;
		Vector3 nextPoint = movePointArray[curPoint+1].localPosition;
		Vector3 pathDir = nextPoint - effectTrans.localPosition;
		Vector3 offset = direction * dt * moveSpeed;

		// Squared lengths are compared to skip a square root. If the step is shorter than the
		// distance left, it moves on; otherwise it lands exactly on the waypoint.
		if(offset.sqrMagnitude < pathDir.sqrMagnitude)
		{
			effectTrans.localPosition += offset;
		}
		else
		{
			effectTrans.localPosition = nextPoint;

			curPoint++;
			// Reaching index Length-1 teleports back to point 0 rather than travelling the return
			// leg.
			if(curPoint >= movePointArray.Length - 1)
			{
				effectTrans.localPosition = movePointArray[0].localPosition;
				curPoint = 0;
			}

			direction = movePointArray[curPoint+1].localPosition - effectTrans.localPosition;
			direction.Normalize();
		}
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		for(int i=0;i<movePointArray.Length-1;i++)
		{
			Gizmos.DrawLine(movePointArray[i].position,movePointArray[i+1].position);
		}
	}

}
