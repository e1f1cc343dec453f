/*
 * Fills one growth fund row from a GrowthFundData. It chooses which of the unreached, claim,
 * bottom and already-claimed widgets show, writes the reward amount and level requirement, and
 * shows an icon by type. The claim button sends an award request for the row's level.
 */
using UnityEngine;

/// <summary>
/// 成长基金item
/// </summary>
public class UIGrowthFundItemDetail : UISuperGridItemCtrl
{
    /// <summary>
    /// infomation
    /// </summary>
    public GrowthFundData growthFundData;
    /// <summary>
    /// title name
    /// </summary>
	public UILabel nameLabel;
    /// <summary>
    /// 可领取按钮 label
    /// </summary>
    public UILabel receiveNameLabel;
    /// <summary>
    /// 等级条件
    /// </summary>
    public UILabel limitLabel;

    public GameObject receiveObj;
    public GameObject unreachObj;
    public GameObject bottomObj;
    public GameObject areadyObj;

    public GameObject costRec;
    public GameObject doubleVal;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data of any other type leaves the row unchanged.
        growthFundData = data.mDataBase as GrowthFundData;
        if(growthFundData != null)
        {
            int roleLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
            // Until the activation value reaches 1, every row shows the unreached state, whatever
            // the player's level.
            if (UIGrowthFundPanel.isActive >= 1)
            {
                // Below the required level the row shows the unreached and bottom widgets.
                if (roleLv < growthFundData.growthTmplData.lv)
                {
                    unreachObj.SetActive(true);
                    receiveObj.SetActive(false);
                    bottomObj.SetActive(true);
                    areadyObj.SetActive(false);
                }
                else
                {
                    // At or above the required level, a row with a reward record also shows the
                    // already-claimed mark; without one it shows only the claim button.
                    if(growthFundData.fundRewardInfo != null)
                    {
                        unreachObj.SetActive(true);
                        receiveObj.SetActive(false);
                        bottomObj.SetActive(true);
                        areadyObj.SetActive(true);
                    }
                    else
                    {
                        
                        unreachObj.SetActive(false);
                        receiveObj.SetActive(true);
                        bottomObj.SetActive(false);
                        areadyObj.SetActive(false);
                    }
                }
            }
            else
            {
                unreachObj.SetActive(true);
                receiveObj.SetActive(false);
                bottomObj.SetActive(true);
                areadyObj.SetActive(false);
            }


            string rewardCount = growthFundData.growthTmplData.rewardCount.ToString();
            // Both the title and the claim button show the reward amount.
            nameLabel.text = receiveNameLabel.text = rewardCount;
            limitLabel.text = string.Format(StormLocalization.Get("GrowthFund_reward_lv"), growthFundData.growthTmplData.lv);

            // Type 1 shows costRec, type 2 shows doubleVal, and any other value shows neither.
            switch (growthFundData.growthTmplData.displayIcon)
            {
                case 0:
                    {
                        costRec.SetActive(false);
                        doubleVal.SetActive(false);
                        break;
                    }
                case 1:
                    {
                        costRec.SetActive(true);
                        doubleVal.SetActive(false);
                        break;
                    }
                case 2:
                    {
                        costRec.SetActive(false);
                        doubleVal.SetActive(true);
                        break;
                    }
                default:
                    {
                        costRec.SetActive(false);
                        doubleVal.SetActive(false);
                        break;
                    }
            }

        }

    }

    public void OnRewardBtnClick()
    {
        // The request is keyed by level, the same key GrowthFundDataCenter.GrowthFundAward uses to
        // attach a reward record.
        LevelupfundCGMessage.CG_Award_LevelUpFund(growthFundData.growthTmplData.lv);
    }

}
