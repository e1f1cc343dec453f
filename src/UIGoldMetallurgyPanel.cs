/*
 * Panel offering three ways to get gold: a free one gated by a countdown and two that cost
 * diamonds. Opening hides the contents, registers OnReceiveShowGoldmetallurgy for
 * Show_GoldmetallurgyData and sends the show request. The reply stores the server message, shows
 * the contents and calls Refresh, which fills the labels from the player-level and constant
 * templates, starts the countdown and sets the buttons. When the countdown ends the request is
 * sent again, so the reply refreshes the panel. Closing removes the data and its callback.
 */
using UnityEngine;





public class UIGoldMetallurgyPanel : UIPanelCtrlBase
{
	public UIButton3 freeGoldBtn;
	public UIButton3 diamondGoldBtn1;
	public UIButton3 diamondGoldBtn2;

	public UILabel freeGoldBtnText;

	public UILabel freeGoldNum;
	public UILabel diamondGold1;
	public UILabel diamondGold2;

	public UILabel needDiamond1;
	public UILabel needDiamond2;
	public UICountDownTimer timer;//挖金子的倒计时

	public GameObject uiContents;
	private GC_Show_Goldmetallurgy_Msg serverData;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen();

		uiContents.SetActive (false);
		DynamicDataCenter.RequestData(EmDataType.Show_GoldmetallurgyData, OnReceiveShowGoldmetallurgy, true);
		GoldmetallurgyCGMessage.CG_Show_Goldmetallurgy (true);

		// Clears the countdown text until data arrives.
		timer.GetComponent<UILabel> ().text = string.Empty;
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Show_GoldmetallurgyData);
    }

    void Refresh()
    {
	    // Refresh does nothing until a server message has arrived.
	    if (serverData == null)
	    {
	        return;
	    }
		// Gold amounts on the three labels come from the template for the player's current level.
		PlayerExpTemplateVO vo = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv, true);
		if (vo == null)
		{
		    return;
		}

		freeGoldNum.text = StormLocalization.Get("GoldHandUIpanel_tittle01") + "+ " + vo.getGold1;
		diamondGold1.text = StormLocalization.Get("GoldHandUIpanel_tittle02") + "+ " + vo.getGold2;
		diamondGold2.text = StormLocalization.Get("GoldHandUIpanel_tittle03") + "+ " + vo.getGold3;

		constantTemplateVO constvo = StaticDataCenter.GetConstVO();
		if (constvo != null)
		{
			// Costs shown here are the same constants the diamond click handlers compare against.
			needDiamond1.text = constvo.freeGold1Num.ToString();
			needDiamond2.text = constvo.freeGold2Num.ToString();
		}

		if (timer != null) 
		{
			if (serverData.surplusTime <= 0) 
			{
				// With no time left the timer's parent is hidden and, below, the free button is
				// enabled.
				timer.transform.parent.gameObject.SetActive (false);
			} 
			else 
			{
				timer.transform.parent.gameObject.SetActive (true);
				// OnTimeEnd is named by string on this object as the end handler, so the method
				// name and this string must match.
				timer.StartCountDown (serverData.surplusTime, gameObject, "OnTimeEnd", UICountDownTimer.TimerType.SystemTime, 0L, null);
			}
		}

		// The free button is usable only when no wait remains; the diamond buttons are usable
		// while their server counts are positive.
		SetBtnState (1, serverData.surplusTime <= 0);
		SetBtnState (2, serverData.domondTimes2 > 0);
		SetBtnState (3, serverData.domondTimes3 > 0);
    }

	public void OnTimeEnd()
	{
		GoldmetallurgyCGMessage.CG_Show_Goldmetallurgy (true);
		timer.GetComponent<UILabel> ().text = string.Empty;
	}

	void SetBtnState(int index, bool _enable)
	{
		switch (index) {
		case 1:
			{
				freeGoldBtn.enabled = _enable;
				freeGoldBtn.gameObject.GetComponent<UISprite> ().gray = !_enable;
				// The enabled text is dark green (RGB 8, 96, 15 out of 255); disabled text is
				// white.
				freeGoldBtnText.color = (_enable== true) ? new Color (8.0f/255.0f, 96.0f/255.0f, 15.0f/255.0f) : new Color (1.0f, 1.0f, 1.0f);
			}
			break;
		case 2:
			{
				diamondGoldBtn1.enabled = _enable;
				diamondGoldBtn1.gameObject.GetComponent<UISprite> ().gray = !_enable;
			}
			break;
		case 3:
			{
				diamondGoldBtn2.enabled = _enable;
				diamondGoldBtn2.gameObject.GetComponent<UISprite> ().gray = !_enable;
			}
			break;
		}
	}

	public void OnClick() 
	{
        CloseClick();
    }
	 
    void OnReceiveShowGoldmetallurgy(params object[] args)
    {
		if (args == null) 
		{
			// A reply with no arguments closes the panel.
			OnClick ();
			return;
		}
		serverData = args[0] as GC_Show_Goldmetallurgy_Msg;
		uiContents.SetActive (true);
		Refresh ();
    }

    //<summary>
    //免费金币
    //<summary>
    public void OnFreeGoldClick()
    {
		// The free option sends index 1 with no local check.
		GoldmetallurgyCGMessage.CG_Receive_Goldmetallurgy (1, true);
    }

    /// <summary>
    //开钻石矿
    /// <summary>
    public void OnDiamondGold1Click()
    {
		// If the player has fewer diamonds than the cost, opens the diamond source panel and
		// closes this one instead of sending the request.
		if (RoleDataCenter.roleInfoData.roleResBean.diamond < StaticDataCenter.GetConstVO().freeGold1Num) 
		{
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { 0, EItemType.Diamond });
			CloseClick();
			return;
		}
		GoldmetallurgyCGMessage.CG_Receive_Goldmetallurgy (2, true);
    }

    /// <summary>
    //合成钻石矿
    /// <summary>
    public void OnDiamondGold2Click()
    {
		// Same check as the first diamond option, against the second cost, before sending index 3.
		if (RoleDataCenter.roleInfoData.roleResBean.diamond < StaticDataCenter.GetConstVO().freeGold2Num) 
		{
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { 0, EItemType.Diamond });
			CloseClick();
			return;
		}
		GoldmetallurgyCGMessage.CG_Receive_Goldmetallurgy (3, true);
    }
}
