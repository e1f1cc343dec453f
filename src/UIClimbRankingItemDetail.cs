/*
 * Fills one row of the tower ranking list from a ClimbRole: rank, level, name combined with club
 * tag, stars, head picture and VIP mark. Ranks up to 3 hide the number object and show a rank
 * image and icon taken from CommonDefine tables indexed by the rank itself; higher ranks show the
 * number object instead. climbRankData stays public because the panel's click handler reads
 * rolekey from it.
 */
using UnityEngine;

public class UIClimbRankingItemDetail : UISuperGridItemCtrl
{
    public ClimbRole climbRankData;
    public UILabel rankLabel;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel starLabel;
    public UIImageCtrl headImage;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public GameObject rankNumGo;
    public UIVIPCtrl vipCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The as-cast yields null for any other data type, and the row then keeps whatever it
        // showed before.
        climbRankData = data.mDataBase as ClimbRole;
        if (climbRankData != null && climbRankData != null)
        {
            ClimbRole tempInfo = climbRankData;
            if (tempInfo.ranking <= 3)
            {
                rankNumGo.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[tempInfo.ranking]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[tempInfo.ranking]);
            }
            else
            {
                rankNumGo.SetActive(true);
                rankImage.gameObject.SetActive(false);
            }

            rankLabel.text = tempInfo.ranking.ToString();
            levellabel.text = "LV." + tempInfo.lv.ToString();
            nameLabel.text = SystemDataCenter.CombineClubAndName(tempInfo.nickname, tempInfo.clubFlag);
            starLabel.text = tempInfo.star.ToString();

            headImage.SetImage(tempInfo.headpic);
            vipCtrl.SetVIP(tempInfo.vip);
        }
    }
}
