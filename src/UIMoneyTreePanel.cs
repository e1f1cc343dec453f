/*
 * Drives the money tree panel: choosing a tree level, picking free or double mode, buying the pot,
 * and showing the minigame and reward views. Opening registers three DynamicDataCenter callbacks
 * and sends a show request. The info reply raises the current level's button, the challenge reply
 * starts a 5-second countdown into UIMoneyTreeGoldCtrl.StartGame, and the award reply shows the
 * result. CloseAllObj hides the three sub-panels before each view switch, and the animCtrl field
 * keeps the raised button between clicks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 金矿树界面脚本
/// </summary>
public class UIMoneyTreePanel : UIPanelCtrlBase
{
	/// <summary>
    /// 树的升级按钮
    /// </summary>
    public List<UIMoneyTreeBtnAnimCtrl> moneyTreeBtnCtrlList;

    /// <summary>
    /// 购买钱树的面板
    /// </summary>
    public GameObject buyPotObj;
    /// <summary>
    /// 金币奖励面板
    /// </summary>
    public GameObject awardObj;
    /// <summary>
    /// 倾泻金币面板
    /// </summary>
    public GameObject littleGameObj;
	/// <summary>
	/// 开始倾泻金币按钮
	/// </summary>
	public GameObject startObj;
	
	// 钱罐钻石信息
	public UILabel lblPotCost;
	// 可以投入的金豆数
	public UILabel lblCanDropCount;
	// 开始游戏需要的金豆
	public UILabel lblPlayNeed;
	// 翻倍需要的金豆
	public UILabel lblDoubleNeed;
    
    public UIMoneyTreeTreasureCtrl potCtrl;

    public UIMoneyTreeGetAward getAwardCtrl;

    public ShowCountDownCtrl showCountDown;

    public UIMoneyTreeGoldCtrl moneyTreeGoldCtrl;
    public UIMoneyTreeDoubleIconCtrl doubleIconCtrl;

    private int totalCost;

    private int curTreeLv;
    private MoneyTreeTemplateVO moneyTreeVO;
	private ChargeTemplateVO chargeVO;
    
    protected override void _OnOpen(params object[] obj)
    {
        InitInterfaceData();
        DynamicDataCenter.RequestData(EmDataType.MoneyTreeInfo, ReceiveMoneyTreeInfo);
        DynamicDataCenter.RequestData(EmDataType.MoneyTreeChallenge, ReceiveServerToStart);
        DynamicDataCenter.RequestData(EmDataType.MoneyTreeShowAward, ReceiveAwardInfo);
        GoldtreeCGMessage.CG_Show_GoldTree();

    }

    protected override void _OnClose()
    {
        // Restores every button to its short height and stops item movement before the callbacks
        // are removed.
        ReveseCtrlListAnim();
        MoneyTreeDataCenter.isStartMove = false;
        DynamicDataCenter.RemoveCallBack(EmDataType.MoneyTreeInfo, ReceiveMoneyTreeInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.MoneyTreeChallenge, ReceiveServerToStart);
        DynamicDataCenter.RemoveCallBack(EmDataType.MoneyTreeShowAward, ReceiveAwardInfo);
    }
    
	// 控制树升级按钮动画恢复原样
	private void ReveseCtrlListAnim()
    {
        for (int i = 0; i < moneyTreeBtnCtrlList.Count; i++)
        {
            moneyTreeBtnCtrlList[i].ResetAnim();
        }
    }

    private void InitInterfaceData()
    {
        CloseAllObj();
		// Every opening starts in free mode.
		MakeUpFreeOrDouble(0);
		showCountDown.gameObject.SetActive(false);
		moneyTreeGoldCtrl.gameObject.SetActive(false);

        MoneyTreeDataCenter.SetMoneyTreeDiamondValues();
        chargeVO = ChargeDataCenter.GetChargeTemplateVOByStatus(StaticDataCenter.GetConstVO().moneyTreeStatusId);
        if (chargeVO != null)
        {
            lblPotCost.text = string.Format(StormLocalization.Get("moneyKey"), chargeVO.chargeRmb);
        }
        else
        {
            Debug.LogError("ChargeVO is null");
        }
        
    }
	
	// 接收服务器树信息回调
	private void ReceiveMoneyTreeInfo(params object[] paras)
	{
		if (paras.Length < 1)
		{
			return;
		}

        CloseAllObj();
        int index;
        if (MoneyTreeDataCenter.treeLv > 0)   // 检测是否投过那棵树 大于0才可以投
        {
            startObj.SetActive(true);
            // Level n maps to button n − 1. With no tree, index is set to the list count, so no
            // button matches and every label shows its inactive state.
            index = MoneyTreeDataCenter.treeLv -1;
            if (index < moneyTreeBtnCtrlList.Count)
            {
				animCtrl = moneyTreeBtnCtrlList[index];
                animCtrl.ForwardAnim();
            }
        }
        else
        {
            index = moneyTreeBtnCtrlList.Count;
            startObj.SetActive(false);
            ReveseCtrlListAnim();
        }
        
        for (int i = 0; i < moneyTreeBtnCtrlList.Count; i++)
        {
            moneyTreeBtnCtrlList[i].lblActive.gameObject.SetActive(index == i);
            moneyTreeBtnCtrlList[i].lblUnActive.gameObject.SetActive(!(index == i));
        }
        UpdateMoneyTreeInfo(MoneyTreeDataCenter.treeLv);
	}
	
	// 更新投钱树需要的信息
	private void UpdateMoneyTreeInfo(int lv)
    {
        curTreeLv = lv;
		if (animCtrl != null)
		{
			animCtrl.ForwardAnim();
		}
		moneyTreeVO = MoneyTreeDataCenter.GetMoneyTreeVOBuyLv(lv);
        // 打开面板后根据玩家所投树的信息 开始进入和翻倍的消耗 
        if (moneyTreeVO != null)
        {
			// Any level change resets the mode to free, so the cost label and the icons start from
			// the free case.
			MakeUpFreeOrDouble(0);
            lblPlayNeed.text = GetPlayNeed();
            lblDoubleNeed.text = moneyTreeVO.payDiamond.ToString();
			// When payDiamond is 0, both the double cost label and its parent are hidden.
			lblDoubleNeed.gameObject.SetActive(!(moneyTreeVO.payDiamond == 0));
			lblDoubleNeed.transform.parent.gameObject.SetActive(!(moneyTreeVO.payDiamond == 0));
			
			lblCanDropCount.text = StormLocalization.Get("MoneyTree_CanDropTip") + moneyTreeVO.dropmax;

			doubleIconCtrl.SetIcon(moneyTreeVO.freeTimes, moneyTreeVO.paytimes);
			doubleIconCtrl.ClickOver();
        }
    }

    // 收到服务器开始通知的回调
    private void ReceiveServerToStart(params object[] paras)
    {
        if (paras.Length < 1)
        {
            return;
        }

        CloseAllObj();
        littleGameObj.SetActive(true);
		// Recenters the pot before the countdown begins.
		potCtrl.transform.localPosition = Vector3.zero;
		showCountDown.StartCountDown(5, moneyTreeGoldCtrl.StartGame);
    }

    // 收到服务器展示奖品的回调
    private void ReceiveAwardInfo(params object[] paras)
    {
        if (paras.Length < 1)
        {
            return;
        }

        CloseAllObj();
        awardObj.SetActive(true);
        getAwardCtrl.SetAwardInfo();
    }

    // 获取开始该投的金额
    private string GetPlayNeed()
    {
        if (MoneyTreeDataCenter.GetMoneyTreeVO() == null)
        {
            return string.Empty;
        }

        if (moneyTreeVO != null)
        {
			// Free mode costs useDiamond only, and double mode adds payDiamond: useDiamond 100 and
			// payDiamond 50 give 150. When moneyTreeVO is null, totalCost keeps its last value,
			// which OnStartBtnClick later checks against the player's diamonds.
			totalCost = moneyTreeVO.useDiamond + (MoneyTreeDataCenter.isDouble == 0 ? 0 : moneyTreeVO.payDiamond);
        }

        return StormLocalization.Get("MoneyTree_PlayNeed") + totalCost;
    }
	
	// 关闭所有面板
	private void CloseAllObj()
	{
		littleGameObj.SetActive(false);
		awardObj.SetActive(false);
		buyPotObj.SetActive(false);
	}

    // 选择了免费还是翻倍（很多地方要在这触发这个）
    private void MakeUpFreeOrDouble(byte isDouble)
    {
        // The mode is written to the shared MoneyTreeDataCenter.isDouble first, because
        // GetPlayNeed and ClickOver both read it.
        MoneyTreeDataCenter.isDouble = isDouble;
        lblPlayNeed.text = GetPlayNeed();
		doubleIconCtrl.ClickOver();
    }

    // 点击树钮切换树
    private UIMoneyTreeBtnAnimCtrl animCtrl;
    /// <summary>
    /// Receives the SendMessage from a button's OnClick, after the button has already started its
    /// own shrink. The previous selection is shrunk here. UpdateMoneyTreeInfo then calls
    /// ForwardAnim on the clicked button, which clears that shrink so the button grows. The level
    /// is the list position plus one, so a control that is not in the list gives level 0.
    /// </summary>
    public void OnClickMoneyTreeBtnCtrl(UIMoneyTreeBtnAnimCtrl ctrl)
    {
        if (animCtrl != null)
        {
            animCtrl.ReverseAnim();
        }
        animCtrl = ctrl;
        int index = moneyTreeBtnCtrlList.IndexOf(ctrl);
        curTreeLv = index + 1;
        UpdateMoneyTreeInfo(curTreeLv);
    }
	
	#region 关闭2个窗
	// 点击关闭奖品面板
	public void CloseAwardObj()
    {
        CloseAllObj();
        ReveseCtrlListAnim();
        // Sends the same show request that is sent when the panel opens.
        GoldtreeCGMessage.CG_Show_GoldTree();
    }

    // 点击关闭买树的面板
    public void CloseBuyPotObj()
    {
        buyPotObj.SetActive(false);
    }
	#endregion
	
    #region 左侧加载免费和翻倍按钮
    // 点击加载免费
    public void OnUpFreeBtnClick()
    {
        MakeUpFreeOrDouble(0);
    }

    // 点击加载二倍
    public void OnUpDoubleBtnClick()
    {
        MakeUpFreeOrDouble(1);
    }
    #endregion

    //点击帮助信息
    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("MoneyTree_Help"));
    }

    // 点击购买钱树
    public void OnBuyMoneyTreePotBtnClick()
    {
		if (chargeVO != null)
        {
			ChargeDataCenter.ChooseWayToCharge(chargeVO);
        }
        else
        {
            Debug.LogError("chargeVO is null");
        }
    }

    // 点击开始倾泻按钮
    public void OnStartBtnClick()
    {
        if (MoneyTreeDataCenter.isBuyPot)
        {
            // Only the level whose tree was bought can be played; a lower or higher selected level
            // shows a tip instead.
            if (curTreeLv < MoneyTreeDataCenter.treeLv)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("MoneyTree_LastLvTreePlayed") ,true);
            }
            else if (curTreeLv > MoneyTreeDataCenter.treeLv)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("MoneyTree_NextLvTreeNeverPlayed"), true);
            }
            else
            {
				// Uses the totalCost last computed by GetPlayNeed.
				if (MUtils.CheckUserDiamondAndShowNotice(totalCost))
				{
					GoldtreeCGMessage.CG_Challenge_GoldTree(MoneyTreeDataCenter.treeLv, MoneyTreeDataCenter.isDouble);
				}
            }
        }
        else
        {
			CloseAllObj();
            buyPotObj.SetActive(true);
        }
    }

    // 获取格式化的值
    private string GetValueStr(float value)
    {
        // Fractional values get two decimals with group separators, so 1234.5 gives 1,234.50 under
        // a culture that uses commas. Whole values get one comma before the last three digits, so
        // 12345 gives 12,345 and 1234567 gives 1234,567.
        if ((int)value < value) 
        {
            return string.Format("{0:N2}", value);
        }

        string numStr = value.ToString();

        if (numStr.Length <= 3)
        {
            return numStr;
        }
        return numStr.Substring(0, numStr.Length - 3) + "," + numStr.Substring(numStr.Length - 3, 3);
    }
}
