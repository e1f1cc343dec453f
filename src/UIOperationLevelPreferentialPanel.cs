/*
 * Lists the level offers for levels 1 through preferentialLv, with the player's points balance and
 * the offer countdown. Item clicks reach OnExchangeBtn through the grid's callback. If the balance
 * covers the offer's value, a claim request is sent, and otherwise the recharge panel opens.
 * Player info updates refresh the balance until the panel closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOperationLevelPreferentialPanel : UIPanelCtrlBase
{
	// 积分
	public UILabel labelJiFen;
	public UICountDownTimer uiCountDownTimer;

	public UISuperGrid uiItemList;
	public GameObject itemPrefab;

	/// <summary>
	/// Set on open and cleared on close, so it is null whenever the panel is closed.
	/// </summary>
	public static UIOperationLevelPreferentialPanel instance;

	private List<LevelRecommendTemplateVO> levelRecTempList = new List<LevelRecommendTemplateVO>();

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
		instance = this;
		Init();
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, RefreshJiFen, true);
	}

	protected override void _OnClose ()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, RefreshJiFen);
		instance = null;
		base._OnClose ();
	}

	protected override void _OnPause ()
	{
		base._OnPause ();
	}

	protected override void _OnResume ()
	{
		base._OnResume ();
	}

	public void Init () {
		if (uiCountDownTimer != null) {
			uiCountDownTimer.StartCountDown(OperationActivityDataCenter.GetLevelPreferentialRemainTime());
		}
		// The parameters are not read, so null is fine here.
		RefreshJiFen(null);
		levelRecTempList.Clear();
		// Levels with no template are skipped, so the list can be shorter than preferentialLv.
		for (int i = 1; i <= OperationActivityDataCenter.preferentialLv; i++) {
			LevelRecommendTemplateVO temp = LevelRecommendTemplateVODataCenter.GetTemplateVO(i, false);
			if (temp != null) {
				levelRecTempList.Add(temp);
			}
        }
		uiItemList.SetInfoList(levelRecTempList, itemPrefab);
		// The name must match OnExchangeBtn, which receives the clicked item's template.
		uiItemList.SetCallBackFunction(gameObject, "OnExchangeBtn", true);
    }

	public void RefreshJiFen(params object[] paras) {
		if (labelJiFen != null) {
			labelJiFen.text = RoleDataCenter.roleInfoData.roleResBean.lvPreferential.ToString();
		}
	}

	public void OnExchangeBtn(LevelRecommendTemplateVO levelRecTemp) {
		Debug.Log("OnExchangeBtn " + levelRecTemp.level);
		// A balance equal to the value is enough to claim.
		if (RoleDataCenter.roleInfoData.roleResBean.lvPreferential >= levelRecTemp.value) {
			RoleCGMessage.CG_Reward_Level_Preferential(levelRecTemp.level, true);
		}
		else {
			OnRechargeBtn();
		}
	}

	public void OnRechargeBtn () 
	{
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips((byte)EmFunctionID.Recharge, false))
		{
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel ("City/RechargePanel");
	}
}
