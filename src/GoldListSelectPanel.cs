/*
 * Entry window for the gold ranking. On open it sends the open-data request and subscribes
 * OnUpdateActivity; on close it unsubscribes. The two buttons open GoldListRankingPanel with
 * argument 1 for charge or 2 for consume, and that panel reads the argument as GoldRankingType.
 */
using UnityEngine;
/// <summary>
/// 活动金将榜总界面
/// </summary>

public class GoldListSelectPanel : UIPanelCtrlBase 
{
	public UIButton3 chargeBtn;
	public UIButton3 consumeBtn;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);    
		ChargeCGMessage.CG_Show_Caton_Open_Data(true);
		DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Open_Data,OnUpdateActivity,true);

		
	}	
	
	protected override	void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Open_Data,OnUpdateActivity);
	}
	
	public void OnUpdateActivity(params object[] param)
	{
		// The button states come from the data center's cardMsg; the callback's parameters are
		// ignored. Only a value of exactly 1 shows a button.
		if(GoldListRankingDataCenter.cardMsg.recharge == 1)
		{
			chargeBtn.gameObject.SetActive (true);
		}
		else
		{
			chargeBtn.gameObject.SetActive (false);
		}
		
		if(GoldListRankingDataCenter.cardMsg.cost == 1)
		{
			consumeBtn.gameObject.SetActive (true);
		}
		else
		{
			consumeBtn.gameObject.SetActive (false);
		}
	}
	public void OnGoldListChargeRankingClick ()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/GoldListRankingPanel", 1);
	}

	public void OnGoldListConsumeRankingClick ()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/GoldListRankingPanel", 2);
	}
}
