/*
 * Fakes a card flip. firstGo is squashed to zero width over PerTime seconds, then swapped for
 * secondGo, which is stretched back to full width over afterTime seconds.
 */
using UnityEngine;

public class UIRecruitFlipAnimation : MonoBehaviour
{
	private GameObject firstGo;
	private GameObject secondGo;
    public const float PerTime = 0.15f;
    public const float afterTime = 0.4f;

	public void StartAnimation(GameObject firstGo,GameObject secondGo)
	{
		this.firstGo = firstGo;
		this.secondGo = secondGo;

		firstGo.SetActive(true);
		secondGo.SetActive(false);

		// secondGo starts at zero width so that its later tween grows it from nothing.
		secondGo.transform.localScale = new Vector3(0,1,1);
		firstGo.transform.localScale = new Vector3(1,1,1);

        TweenScale.Begin(firstGo, PerTime, new Vector3(0, 1, 1));
        Invoke("OnFlip", PerTime);
	}

	 void OnFlip()
	{
		firstGo.SetActive(false);
		secondGo.SetActive(true);

		// firstGo gets its full scale back, ready for the next animation.
		firstGo.transform.localScale = new Vector3(1,1,1);

        TweenScale.Begin(secondGo, afterTime, new Vector3(1, 1, 1));
	}

}
