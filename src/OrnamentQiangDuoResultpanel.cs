/*
 * Shows the result of a grab: total experience and money, whether the target fragment was
 * obtained, how many picks ran, and a grid of card rewards. _OnOpen resets state and passes the
 * server message, plus an optional five-pick flag that defaults to true, to SetShowDataFromServer.
 * That method runs the fragment check before the totals, because the totals step picks its text
 * from the fragment flags. On close the pick panel is reopened with a flag that depends on the
 * pick mode and on whether a fragment was won.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class OrnamentQiangDuoResultpanel : UIPanelCtrlBase
{
    public UILabel labelExp;
    public UILabel labelMoney;
    public UILabel labelGetSuiPian;
    public UILabel labelPickTimes;
    public AwardGridCtrl gridAward;
    public UIScrollView gridView;
    private bool isGetSuiPian;
    private bool isGetSuiPianInCard;
    private int moneyNum;
    private int expNum;
    /// <summary>
    /// Holds the rewards shown in the grid; it is rebuilt on each result.
    /// </summary>
    private List<RewardData> cardItemList = new List<RewardData>();
    private bool isPickFiveTimes = true;
    private void InitUI()
    {
        isPickFiveTimes = true;
        isGetSuiPian = false;
        isGetSuiPianInCard = false;
        cardItemList.Clear();
        moneyNum = 0;
        expNum = 0;
        labelExp.text = "0";
        labelGetSuiPian.text = string.Empty;
        labelMoney.text = "0";
    }
    protected override void _OnOpen(params object[] objData)
    {
        InitUI();
        if (objData != null)
        {
            if (objData.Length > 1)
            {
                // objData[0] must be a GC_Grab_Result_Msg, and objData[1], when present, must be a
                // bool; other types throw on cast.
                SetShowDataFromServer((GC_Grab_Result_Msg)objData[0], (bool)objData[1]);
            }
            else if (objData.Length > 0)
            {
                SetShowDataFromServer((GC_Grab_Result_Msg)objData[0], true);
            }
        }
    }
   public override void CloseClick()
    {
        base.CloseClick();
        if (isPickFiveTimes)
        {
            // In five-pick mode the pick panel gets true only when no target fragment was won, by
            // reward or by card. In the other mode it always gets false.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentPickPanel", !(isGetSuiPian || isGetSuiPianInCard));
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentPickPanel",false);
        }
     }
    /// <summary>
    /// 设置界面的显示的Data
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="isFivePick">是不是点的五连抽？</param>
    public void SetShowDataFromServer(GC_Grab_Result_Msg msg, bool isFivePick)
    {
        // An inactive panel ignores the message, so the labels keep the zeroed values from InitUI.
        if (!gameObject.activeInHierarchy)
            return;
        isPickFiveTimes = isFivePick;
        // Must run first: SetMoneyAndExpInfo reads isGetSuiPian and isGetSuiPianInCard to choose
        // its fragment text.
        CheckIsGetSuiPian(msg);
        SetMoneyAndExpInfo(msg);
        SetCardListInfo(msg);
    }
    /// <summary>
    /// 设置获得的元宝、碎片、经验等
    /// </summary>
    /// <param name="msg"></param>
    private void SetMoneyAndExpInfo(GC_Grab_Result_Msg msg)
    {
        expNum = 0;
        moneyNum = 0;
        foreach (RewardsList reList in msg.rewardsList)
        {
            foreach (RewardData reData in reList.rewardDataList)
            {
                // Silver and diamond are summed into one money figure, e.g. 100 silver plus 20
                // diamond shows 120. Any other kind adds to neither total.
                switch ((EItemType)(reData.rewardKind))
                {
                    case EItemType.PlayerExp:
                            expNum +=  reData.rewardCount;
                        break;
                    case EItemType.Silver:
                        moneyNum += reData.rewardCount;
                        break;
                    case EItemType.Diamond:
                        moneyNum += reData.rewardCount;
                        break;
                }
            }
        }
    
        labelExp.text = expNum.ToString();
        labelMoney.text = moneyNum.ToString();

        // Picks one of four texts by fragment won or not and by pick mode. Five-pick mode names
        // the target fragment item, the other mode names the target ornament, and a missing source
        // leaves the label empty. The "won, five-pick" text is the only one that needs no source.
        if (isGetSuiPian || isGetSuiPianInCard)
        {
            if (isPickFiveTimes)
            {
                if(OrnamentDataCenter.curQiangDuoSPItemVO != null)
                labelGetSuiPian.text = string.Format(StormLocalization.Get("Ornament_Get_Suipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
            }
            else
            {
                if (OrnamentDataCenter.curQiangDuoOrnamentInfo != null)
                labelGetSuiPian.text = string.Format(StormLocalization.Get("Ornament_Get_AllSuipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.nameID)));
            } 
        }
        else
        {
            if (isPickFiveTimes)
            {
                labelGetSuiPian.text =StormLocalization.Get("Ornament_Not_Get_Suipian");
            }
            else
            {
                if (OrnamentDataCenter.curQiangDuoOrnamentInfo != null)
                labelGetSuiPian.text = string.Format(StormLocalization.Get("Ornament_Not_Get_AllSuipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.nameID)));
            }
        }
     
     }
    //设置获得的卡牌
    public void SetCardListInfo(GC_Grab_Result_Msg msg)
    {
        RewardData data = null;
        cardItemList.Clear();
        foreach (RewardsList reList in msg.rewardsList)
        {
           // Only reward lists with a card contribute: the card's own item comes first, then that
           // list's rewards. Rewards in lists with cardId 0 are left out of the grid.
           if(reList.cardId != 0)
           {
            CardTemplateVO vo = CardTemplateVODataCenter.GetTemplateVO(reList.cardId);
            if (vo != null)
            {
                data = new RewardData();
                data.rewardCount = vo.itmeNum;
                data.rewardId = vo.itmeID;
                data.rewardKind = vo.itmeType;
                cardItemList.Add(data);
            }

            foreach (RewardData reData in reList.rewardDataList)
            {
                    cardItemList.Add(reData);
            }
           }
        }

        // The pick count is the number of reward lists, including those without a card.
        labelPickTimes.text=string.Format(StormLocalization.Get("Ornament_PickResult_Times"),msg.rewardsList.Count);
        gridAward.ShowAwards(cardItemList);
        gridView.ResetPosition();
    }

    /// <summary>
    /// 判断本次夺宝是否获得碎片
    /// </summary>
    /// <param name="msg"></param>
    private void CheckIsGetSuiPian(GC_Grab_Result_Msg msg)
    {
        // Status 14 means the fragment was won and status 15 that it was not; either one settles
        // the result without scanning rewards, and isGetSuiPianInCard stays false.
        if (msg.status == 15 || msg.status == 14)
        {
            isGetSuiPian = (msg.status == 14);
            return;
        }
        if (msg.rewardsList != null && msg.rewardsList.Count > 0)
        {
            foreach (RewardsList reward in msg.rewardsList)
            {
                if (OrnamentQiangDuoResultpanel.HasSPInRewardList(reward.rewardDataList))
                {
                    isGetSuiPian = true;
                }
                if (OrnamentQiangDuoResultpanel.HasSPInCard(reward.cardId))
                {
                    isGetSuiPianInCard = true;
                }
            }
        }
    }


    /// <summary>
    /// True only when the card grants item type 14 whose ornament ID matches the current grab
    /// target. A missing card template or no current target gives false.
    /// </summary>
    public static bool HasSPInCard(int cardId)
    {
        CardTemplateVO vo = CardTemplateVODataCenter.GetTemplateVO(cardId, true);
        if (vo != null)
        {
            if (vo.itmeType == 14)
            {
                OrnamentsTemplateVO ornaVo = OrnamentsTemplateVODataCenter.GetTemplateVO(vo.itmeID, true);
                if (ornaVo != null && OrnamentDataCenter.curQiangDuoSPItemVO != null && OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID == ornaVo.ornamentsID)
                {
                    return true;
                }
            }
        }
        return false;

    }

    /// <summary>
    /// True as soon as any reward is an ornament whose ID equals the current grab target; an empty
    /// list gives false.
    /// </summary>
    public static bool HasSPInRewardList(List<RewardData> rewardDataList)
    {
        foreach (RewardData reward in rewardDataList)
        {
            if (reward.rewardKind == (int)EItemType.ornaments && OrnamentDataCenter.curQiangDuoSPItemVO != null && OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID == reward.rewardId)
            {
                return true;
            }
        }
        return false;
    }
}
