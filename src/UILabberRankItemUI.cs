/*
 * Grid item for one ladder ranking entry. SetInfo fills in the player's details, then UpdateStage
 * sets the medal count and title. Last, UpdataMyRank switches between the top-3 layout and the
 * plain-number layout. The two button handlers send the stored role key and server ID, so they do
 * nothing until SetInfo has bound a LadderMatchRank.
 */
using UnityEngine;

public class UILabberRankItemUI : UISuperGridItemCtrl
{
    public UILabel rankLabel;       // 排名前3的排名
    public UIImageCtrl rankImage;   // 排名前3的排名图标
    public UIImageCtrl rankIcon;    // 排名前3的排名图标
    public GameObject rankNumGo;    // 4名或更靠后排名
    public UILabel levellabel;      // 角色等级
    public UILabel nameLabel;       // 角色名字
    public UILabel fightLabel;      // 战力
    public UIImageCtrl headImage;   // 头像
    public UIImageCtrl headKuangImage;  // 头像框
    public UIVIPCtrl vipCtrl;       // vip
    public UIBlueDiamondCtrl bluevipCtrl;//蓝钻
    public UILabel lblOfficial; //爵位
    public UILabel lblHonorCount;   // 勋章数
    public UILabel lblDianZanCount; // 点赞数，用可点击状态
    public UILabel lblDianZanCount1;// 点赞数，用灰化状态
    public GameObject goDianZan;    // 点赞按钮，用可点击状态
    public GameObject goDianZanGray;// 点赞按钮，用灰化状态
    LadderMatchRank rankData;
    //初始化数据显示
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        rankData = data.mDataBase as LadderMatchRank;
        if (rankData != null)
        {
            // The integral score is shown as the medal count and also picks the dan title.
            UpdateStage(rankData.integral);
            headImage.SetImage(rankData.image);
            lblDianZanCount.text = rankData.kneelNum.ToString();
            lblDianZanCount1.text = rankData.kneelNum.ToString();
            levellabel.text = string.Format("LV.{0}", rankData.lv);
            fightLabel.text = rankData.fightPower.ToString();
            vipCtrl.SetVIP(rankData.vipLevel);
            // The blue diamond badge is always hidden on this list.
            bluevipCtrl.gameObject.SetActive(false);
            // The displayed name combines the player's name with the server ID.
            nameLabel.text = SystemDataCenter.CombineLadderPlayerName(rankData.name, rankData.serverID);
            // This runs last because it reads rankData for the like state and hides the title that
            // UpdateStage just set, for the top 3 only.
            UpdataMyRank(rankData.ranking);
        }
    }

   
    // 更新勋章数和爵位
    private void UpdateStage(int score)
    {
        lblHonorCount.text = score.ToString();
        // If no dan matches the score, lblOfficial keeps its previous text.
        LadderDanTemplateVO data = LadderDataCenter.GetDanVO(score);
        if (data != null)
        {
            lblOfficial.text = StormLocalization.Get(data.ladderNameID);
        }
    }
    // 更新排名
    private void UpdataMyRank(int rank)
    {
        // Only ranks 1 to 3 use the rank images, and the rank itself is the array index. A rank of
        // 0, a negative rank or one above 3 falls to the plain-number layout.
        if (rank <= 3 && rank > 0)
        {
            rankNumGo.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
            headKuangImage.gameObject.SetActive(true);
            RankPictureTemplateVO vo = RankPictureTemplateVODataCenter.GetTemplateVO(rank);
            if (vo != null)
            {
                headKuangImage.SetImage(vo.rankPictureID);
            }
            else
            {
                // Without a rank picture template, the head frame is hidden again.
                headKuangImage.gameObject.SetActive(false);
            }
            // The active like button is swapped for the greyed one once this role has been liked.
            bool isDianZan = LadderDataCenter.RankIsDianZan(rankData.rolekey);
            goDianZan.SetActive(!isDianZan);
            goDianZanGray.SetActive(isDianZan);
            lblOfficial.gameObject.SetActive(false);
        }
        else
        {
            rankNumGo.SetActive(true);
            rankImage.gameObject.SetActive(false);
            headKuangImage.gameObject.SetActive(false);
            goDianZan.SetActive(false);
            goDianZanGray.SetActive(false);
            lblOfficial.gameObject.SetActive(true);
        }
        // The number text is always set, even in the top-3 layout where rankNumGo is hidden.
        rankLabel.text = rank.ToString();
    }
    /// <summary>
    /// 查看其他玩家信息
    /// </summary>
    public void OnLookOtherInfoClick()
    {
        if (rankData == null) return;
        OtherPlayerDataCenter.RequireOtherPlayInfoInLadderMatch(rankData.rolekey, rankData.serverID);
    }
    /// <summary>
    /// 爵位点赞
    /// </summary>
    public void OnDianZanClick()
    {
        if (rankData == null) return;
        // Sends the like request with the role key, server ID and server name of the bound entry.
        LadderMatchCGMessage.CG_Kneel(rankData.rolekey, rankData.serverID, rankData.serverName);
    }
}
