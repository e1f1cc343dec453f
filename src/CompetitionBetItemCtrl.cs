/*
 * Fills one betting row from a ContestRoleInfo: role level, name, power, portrait, VIP badges, the
 * buff icon, and the gold and diamonds already spent betting on that role. SetInfo tallies the
 * role's betting entries by type and multiplies each tally by the unit price from competition
 * constants template 1. Passing null resets the row to an empty placeholder and hides the bet
 * button, power, VIP badge, buff icon and bet summary. The bet button opens the bet-type chooser
 * and hands it whatever data SetInfo last stored, so SetInfo must run before a click.
 */
using UnityEngine;

public class CompetitionBetItemCtrl : MonoBehaviour {

    /// <summary>
    /// Values are compared with the bettype field of each betting entry, and SetInfo counts any
    /// value other than 1 as an advanced bet.
    /// </summary>
    public enum BetType{
        /// <summary>
        /// 普通下注
        /// </summary>
        COMMON_BET = 1,
        /// <summary>
        /// 高级下注
        /// </summary>
        ADVANCE_BET = 2,
    }

    /// <summary>
    /// Holds the last value passed to SetInfo, which may be null, and is the data the bet button
    /// forwards to the chooser panel.
    /// </summary>
    public ContestRoleInfo competitionBetData; //数据

    public UILabel levellabel;                //等级标签
    public UILabel nameLabel;                 //名称标签
    public UILabel fightLabel;                //战力标签
    public UIImageCtrl headImage;             //角色图片
    public CompetitionBuffIconCtrl buffimage;
    public UIVIPCtrl vipCtrl;                 //vip
    public GameObject powerValue;             //战力
    public GameObject alreadyBetobj;          //已下注
    public UILabel alreadyBetCostDiamond;     //已花费的钻石
    public UILabel alreadyBetCostGold;        //已花费的金币
    public GameObject betButton;              //下注按钮
    public UILabel alreadyBetRoleNum;        //已下注多少次
    public UIBlueDiamondCtrl bluevipCtrl;

    //普通下注 和 高级下注  花费的货币
    private int[] betCostList = new int[2];

    public void SetInfo(ContestRoleInfo data)
    {
        this.competitionBetData = data;
        if (competitionBetData != null)
        {
            powerValue.SetActive(true);
            vipCtrl.gameObject.SetActive(true);
            fightLabel.text = "" + competitionBetData.battlevalue;
            levellabel.text = "LV."+competitionBetData.roleLevel;
            nameLabel.text = competitionBetData.roleName;
            headImage.SetImage(competitionBetData.image);
            vipCtrl.SetVIP(competitionBetData.roleVip);
            bluevipCtrl.SetBlueVipInfo(competitionBetData.showBuleVipLevel, competitionBetData.showBuleVipState, competitionBetData.showYellowVipLevel, competitionBetData.showYellowVipState);
            betButton.gameObject.SetActive(true);

            //计算下注数据
            betCostList[0] = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).ordinaryBettingGold;  //普通下注价格
            // Index 0 holds the common-bet unit price and index 1 the advanced price; both are
            // read again from template 1 on every SetInfo call.
            betCostList[1] = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).seniorBettingGold;  //高级下注价格

            int allBetTimes = 0;
            int commonBetTimes = 0;
            int advanceBetTimes = 0;
            // Sums bettingCount per type, so entries (type 1, count 2) and (type 2, count 1) give
            // commonBetTimes 2 and advanceBetTimes 1.
            for (int i = 0; i < competitionBetData.betting.Count; i++)
            {
                if (competitionBetData.betting[i].bettype == (int)BetType.COMMON_BET)
                {
                    commonBetTimes += competitionBetData.betting[i].bettingCount;
                }
                else
                {
                    advanceBetTimes += competitionBetData.betting[i].bettingCount;
                }
            }
            allBetTimes = commonBetTimes + advanceBetTimes;
            // The count label comes from the role data's own bettingCount field rather than from
            // the per-type tally above.
            alreadyBetRoleNum.text = "" + competitionBetData.bettingCount;
            alreadyBetobj.SetActive(allBetTimes > 0);

            // Spend is count times unit price: with a common price of 100 and 2 common bets the
            // gold label shows 200. When there are no bets the labels keep their old text, but
            // their container is hidden.
            if (allBetTimes > 0)
            {
                alreadyBetCostGold.text = (commonBetTimes * betCostList[0]).ToString();
                alreadyBetCostDiamond.text = (advanceBetTimes * betCostList[1]).ToString();
            }
            // buff
            if (data.buffId > 0)
            {
                buffimage.gameObject.SetActive(true);
                buffimage.SetBuffInfo(data.buffId);
            }else
            {
                buffimage.gameObject.SetActive(false);
            }
        }
        else {
            // Placeholder state for an empty slot: a fixed portrait image id and blank labels.
            headImage.SetImage(9020000);
            fightLabel.text = string.Empty;
            levellabel.text = string.Empty;
            nameLabel.text = string.Empty;
            alreadyBetobj.SetActive(false);
            buffimage.gameObject.SetActive(false);
            powerValue.SetActive(false);
            betButton.gameObject.SetActive(false);
            vipCtrl.gameObject.SetActive(false);
            alreadyBetRoleNum.text = string.Empty;
        }
    }

    /// <summary>
    /// 点击下注按钮
    /// </summary>
    public void ClickBetButtonClick() {
        // The cast yields null if the opened panel is not a CompetitionChooseBetTypePanel, and
        // SetData is then skipped.
        CompetitionChooseBetTypePanel panel = UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionBetChooseType") as CompetitionChooseBetTypePanel;
        if (panel != null) {
            panel.SetData(competitionBetData);
        }
    }

}
