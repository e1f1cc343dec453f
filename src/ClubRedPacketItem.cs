using UnityEngine;

/// <summary>
/// One red packet the player may pick on the club red packet panel: its kind's name and the picks
/// left of its kind's count. Its pick button picks it while the day's picks last; its record
/// button asks for who picked what from it.
/// </summary>
public class ClubRedPacketItem : UISuperGridItemCtrl
{
    [HideInInspector]
    public RoleGiftInfoBean giftData;

    public UILabel lblName;
    public UILabel lblNum;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        giftData = data.mDataBase as RoleGiftInfoBean;
        ClubFeeTemplateVO feeVO = ClubFeeTemplateVODataCenter.GetTemplateVO(giftData.giftId);
        lblName.text = StormLocalization.Get(feeVO.feeName);
        lblNum.text = string.Format("{0}/{1}", feeVO.feeNum - giftData.useNum, feeVO.feeNum);
    }

    public void OnBtnPickClick()
    {
        if (ClubRedPacketDataCenter.IsGetTimesEnough())
        {
            ClubGiftCGMessage.CG_GetClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, giftData.giftKey, giftData.giftState);
        }
    }

    public void OnBtnRecordClick()
    {
        ClubGiftCGMessage.CG_Show_GiftRewardInfo(RoleDataCenter.roleInfoData.roleInfoBean.clubId, giftData.giftKey, giftData.giftState);
    }
}
