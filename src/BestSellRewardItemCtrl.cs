/*
 * Moves a particle effect onto an animation's moving object and plays both together, so the effect
 * travels with it.
 */
using UnityEngine;

public class BestSellRewardItemCtrl : MonoBehaviour {
	public AwardCtrl awardCtrl;
	public UIParticleEffect itemEffect;
	public MoveToTargetAnimation anima;

	void UseItem(){
		anima.Play();
		itemEffect.transform.parent=anima.moveObject;
		itemEffect.transform.localPosition=Vector3.zero;
		itemEffect.gameObject.SetActive(true);
		itemEffect.Play();
	}
}
