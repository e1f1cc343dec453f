using UnityEngine;

/// <summary>
/// A club member's detail: the member tapped in the member list
/// (ClubDataCenter.curSelectedShowDetailMember) and the heroes of the player-info reply that opens
/// it. Its buttons evict the member, abdicate to them, appoint them vice leader or cancel their vice
/// leadership, each shown only when the viewer's job allows it; those replies close the panel.
/// </summary>
public class ClubRoleOwnHeroPanel : UIPanelCtrlBase
{
    public UISuperGrid heroListGrid;
    public GameObject heroItemPerfab;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel powerLabel;
    public UILabel jobLabel;

    public GameObject evictBtn;
    public GameObject abdicateBtn;
    public GameObject appointBtn;
    public GameObject cancelViceBtn;

    private ClubMemberInfoBean member;

    protected override void _OnOpen(params object[] obj)
    {
        member = ClubDataCenter.curSelectedShowDetailMember;
        nameLabel.text = member.roleName;
        lvLabel.text = "LV." + member.roleLv;
        powerLabel.text = member.fightPower.ToString();
        JobTemplateVO memberJob = JobTemplateVODataCenter.GetTemplateVO(member.title);
        jobLabel.text = memberJob == null ? string.Empty : StormLocalization.Get(memberJob.nameID);
        heroListGrid.SetInfoList<ArenaHeroInfo>(OtherPlayerDataCenter.othersInfo.arenaHeroList, heroItemPerfab);

        // Nothing is done to oneself; appoint and cancel depend on whether the member is vice leader.
        bool other = member.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        bool isVice = member.title == ClubDataCenter.JOB_FUZHANGLAO;
        JobTemplateVO myJob = ClubDataCenter.myJobTempData;
        evictBtn.SetActive(other && myJob.expel == 1);
        abdicateBtn.SetActive(other && myJob.demise == 1);
        appointBtn.SetActive(other && !isVice && myJob.appoint == 1);
        cancelViceBtn.SetActive(other && isVice && myJob.demotion == 1);
    }

    public void OnEvictBtnClick()
    {
        ClubCGMessage.CG_Evict_Club(member.uid, ClubDataCenter.clubInfo.id);
    }

    public void OnAbdicateBtnClick()
    {
        ClubCGMessage.CG_Abdicate_Club(member.uid, ClubDataCenter.clubInfo.id);
    }

    public void OnAppointViceBtnClick()
    {
        ClubCGMessage.CG_Appoint_ViceLead(ClubDataCenter.clubInfo.id, member.uid);
    }

    public void OnCancelViceBtnClick()
    {
        ClubCGMessage.CG_Cancle_ViceLead(ClubDataCenter.clubInfo.id, member.uid);
    }
}
