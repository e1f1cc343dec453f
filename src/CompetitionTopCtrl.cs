/*
 * Shows the top-ranked contestant's name, club and wonderful count. It lets the player open that
 * contestant's heroes or send a wonderful click. SetData stores the role in roleData, which
 * OnClick and OnClickWondful read later.
 */
using UnityEngine;

public class CompetitionTopCtrl : MonoBehaviour
{
    public UILabel roleNameLabel;
    public UILabel clubtitleLabel;
    public UILabel clubNameLabel;
    public GameObject nobodyObj;
    public UIButton3 wonderfulButObj;
    public UILabel wonderfulNum;
    public UIBlueDiamondCtrl bluevipCtrl;
    ContestRoleInfo roleData = null;
    const string WAITFORYOU = "waiting_for_you";
    public void SetData(ContestRoleInfo roleInfo)
    {
        roleData = roleInfo;
        // The wonderful button is shown only for a role with a nonzero key while the status is
        // BEGIN_SETTLEMENT or SIGNUP.
        if (roleData != null && roleData.roleKey != 0 && ( CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP ))
        {
            wonderfulButObj.gameObject.SetActive(true);
        }
        else
        {
            wonderfulButObj.gameObject.SetActive(false);
        }

        if (roleData != null && roleData.roleKey != 0)
        {
            roleNameLabel.text = roleInfo.roleName;
            bluevipCtrl.SetBlueVipInfo(roleInfo.showBuleVipLevel, roleInfo.showBuleVipState, roleInfo.showYellowVipLevel, roleInfo.showYellowVipState);
            // With no club, the localized no-club text is shown and the club title is turned on.
            // With a club, the title's visibility is left as it was.
            if (string.IsNullOrEmpty(roleInfo.clubName))
            {
                clubNameLabel.text = StormLocalization.Get("Competitition_noclub");
                clubtitleLabel.gameObject.SetActive(true);
            }
            else
            {
                clubNameLabel.text = roleInfo.clubName;
                if (string.IsNullOrEmpty(roleInfo.clubFlag))
                {
                    roleNameLabel.text = roleInfo.roleName;
                }
                else
                {
                    // The club flag is put after the first '.' of the name, so "S1.Bob" with flag
                    // "AB" becomes "S1.[AB]Bob". A name with no dot becomes "[AB]Bob". The split
                    // count 2 keeps any later dots in the second part.
                    string[] strRoleName = roleInfo.roleName.Split(new char[] { '.' }, 2);
                    if(strRoleName.Length > 1)
                    {
                        roleNameLabel.text = string.Format("{0}.[{1}]{2}", strRoleName[0],roleInfo.clubFlag, strRoleName[1]);
                    }
                    else
                    {
                        roleNameLabel.text = string.Format("[{0}]{1}", roleInfo.clubFlag, roleInfo.roleName);
                    }
                }
            }
            nobodyObj.SetActive(false);
            // Once clickWonderfulId is above 0, the button is disabled.
            if (CompetitionDataCenter.mainMsg.clickWonderfulId > 0)
            {
                wonderfulButObj.isEnabled = false;
            }
            else
            {
                wonderfulButObj.isEnabled = true;
            }
            wonderfulNum.text  = roleInfo.clickWonderfulCount + "";
        }
        else
        {
            // The empty state clears both labels, hides the club title and resets the VIP display
            // with zeros.
            nobodyObj.SetActive(true);
            bluevipCtrl.SetBlueVipInfo(0, 0, 0, 0);
            roleNameLabel.text = string.Empty;
            clubtitleLabel.gameObject.SetActive(false);
            clubNameLabel.text = string.Empty;
        }

    }

    void OnClick()
    {
        if (roleData != null && roleData.roleKey != 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RoleOwnHeroPanel", roleData);
        }
    }
    public void OnClickWondful()
    {
        // Sends the stored role's key.
        if (roleData.roleKey != 0)
        ContestCGMessage.CG_Click_Wonderful(roleData.roleKey, true);
            
    }
}
