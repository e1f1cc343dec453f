/*
 * Fills one row of the club boss damage ranking from a BossHurtRank: level, name, power, head,
 * VIP, damage and head frame. The reward pair comes from the ranking template for the row's rank,
 * and the reward group is hidden when no template exists.
 */
using UnityEngine;

public class TotalRankingItemClubWorldBossUI : UISuperGridItemCtrl {
    public UILabel rankLabel;
    public UIImageCtrl rankImage;//前3名的图片
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel fightLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;
    public GameObject rewardGroup;
    public UIIconCtrl rewardIconCtrl1;
    public UIIconCtrl rewardIconCtrl2;
    public UILabel lblDamage;
    public BossHurtRank bossData;

	public HeadIconFrameCtrl headFrameCtrl;

	/*************************************************************************/

    public override void SetInfo(UISuperGridItemInfo data) {
        base.SetInfo(data);
        if (data != null && data.mDataBase != null) {
            bossData = data.mDataBase as BossHurtRank;
            levellabel.text = "LV." + bossData.lv;
            nameLabel.text = bossData.nickname;
            fightLabel.text = bossData.fightPower.ToString();
            headImage.SetImage(bossData.image);
            vipCtrl.SetVIP(bossData.vip);
            lblDamage.text = bossData.hurt.ToString();
            ArmyBossRankingTemplateVO temp = ClubBossDataCenter.instance.GetArmyBossRankingDataByLv(bossData.ranking);
            if (temp!= null) {
                rewardGroup.SetActive(true);
                rewardIconCtrl1.SetInfo(temp.itemID1, temp.itemType1, temp.itemNum1);
                rewardIconCtrl2.SetInfo(temp.itemID2, temp.itemType2, temp.itemNum2);
            }
            else {
                rewardGroup.SetActive(false);
            }
            SetRank(bossData.ranking);
            headFrameCtrl.SetHeadIconFrame(bossData.rolekey);
        }
    }

    public void SetRank(int rank) {
        // Ranks up to 3 index CommonDefine.RankingNumIcon directly by rank, e.g. rank 2 uses
        // element 2, and hide the number label; from rank 4 on, the number label is shown instead
        // of the image.
        if (rank <= 3) {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        }
        else {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = rank.ToString();
        }
    }
}
