using UnityEngine;

/// <summary>
/// One red packet kind on the send-choose page. Clicking it sends a packet of that kind and records
/// the item as the last choice, whose rewards the send reply then shows.
/// </summary>
public class ClubRedPacketSendChooseItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblCost;

    [HideInInspector]
    public ClubFeeTemplateVO clubFeeTempData;

    public void SetData(ClubFeeTemplateVO data)
    {
        clubFeeTempData = data;
        lblName.text = StormLocalization.Get(data.feeName);
        lblCost.text = data.costNum.ToString();
    }

    void OnClick()
    {
        ClubRedPacketDataCenter.ChoosedSendPacketCtrl = this;
        ClubGiftCGMessage.CG_SendClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, clubFeeTempData.feeID, true);
    }
}
