/*
 * A money confirmation popup. ShowPanel opens it through the global manager, and InitPanel stores
 * a target object and method name, sets the text and OK action for the notice type, and shows or
 * hides the check box. On OK, a coin shortage jumps to the coin-collecting panel and a gold
 * shortage jumps to recharge. The two "enough" types run SureCost, which sends the stored method
 * name to the stored object. Every exit goes through CloseMoneyPanel, which clears that target
 * before closing.
 */
using UnityEngine;

public class UIMoneyTipsPanel : UIPanelCtrlBase {
    public UILabel      contentLabel;
    public UIToggle     checkButton;
    public UIButton     okButton;
    public UILabel      okLabel;
    public UIButton     cancelBuntton;
    private GameObject  mhandleObj;
    private string      mhandleFun;

    public static void ShowPanel(ENoticType noticType, int costNum, bool showCheckBtn, GameObject handleObj = null, string handleFun = null)
    {
        UIMoneyTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/UIMoneyTipsPanel") as UIMoneyTipsPanel;

        // The panel is configured only when the manager returns a UIMoneyTipsPanel.
        if (null != panel)
        {
            panel.InitPanel(noticType, costNum, showCheckBtn, handleObj, handleFun);
        }
    }

    private void InitPanel(ENoticType noticType, int costNum, bool showCheckBtn,GameObject handleObj, string handleFun)
    {
        mhandleObj = handleObj;
        mhandleFun = handleFun;

        SetContent(noticType, costNum);
        SetCheckBtnState(showCheckBtn);
    }

    protected override void _OnClose()
    {
		
    }

    private void SetContent(ENoticType noticType, int costNum)
    {
        if (noticType == ENoticType.CoinLess)
        {
            this.contentLabel.text = StormLocalization.Get("MoneyNotic_CoinLess");
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 铜钱不足，是否前往聚宝盆功能快速获取铜钱");
            this.okButton.onClick.Add(new EventDelegate(this,"GoToColectCoin"));
            this.okLabel.text = StormLocalization.Get("MoneyNotic_Jump");
        }
        else if (noticType == ENoticType.GoldLess)
        {  
            this.contentLabel.text = StormLocalization.Get("MoneyNotic_GoldLess");
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 哎呀，元宝不够用了，要不要去充一点");
            this.okButton.onClick.Add(new EventDelegate(this, "Recharge"));
            this.okLabel.text = StormLocalization.Get("MoneyNotic_Rechagre");
        }
        else if (noticType == ENoticType.CoinEnough)
        {
            // The cost is placed into the localized format, so a cost of 200 replaces {0} in the
            // sentence.
            this.contentLabel.text = string.Format(StormLocalization.Get("MoneyNotic_CoinEnough"), costNum);
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 确认花费铜钱");
            this.okButton.onClick.Add(new EventDelegate(this, "SureCost"));
            this.okLabel.text = StormLocalization.Get("MoneyNotic_Sure");
        }
        else if (noticType == ENoticType.GoldEnough)
        {
            this.contentLabel.text = string.Format(StormLocalization.Get("MoneyNotic_GoldEnough"), costNum);
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 确认花费元宝");
            this.okButton.onClick.Add(new EventDelegate(this, "SureCost"));
            this.okLabel.text = StormLocalization.Get("MoneyNotic_Sure");
        }
    }

    private void SetCheckBtnState(bool showCheckBtn)
    {
        checkButton.gameObject.SetActive(showCheckBtn);
    }

    private void Recharge()
    {
        // Even when recharge is not open, the popup still closes after the tip is shown.
        if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunction.Recharge)){
            this.CloseMoneyPanel();
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
        this.CloseMoneyPanel();
        TDDebug.LogUI("跳到充值界面");
    }

    private void GoToColectCoin()
    {
        // Unlike Recharge, a closed function leaves this popup open.
        if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunction.Impress)){
            return;
        } 

        // The local panels are cleared before the collect panel opens on its own.
        UIPanelManagerLocal.instance.ClearPanel(true);  
        UIPanelManagerLocal.instance.OpenPanel("City/ImpressPanel");
        this.CloseMoneyPanel();
    }

    private void SureCost()
    {        
        TDDebug.LogUI("确认消费");

        // The message is sent only when both an object and a method name were given; otherwise OK
        // just closes.
        if (null != mhandleObj && false == string.IsNullOrEmpty(mhandleFun))
        {
            mhandleObj.SendMessage(mhandleFun);
        }

        this.CloseMoneyPanel();
    }

    private void Cancel()
    {
        this.CloseMoneyPanel();
        TDDebug.LogUI("取消");
    }

    private void CheckButtonClick()
    {
        TDDebug.LogUI("选中");
    }

    private void CloseMoneyPanel()
    {
        // The target is cleared before closing so that a later opening cannot send to a stale
        // object.
        this.mhandleObj = null;
        this.mhandleFun = null;
        this.CloseClick();
    }
}
