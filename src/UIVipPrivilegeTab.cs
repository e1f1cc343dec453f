/*
 * VIP privilege tab showing the localized privilege text for one VIP level at a time. Opening
 * starts at the player's own VIP level. The prev/next buttons and swipes step one level within 0
 * to maxLv, and each step redraws the title, text and paging buttons through SetVipBenefits.
 */
using UnityEngine;

public class UIVipPrivilegeTab: MonoBehaviour
{
    public UILabel privilegeText;
    public UILabel privilegeTitle;
    public GameObject prevBtn;
    public GameObject nextBtn;
    public UIScrollView textScrollView;

    private int maxLv;
    private int displayingLevel;

    public void _OnOpen(params object[] obj)
    {
        maxLv = RoleDataCenter.GetVipPrivilegeTemplateVo().previewLimit;

        // Reset here, then replaced by the player's level through SetData. If that level is above
        // maxLv, SetVipBenefits ignores it, so displayingLevel stays 0 and the old text remains.
        displayingLevel = 0;

        SetData();
    }

    public void _OnClose()
    {
    }

    public void SetData()
    {
        SetVipBenefits(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
    }

    public void SetVipBenefits(int vipLv)
    {
        if (vipLv < 0 || vipLv > maxLv)
        {
            return;
        }

        displayingLevel = vipLv;

        privilegeTitle.text = string.Format(StormLocalization.Get("Vip_Privilege_title"), vipLv);

        string retStr = string.Empty;

        VipPrivilegeTemplateVO vipPrivilegeTemplateVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv + 1, true);//id starts at 1 but vip level starts at 0

        // A missing template leaves the privilege text empty.
        if (vipPrivilegeTemplateVO != null)
        {
            retStr = StormLocalization.Get(vipPrivilegeTemplateVO.vipPrivilegeTypeID);
        }

        privilegeText.text = retStr;

        prevBtn.SetActive(displayingLevel > 0);
        nextBtn.SetActive(displayingLevel < maxLv);

        // Scrolls back to the top, since the new text can differ in length from the last.
        textScrollView.ResetPosition();
    }

    public void OnPreBtnCliced()
    {
        if (displayingLevel == 0)
        {
            return;
        }
        displayingLevel--;
        SetVipBenefits(displayingLevel);
    }

    public void OnNextBtnCliced()
    {
        if (displayingLevel == maxLv)
        {
            return;
        }
        displayingLevel++;
        SetVipBenefits(displayingLevel);
    }

    public void OnSlide(EmSlideDirection direction)
    {
        // A left swipe moves to the next level and a right swipe to the previous one, each bounded
        // by the range checks.
        if (direction == EmSlideDirection.left)
        {
            OnNextBtnCliced();
        }
        else if (direction == EmSlideDirection.right)
        {
            OnPreBtnCliced();
        }
    }
}
