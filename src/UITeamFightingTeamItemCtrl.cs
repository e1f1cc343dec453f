/*
 * Drives one member slot of a team-fighting team view. It shows a member's name, head, VIP level,
 * hero slots and summed fight value, and toggles the invite, leader and ban groups. The public Set
 * methods are alternative states the panel picks per slot. SetEmpty hides the slot, SetCanContrl
 * and SetCreateInfo show the local role with empty heroes, and SetMemberData shows a
 * server-provided member. SetHeroData can be called after any of these to fill the hero slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITeamFightingTeamItemCtrl : MonoBehaviour
{
    public UILabel        lblName;

    public UIImageCtrl    headIcon;

    public UIVIPCtrl      vipCtrl;

    public UILabel        lblFightValue;

    public GameObject banToggleObj;

    public GameObject     emptyObj;

    public GameObject     inviteObj;

    public GameObject     headerObj;

    public UIButton3      prepareBtn;

    public List<UITeamFightingTeamAddHeroItemCtrl> addHeroCtrlList;

    /// <summary>
    /// The ban group is hidden only here, so the other states rely on this being called first to
    /// clear it.
    /// </summary>
    public void SetEmpty()
    {
        emptyObj.SetActive(false);
        SetInviteGroupStatus(false);
        SetHeaderGroupStatus(false);
        SetBanGroupStatus(false);
        prepareBtn.isEnabled = true;
    }

    /// <summary>
    /// This state is for the local player's open slot. The prepare button stays enabled and the
    /// leader, invite and ban groups stay off.
    /// </summary>
    public void SetCanContrl()
    {
        emptyObj.SetActive(true);
        SetInviteGroupStatus(false);
        SetHeaderGroupStatus(false);
        SetInfoEmpty();
        prepareBtn.isEnabled = true;
    }

    public void SetCreateInfo()
    {
        emptyObj.SetActive(true);
        SetHeaderGroupStatus(true);
        SetInviteGroupStatus(false);
        SetInfoEmpty();
    }

    /// <summary>
    /// Fills the slot from the local role's data, resets the fight value to 0, and clears every
    /// hero slot by its index.
    /// </summary>
    private void SetInfoEmpty()
    {
        lblName.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
        headIcon.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);
        vipCtrl.SetVIP(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);

        long value = 0;
        lblFightValue.text = value.ToString();

        for (int i = 0; i < addHeroCtrlList.Count; i++)
        {
            addHeroCtrlList[i].SetEmpty(i);
        }
    }

    /// <summary>
    /// Invite and ban controls follow isHeader, so only the leader's own slot shows them. Prepare
    /// is disabled for any slot that holds a listed member.
    /// </summary>
    public void SetMemberData(TeamMemberInfo memberInfo, bool isHeader)
    {
        emptyObj.SetActive(true);
        SetHeaderGroupStatus(isHeader);

        lblName.text = SystemDataCenter.CombineLadderPlayerName(memberInfo.name, memberInfo.serverId);
        headIcon.SetImage(memberInfo.image);
        vipCtrl.SetVIP(memberInfo.vipLevel);

        SetHeroData(memberInfo.heroList, false);

        SetInviteGroupStatus(isHeader);
        SetBanGroupStatus(isHeader);
        prepareBtn.isEnabled = false;
    }

    /// <summary>
    /// Each slot is cleared first and then filled if a hero exists at that index, so stale heroes
    /// never remain. Heroes beyond the slot count are ignored. The fight value sums only the
    /// displayed heroes: with three slots and heroes of power 100 and 250, it shows 350 and the
    /// third slot stays empty.
    /// </summary>
    public void SetHeroData(List<HeroAttributeBean> heroAttList, bool isCan)
    {
        long value = 0;
        for (int i = 0; i < addHeroCtrlList.Count; i++)
        {
            addHeroCtrlList[i].SetEmpty(i);
            if (heroAttList.Count > i)
            {
                value += heroAttList[i].fightPower;
                addHeroCtrlList[i].SetData(heroAttList[i], isCan);
            }
        }

        lblFightValue.text = value.ToString();
    }

    private void SetInviteGroupStatus(bool isShow)
    {
        if (inviteObj != null)
        {
            inviteObj.SetActive(isShow);
        }
    }

    private void SetHeaderGroupStatus(bool isShow)
    {
        if (headerObj != null)
        {
            headerObj.SetActive(isShow);
        }
    }

    private void SetBanGroupStatus(bool isShow)
    {
        if (banToggleObj != null)
        {
            banToggleObj.SetActive(isShow);
        }
    }
}
