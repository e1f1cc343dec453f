/*
 * Shows a power change. Play picks the add label for positive values and the reduce label
 * otherwise, waits for the number effect, then for the move animation, and then hides itself. Stop
 * hides the object and ends the sequence early.
 */
using UnityEngine;
using System.Collections;

public class FightPowerChangeAnimation : MonoBehaviour
{
	public NumberEffect numberAddLabel;
	public NumberEffect numberReduceLabel;
	public MoveToTargetAnimation moveToTarget;

	private NumberEffect curNumberLabel;

	void Start()
	{

	}

	void OnDestroy()
	{
		StopAllCoroutines();
	}

	public void Play(long num)
	{
		gameObject.SetActive(true);

		numberAddLabel.gameObject.SetActive(num > 0);
		numberReduceLabel.gameObject.SetActive(num < 0);

		// Zero shows neither label but still drives the sequence with the reduce label.
		curNumberLabel = num > 0 ? numberAddLabel : numberReduceLabel;
		curNumberLabel.numValue = 0;
		curNumberLabel.numValue = num;
		moveToTarget.moveObject.localPosition = Vector3.zero;
		StartCoroutine(PlayAnimation());
	}

	// 战力改变动画, 可能有直接关闭的情况.
	public void Stop()
	{
		gameObject.SetActive(false);
		StopAllCoroutines();
	}

	private IEnumerator PlayAnimation()
	{
		// Waits frame by frame for the number effect to finish before starting the move.
		while (curNumberLabel.isPlaying)
		{
			yield return null;
		}

		moveToTarget.Play(null);

		while (moveToTarget.IsPlaying)
		{
			yield return null;
		}

		this.gameObject.SetActive(false);
	}
}
