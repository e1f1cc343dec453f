/*
 * Floats a score label from its spawn point toward a target point. Values of zero or above show as
 * a green "+n", and negative values show as red. The label goes back to the panel's pool when
 * OnAnimationEnd is called.
 */
using UnityEngine;

public class UIHaremGameTouchScore : MonoBehaviour
{
	public UIHaremGameTouchPanel controlPanel;

	public UILabel redLabel;

	public UILabel greenLabel;

	public MoveToTargetAnimation redLabelAnima;

	public MoveToTargetAnimation greenLabelAnima;

	private void Start()
	{
	}

	public void Play(int num, Vector3 moveTargetPos)
	{
		if (num >= 0)
		{
			greenLabel.text = "+" + num;
			redLabel.text = string.Empty;
			greenLabelAnima.Play(base.transform.position, moveTargetPos, null);
		}
		else
		{
			greenLabel.text = string.Empty;
			redLabel.text = num.ToString();
			redLabelAnima.Play(base.transform.position, moveTargetPos, null);
		}
	}

	public void OnAnimationEnd()
	{
		controlPanel.HideScore(this);
	}
}
