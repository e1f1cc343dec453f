/*
 * Fills one ladder opponent card with the rival's name and server, fight power, dan title, head
 * icon, head frame and rewards. It stores the role key and server ID that the challenge and
 * view-info handlers send, so SetEnemyInfo must run before either of them is clicked.
 */
using UnityEngine;

public class UILadderMatchEnemyCtrl : MonoBehaviour
{           
    public UILabel lblEnemyName;                // 对手名字
    public UILabel lblEnemyFightValue;          // 战力
    public UILabel lblDanGrade;                 // 段位（爵位）
    public UIImageCtrl headIcon;                    // 头像Icon
    public AwardGridCtrl awardCtrl;
    public GameObject   challengeBtn;
    public GameObject   alreadyBtn;
    public Transform    headGroup;
    private long roleKey;                       // 挑战目标的唯一ID
    private int curServerId;
    public HeadIconFrameCtrl headFrameCtrl = null;
	// 设置UI信息
    public void SetEnemyInfo(LadderMathRivalInfo ladderRivalInfo)
    {
        roleKey = ladderRivalInfo.roleKey;
        curServerId = ladderRivalInfo.serverID;
        lblEnemyName.text = ladderRivalInfo.name;
        // This overwrites the plain name just set with the name combined with the server ID.
        lblEnemyName.text = SystemDataCenter.CombineLadderPlayerName(ladderRivalInfo.name, ladderRivalInfo.serverID);
        lblEnemyFightValue.text = ladderRivalInfo.fightPower.ToString();

        // The dan title comes from the rival's integral score. If no dan matches, an error is
        // logged and the label keeps its old text.
        LadderDanTemplateVO ladderVO = LadderDataCenter.GetDanVO(ladderRivalInfo.integral);
        if (ladderVO != null)
        {
            lblDanGrade.text = StormLocalization.Get(ladderVO.ladderNameID);
        }
        else
        {
            Debug.LogError("ladderVO is null");
        }

        headIcon.SetImage(ladderRivalInfo.image);
        awardCtrl.ShowAwards(ladderRivalInfo.rewardList, false);
        // 根据状态值设置挑战状态
        challengeBtn.SetActive(ladderRivalInfo.status == 1);
        alreadyBtn.SetActive(ladderRivalInfo.status == 0);

        headFrameCtrl.SetHeadIconFrame(roleKey);
        // The head group sits at zero when a head frame exists and 15 units lower when there is
        // none.
        headGroup.localPosition = (headFrameCtrl.GetIsHaveHeadFrame()) ? Vector3.zero : new Vector3(0f, -15f, 0f);
    }
    // 挑战按钮的点击响应方法
    public void GoToFight()
    {
        LadderMatchCGMessage.CG_Ladder_Challenge(roleKey, curServerId);
    }
    /// <summary>
    /// 挑战玩家的信息查询
    /// </summary>
    public void OnEnemyClick()
    {
        OtherPlayerDataCenter.RequireOtherPlayInfoInLadderMatch(roleKey,curServerId);
    }
}
