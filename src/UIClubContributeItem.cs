/*
 * Renders one row of the club contribution list and handles its contribute button. SetData fills
 * the gain labels and cost from the offer template. It then toggles the pay and done buttons from
 * isFinish, and the role's VIP level can override them. On click, the VIP level is checked again.
 * If the role owns too few cost items, the material source panel opens; otherwise a contribution
 * request is sent.
 */
using UnityEngine;

public class UIClubContributeItem : MonoBehaviour {
    public UILabel title;
    public UILabel addScore;
    public UILabel addExp;
    public UILabel addContribution;
    public UILabel costNum;
    public UIImageCtrl costIcon;
    public UILabel vipPrompt;
    public GameObject costBtn;
    public GameObject alreadyBtn;
    public GameObject superValueObj;
    /// <summary>
    /// Kept by SetData for the click handler.
    /// </summary>
    private ClubContributionData data;

    public void SetData(ClubContributionData data)
    {
        this.data = data;
		title.text =StormLocalization.Get(data.tmpl.nameID);
        addScore.text = string.Format("+{0}", data.tmpl.score);
        addExp.text = string.Format("+{0}", data.tmpl.clubExp);
        addContribution.text = string.Format("+{0}", data.tmpl.ownOffer);
        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(data.tmpl.itemType, data.tmpl.itemID, true);
        costIcon.SetImage(itemInfo.iconID);
        costNum.text = data.tmpl.itemNum.ToString();
		// The pay and done buttons are exclusive: an unfinished offer shows pay, a finished one
		// shows done.
		costBtn.SetActive(!data.isFinish);
		alreadyBtn.SetActive(data.isFinish);
        int viplv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        // A VIP requirement above the role's level overrides that. Both buttons hide and the
        // prompt shows the level needed; for example, a vipLevel of 5 against a vipLv of 3 shows
        // the prompt.
        if (data.tmpl.vipLevel > viplv)
        {
            costBtn.SetActive(false);
            alreadyBtn.SetActive(false);
            vipPrompt.gameObject.SetActive(true);
            vipPrompt.text = string.Format(StormLocalization.Get("club_contribut_vip_prompt"),data.tmpl.vipLevel);
        }
        else
        {
			vipPrompt.gameObject.SetActive(false);
        }
        // This object is optional. It follows costBtn, so it shows only while the offer can still
        // be paid.
        if (superValueObj != null)
        {
            superValueObj.SetActive(costBtn.activeSelf);
        }
	}
	
	public void OnContributeBtnClick()
    {
        int viplv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        if (data.tmpl.vipLevel > viplv)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_contribute_viplv_less"),true, "ffffff");
            return;
        }
        // Compares the cost with the owned amount. Needing 10 while owning 7 opens the material
        // panel for that item type instead of contributing.
        if (data.tmpl.itemNum > ShopUtil.GetCostOwnNum((EItemType)data.tmpl.itemType, 0))
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, (EItemType)data.tmpl.itemType);
        }
        else
        {
            ClubCGMessage.CG_Contribution(data.tmpl.offerID, RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
        }
    }
}
