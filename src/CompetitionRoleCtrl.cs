/*
 * Shows one contestant card. SetData stores the role and either fills or empties the card. myInfo
 * and battleinfoid carry that call's data to the ClickInfo and ClickView handlers.
 */
using UnityEngine;

public class CompetitionRoleCtrl : MonoBehaviour
{
    public GameObject roleEmpty;
    public GameObject roleFill;
    public UIImageCtrl roleImage;
    public UISprite sprIconBg;
    public UILabel roleNameLabel;
    public UILabel rolePowerLabel;
    public UILabel roleLvLabel;
    public GameObject winMark;
    public GameObject loseMark;
    public GameObject endMark;
    public UIVIPCtrl vipCtrl;
    public UIBlueDiamondCtrl bluevipCtrl;
    ContestRoleInfo myInfo = null;
	long battleinfoid = 0;
	/// <summary>
	/// A roleKey of 0 counts as empty, the same as null. winLose 1 shows the win mark. winLose 0
	/// shows the lose mark and the BG_kuang_1 background. Any other value, such as the default -1
	/// or the 2 the bracket passes, shows neither mark and uses BG_kuang_5.
	/// </summary>
	public void SetData(ContestRoleInfo info, int winLose = -1,long battleInfoID = 0)
    {
		myInfo = info;
        if (info != null && info.roleKey != 0)
        {
            roleEmpty.gameObject.SetActive(false);
            roleFill.gameObject.SetActive(true);
            roleImage.SetImage(info.image);
            // When a separate level label exists the level goes there; otherwise it is appended to
            // the name.
            if (roleLvLabel != null)
            {
                roleNameLabel.text = info.roleName;
                roleLvLabel.text = " LV." + info.roleLevel;
            }
            else
            {
                roleNameLabel.text = info.roleName + " LV." + info.roleLevel;
            }
            roleNameLabel.text = info.roleName;
            bluevipCtrl.SetBlueVipInfo(info.showBuleVipLevel, info.showBuleVipState, info.showYellowVipLevel, info.showYellowVipState);
            rolePowerLabel.text = info.battlevalue + "";
            if (sprIconBg)
            {
                sprIconBg.spriteName = winLose == 0 ? "BG_kuang_1" : "BG_kuang_5";
            }
            if (winMark != null)
            {
                winMark.SetActive(winLose == 1);
            }
            if (loseMark != null)
            {
                loseMark.SetActive(winLose == 0);
            }
            if (endMark != null)
            {
				// battleinfoid is stored only when endMark is assigned, so on a card without
				// endMark ClickView never sends a request.
				endMark.SetActive(battleInfoID > 0);
				battleinfoid = battleInfoID;
            }
			if (vipCtrl != null)
            {
                vipCtrl.SetVIP(info.roleVip);
            }
        }
        else
        {
            roleEmpty.gameObject.SetActive(true);
            roleFill.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// The record-show flag is set before the battle report is requested.
	/// </summary>
	public void ClickView(){
		if (battleinfoid >0){
			CompetitionDataCenter.isInPvpRecordShow = true;
			PvpCGMessage.CG_PVP_Battle_Report(battleinfoid, true);
		}

	}
    public void ClickInfo()
    {
        // Opens the role's hero panel only for the role stored by the last SetData that had a
        // nonzero key.
        if (myInfo != null && myInfo.roleKey != 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RoleOwnHeroPanel", myInfo);
        }
    }
}
