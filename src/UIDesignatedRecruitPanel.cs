/*
 * Panel for recruiting from one of three factions, paid with a single currency. Opening subscribes
 * UpdateMoney to bag updates and preselects faction 3. OnFactionPicClick then sets recruitId,
 * systemType and the per-draw cost from that faction's template. A recruit checks the cached
 * balance, shows zheZhao and plays the faction's effect, and one second later SendToServer sends
 * the request. Closing cancels the pending Invoke and removes the callback, while pause and resume
 * release and reshow the display model.
 */
using UnityEngine;

public class UIDesignatedRecruitPanel : UIPanelCtrlBase 
{
    public UILabel money1;
    public UILabel money2;
    public UILabel consumeNum;

    public RecruitFactionItem[] factions;

    public GameObject[] recruitEffect;
    public GameObject zheZhao;

    /// <summary>
    /// One-based index into factions. It is 0 until the first selection, so the first call has no
    /// previous marker to clear.
    /// </summary>
    private int curFaction;

    /// <summary>
    /// Cached count of moneyId1. It is the only balance RecruitHero compares against the cost.
    /// </summary>
    private int recruitMoney;
    private int substitutionMoney;
    private int consumeMoney;

    private int systemType;
    private int recruitId;
    private int curFace;

    private int moneyId1 = 1005;//银币OR金币
    private int moneyId2 = 1006;//灵币OR晶钻

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, UpdateMoney, true);
        DisplayModelManager.ShowModel(0, false, EmModelDisplayType.HeroDirectionRecruit, null, false, 0, true);
        OnFactionPicClick(3);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        CancelInvoke();
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateMoney);
        DisplayModelManager.Release();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        DisplayModelManager.ShowModel(0, false, EmModelDisplayType.HeroDirectionRecruit, null, false, 0, true);
    }

    protected override void _OnPause()
    {
        base._OnPause();
        DisplayModelManager.Release();
    }

    /// <summary>
    /// Refreshes both labels and cached counts. A missing bag entry counts as 0.
    /// </summary>
    public void UpdateMoney(params object[] paras)
    {
        ItemDataInfo item = BagDataCenter.GetItemByID(moneyId1);
        if (item != null)
        {
            recruitMoney = item.itemBagInfo.count;
            money1.text = item.itemBagInfo.count.ToString();
        }
        else
        {
            money1.text = "0";
            recruitMoney = 0;
        }

        item = BagDataCenter.GetItemByID(moneyId2);
        if (item != null)
        {
            money2.text = item.itemBagInfo.count.ToString();
            substitutionMoney = item.itemBagInfo.count;
        }
        else
        {
            money2.text = "0";
            substitutionMoney = 0;
        }
    }

    public void OnOnceBtnClick()
    {
        RecruitHero(consumeMoney);
    }

    public void OnTenBtnClick()
    {
        // Ten draws cost exactly ten single costs, so a single cost of 20 needs a balance of at
        // least 200.
        RecruitHero(consumeMoney * 10);
    }

    public void OnFactionPicClick(int faction)
    {
        // The previous faction's marker is cleared before the new one is set. faction must be 1 to
        // 3: factions is indexed at faction - 1, and only these values assign tmpl.
        if (curFaction > 0)
        {
            factions[curFaction - 1].SetSelect(false);
        }

        curFaction = faction;
        factions[faction - 1].SetSelect(true);

        PubFreeTemplateVO tmpl = null;
        switch (faction)
        {
            case 1:
                recruitId = 12;
                tmpl = PubFreeTemplateVODataCenter.GetTemplateVO(12, true);
                break;
            case 2:
                recruitId = 13;
                tmpl = PubFreeTemplateVODataCenter.GetTemplateVO(13, true);
                break;
            case 3:
                recruitId = 14;
                tmpl = PubFreeTemplateVODataCenter.GetTemplateVO(14, true);
                break;
        }

        systemType = tmpl.systemType;
        consumeMoney = tmpl.itmeNum;
        consumeNum.text = tmpl.itmeNum.ToString();
    }

    private void RecruitHero(int cost)
    {
        if (recruitMoney < cost)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("DirectionalRecruitUIpanel_tips"), true, "ffffff");
            return;
        }

        // Each recruit id plays the effect at the same position as its faction.
        switch (recruitId)
        {
            case 12:
                PlayEffect(0);
                break;
            case 13:
                PlayEffect(1);
                break;
            case 14:
                PlayEffect(2);
                break;
        }

        // curFace keeps the id chosen at click time, so the delayed SendToServer still uses it if
        // OnFactionPicClick changes recruitId during the one-second wait.
        curFace = recruitId;
        Invoke("SendToServer", 1f);
    }

    private void PlayEffect(int index)
    {
        zheZhao.SetActive(true);
        GameObject effect = recruitEffect[index];
        // Deactivating first makes the effect restart even if it is still active from an earlier
        // draw.
        effect.SetActive(false);
        effect.SetActive(true);
    }

    public void SendToServer()
    {
        RecruitCGMessage.CG_Hero_Recruit(curFace, systemType, 0, 0, true);
        // Hides zheZhao again, which PlayEffect showed when the draw started.
        zheZhao.SetActive(false);
    }

    public void OnZhiHuanBtnClick()
    {
        // This panel is closed before the other recruit panel opens.
        CloseClick();
        UIPanelManagerLocal.instance.OpenPanel("City/DirectionalRecruitUIpanel");
    }

    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel",
            StormLocalization.Get("Help_DirectionalRecruitEntranceUIpanel01"));
    }
}
