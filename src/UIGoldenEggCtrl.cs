/*
 * Drives one egg in the smash-egg draw. SetData applies the state sent by the server: state 1
 * shows the whole egg, and any other state shows the broken egg with its reward. Clicking a whole
 * egg starts the Hit coroutine if GoldenDataCenter allows a hit. Hit plays the hammer animation,
 * waits 0.6 s, then sends CG_Egg_Frenzy with this egg's index; the hitting flag blocks further
 * clicks during the wait. ExecuteInEditMode together with testHit lets the inspector find missing
 * children by name and hide the hammer, the broken egg, the effect and the reward.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 产生随机奖励的抽奖砸蛋
/// </summary>
[ExecuteInEditMode]
public class UIGoldenEggCtrl : MonoBehaviour {
	public GameObject fullEggObj;
	public GameObject brokenEggObj;
	public GameObject hammerObj;
	public Animation myAnimation;
	public ParticleSystem brokenEffect;
	public AwardCtrl awardCtrl;
	private const int State_FULL = 1;
	private const int State_Broken = 2;
	private const int State_Hit = 3;
	public bool testHit = false;
	private GoldenInfo goldenInfo;

	private bool hitting = false;
	void Update()
	{
		// testHit resets itself, so each toggle in the inspector runs the setup once.
		if (testHit)
		{
			testHit = false;
			if(fullEggObj == null)
				fullEggObj = transform.Find("egg").gameObject;

			if(brokenEggObj == null)
				brokenEggObj = transform.Find("eggpiece").gameObject;
			
			if(hammerObj == null)
				hammerObj = transform.Find("chuizi").gameObject;

			if(myAnimation == null)
				myAnimation = transform.GetComponent<Animation>();

			if(brokenEffect == null)
				brokenEffect = transform.Find("T3_UI_zajindan").gameObject.GetComponent<ParticleSystem>();
			if(awardCtrl == null)
				awardCtrl = transform.Find("AwardCtrl").gameObject.GetComponent<AwardCtrl>();
			awardCtrl.gameObject.SetActive(false);
			hammerObj.gameObject.SetActive(false);
			brokenEggObj.gameObject.SetActive(false);
			brokenEffect.gameObject.SetActive(false);
		}
	}
	public void SetData(GoldenInfo data)
	{
		goldenInfo = data;
		hammerObj.SetActive(false);
		hitting = false;

		// Any state other than 1 is treated as broken.
		if(data.state == State_FULL)
		{
			awardCtrl.gameObject.SetActive(false);
			FullState();
		}
		else
		{
			BrokenState();
			awardCtrl.gameObject.SetActive(true);
			if(goldenInfo != null &&goldenInfo.alreadyGet != null)
			{
				awardCtrl.SetRewardData(goldenInfo.alreadyGet, false, false, 0f);
			}

		}
	}

	private void FullState()
	{
		fullEggObj.gameObject.SetActive(true);
		brokenEggObj.gameObject.SetActive(false);
		hammerObj.gameObject.SetActive(false);
	}

	private void BrokenState()
	{
		fullEggObj.gameObject.SetActive(false);
		brokenEggObj.gameObject.SetActive(true);
		hammerObj.gameObject.SetActive(false);
	}

	private IEnumerator Hit()
	{
		FullState();
		hammerObj.gameObject.SetActive(true);
		myAnimation.Play("zajindan_za");
		yield return new WaitForSeconds(0.6f);
		// The flag is cleared after the wait and before the hit request is sent.
		hitting = false;	
		//向后端发送砸金蛋协议
		ActivityCGMessage.CG_Egg_Frenzy(goldenInfo.index, true);
	}

	private void Broken()
	{
		BrokenState();
		brokenEffect.Play (true);
		awardCtrl.gameObject.SetActive(true);
		if(goldenInfo != null &&goldenInfo.alreadyGet != null)
		{
			awardCtrl.SetRewardData(goldenInfo.alreadyGet, false, false, 0f);
		}
	}

	private void OnClick()
	{
		if(hitting)
			return ;

		// Clicks on a broken egg do nothing.
		if(goldenInfo.state == State_FULL)
		{
			// When no hit is allowed, MaterialOriginPanel opens for the item id in
			// goldenEggItemId, read from constant template 1.
			if(GoldenDataCenter.CheckCanHitEgg(false))
			{
				hitting = true;
				StartCoroutine(Hit());
			}
			else
			{
				//没有砸金蛋的次数
				UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel",constantTemplateVODataCenter.GetTemplateVO(1, true).goldenEggItemId, EItemType.NormalItem);
			}
		}
	}
}
