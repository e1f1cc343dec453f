/*
 * Shows a boss's fight state as a blinking can-fight marker, a level requirement tip, or neither;
 * CallInvoke stops the blinking.
 */
using UnityEngine;

public class ClubBossStateUI : MonoBehaviour
{
	public UILabel lblNotFightTip;
	public TweenScale handTween;
	public GameObject goCanFight,goNotFight;

	int index = 0;

	public enum BossState
	{
		EState_CanFight,				//可打
		EState_HadFight,				//已经打过
		EState_LowLevel,				//等级未达到
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CallInvoke()
	{
		CancelInvoke("ShowCanFight");
	}

	public void SetState(BossState state,int lv)
	{
		switch(state)
		{

		case BossState.EState_CanFight:
			goNotFight.SetActive(false);
			index =0;
			// ShowCanFight runs at once and then every 3 seconds; with index reset to 0, the
			// marker and hand tween are on at 0 s, off at 3 s, on at 6 s, and so on.
			InvokeRepeating("ShowCanFight",0,3);
			break;
		case BossState.EState_LowLevel:
			goCanFight.SetActive(false);
			goNotFight.SetActive(true);
			lblNotFightTip.text=string.Format(StormLocalization.Get("Club_BossKillLevel"),lv);
			CancelInvoke("ShowCanFight");
			break;
		case BossState.EState_HadFight:
			goCanFight.SetActive(false);
			goNotFight.SetActive(false);
			CancelInvoke("ShowCanFight");
			break;
		}
	}

	void ShowCanFight()
	{
		if(index%2 ==0 )
		{
			goCanFight.SetActive(true);
			handTween.enabled = true;
		}else{
			goCanFight.SetActive(false);
			handTween.enabled = false;
		}

		index++;
	}
}
