/*
 * Shows the team lobby for team fighting: title, up to a fixed number of member slots, ban toggle,
 * start button and dismiss countdown. _OnOpen resets the slots and subscribes RefreshShowTeamData
 * to team data. That callback redraws everything from the latest GC_Show_Team_Data_Msg and decides
 * which empty slot belongs to the local player. While the team is not yet full, Update re-requests
 * team data on a fixed interval. Button handlers send prepare, invite, ban and fight requests
 * using either the template id passed on open or the id in the last received message.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITeamFightingTeamPanel : UIPanelCtrlBase
{
    public UILabel           lblWaveName;

    public UIToggle          banToggle;

    public UIButton3         startBtn;

    public UILabel           countDownTips;

    public UICountDownTimer  dismissTimer;

    public List<UITeamFightingTeamItemCtrl> teamCtrlList;

    /// <summary>
    /// Index of the slot the local player controls. It stays -1 when RefreshShowTeamData cannot
    /// place the player.
    /// </summary>
    private int curItemIndex = 0;

    private int teamVOId     = 0;

    /// <summary>
    /// Seconds between repeated team-data requests, taken from the teamInvite constant by integer
    /// division by 1000 (for example, 5500 gives 5).
    /// </summary>
    private int requestTime  = 0;

    private int requestCount = 0;

    private bool isCreate   = false;

    private bool isJoin     = false;

    /// <summary>
    /// True while the last message showed fewer members than
    /// TeamFightingDataCenter.startMemberCount; Update polls only then.
    /// </summary>
    private bool isRequest = false;

    /// <summary>
    /// curMatchTime and requestCount are not reset on open, so the polling schedule continues from
    /// earlier openings of the same instance.
    /// </summary>
    private float curMatchTime;

    private GC_Show_Team_Data_Msg showTeamMsg;

    protected override void _OnOpen(params object[] objs)
    {
        if (objs != null && objs.Length > 0)
        {
            // Arguments are positional. objs[0] is the template id and objs[1] the create flag. If
            // the flag is missing, isCreate keeps the false set by _OnClose.
            teamVOId = (int)objs[0];
        }
        if (objs != null && objs.Length > 1)
        {
            isCreate = (bool)objs[1];
        }

        InitInterfaceData();

        DynamicDataCenter.RequestData(EmDataType.TeamFightingShowTeamData, RefreshShowTeamData, true);
    }

    protected override void _OnClose()
    {
        isCreate = isJoin = isRequest = false;
        DynamicDataCenter.RemoveCallBack(EmDataType.TeamFightingShowTeamData, RefreshShowTeamData);
        TeamFightingDataCenter.chooseHeroDataList.Clear();
    }

    /// <summary>
    /// Negating the header comparison sorts members in descending header order, so a member whose
    /// header is 1 comes before one whose header is 0.
    /// </summary>
    private int CompareTo(TeamMemberInfo me, TeamMemberInfo other)
    {
        return (-1 * me.header.CompareTo(other.header));
    }

    private void InitInterfaceData()
    {
        for (int i = 0; i < teamCtrlList.Count; i++)
        {
            teamCtrlList[i].SetEmpty();
        }

        // In create mode, slot 0 shows the local player as leader before any team data has
        // arrived.
        if (isCreate)
        {
            curItemIndex = 0;
            SetTitle(teamVOId);
            teamCtrlList[0].SetCreateInfo();
        }

        startBtn.isEnabled = false;
        countDownTips.gameObject.SetActive(false);
        dismissTimer.gameObject.SetActive(false);

        isRequest = false;
        showTeamMsg = null;
        requestTime = StaticDataCenter.GetConstVO().teamInvite / 1000;
    }

    private void SetTitle(int id)
    {
        TeamFightingTemplateVO template = TeamFightingTemplateVODataCenter.GetTemplateVO(id, true);
        if (template != null)
        {
            lblWaveName.text = string.Format("{0}   -   {1}", StormLocalization.Get(template.teamNameId1), StormLocalization.Get(template.teamNameId2));
        }
        else
        {
            lblWaveName.text = string.Empty;
        }
    }

    void Update()
    {
        if (!isRequest)
        {
            return;
        }

        if (showTeamMsg != null)
        {
            curMatchTime += Time.deltaTime;
            // With requestCount starting at 0, the first frame after data arrives sends a request
            // at once. Later requests follow each multiple of requestTime: with requestTime 5,
            // they go out once more than 5 and then more than 10 seconds have elapsed.
            if (curMatchTime > requestTime * requestCount)
            {
                requestCount++;
                if (showTeamMsg.teamId > 0 && TeamFightingDataCenter.teamId > 0)
                {
                    TeamServerCGMessage.CG_Show_Team_Data(true);
                }
            }
        }
    }

    /// <summary>
    /// Any later message fully replaces showTeamMsg and redraws all slots, so slot state never
    /// depends on earlier messages.
    /// </summary>
    private void RefreshShowTeamData(params object[] paras)
    {
        if (paras.Length < 1)
        {
            return;
        }

        showTeamMsg = paras[0] as GC_Show_Team_Data_Msg;
        SetTitle(showTeamMsg.modelId);

        banToggle.value = (showTeamMsg.status == 1);

        bool isEnabled = (showTeamMsg.memberList.Count == TeamFightingDataCenter.startMemberCount);
        startBtn.isEnabled = isEnabled;
        // A full team enables start and stops polling. A partial team keeps Update re-requesting.
        isRequest = !isEnabled;

        countDownTips.gameObject.SetActive(true);
        dismissTimer.gameObject.SetActive(true);
        countDownTips.text = "　　　　　" + StormLocalization.Get("TeamFightingTeamPanel_CountDownTips");
        dismissTimer.StartCountDown(showTeamMsg.time, gameObject, string.Empty, UICountDownTimer.TimerType.SystemTime, 0, null);

        // Sorting first puts the leader in slot 0 before indices are matched to slots.
        showTeamMsg.memberList.Sort(CompareTo);
        curItemIndex = -1;
        isJoin = false;

        for (int i = 0; i < showTeamMsg.memberList.Count; i++)
        {
            TeamMemberInfo tempMember = showTeamMsg.memberList[i];
            // A member is the local player only if both serverId and userId match the message's
            // own ids.
            if (tempMember.serverId == showTeamMsg.serverId && tempMember.userId == showTeamMsg.userId)
            {
                curItemIndex = i;
                break;
            }
        }

        // When the player is not yet in the list, they are joining, and their slot is the first
        // free one: index 1 after one member or 2 after two. Any other count leaves -1, and then
        // no slot becomes controllable.
        if (curItemIndex == -1)
        {
            isJoin = true;
            if (showTeamMsg.memberList.Count == 1)
            {
                curItemIndex = 1;
            }
            else if (showTeamMsg.memberList.Count == 2)
            {
                curItemIndex = 2;
            }
        }

        for (int i = 0; i < teamCtrlList.Count; i++)
        {
            if (i < showTeamMsg.memberList.Count)
            {
                TeamMemberInfo memberInfo = showTeamMsg.memberList[i];
                // The leader flag passed to the slot is true only when this member is a header and
                // is the local player, so only the local leader sees invite and ban controls.
                teamCtrlList[i].SetMemberData(memberInfo, (memberInfo.header > 0 && memberInfo.serverId == showTeamMsg.serverId && memberInfo.userId == showTeamMsg.userId));
            }
            else
            {
                if (i == curItemIndex)
                {
                    teamCtrlList[i].SetCanContrl();
                    if (TeamFightingDataCenter.chooseHeroDataList.Count > 0)
                    {
                        teamCtrlList[i].SetHeroData(TeamFightingDataCenter.chooseHeroDataList, true);
                    }
                }
                else
                {
                    teamCtrlList[i].SetEmpty();
                }
            }
        }
    }

    /// <summary>
    /// Re-applies the chosen heroes to the local slot: in create mode before any team data has
    /// arrived, or in join mode once a slot index is known. It then asks for fresh team data if a
    /// team id exists.
    /// </summary>
    protected override void _OnResume()
    {
        if (isCreate && showTeamMsg == null && TeamFightingDataCenter.chooseHeroDataList.Count > 0)
        {
            teamCtrlList[curItemIndex].SetHeroData(TeamFightingDataCenter.chooseHeroDataList, true);
        }

        if (isJoin && curItemIndex >= 0 && TeamFightingDataCenter.chooseHeroDataList.Count > 0)
        {
            teamCtrlList[curItemIndex].SetHeroData(TeamFightingDataCenter.chooseHeroDataList, true);
        }

        if (TeamFightingDataCenter.teamId > 0)
        {
            TeamServerCGMessage.CG_Show_Team_Data(true);
        }
    }

    protected override void _OnPause()
    {

    }

    public void OnBanBtnClick()
    {
        if (showTeamMsg != null)
        {
            // The flag is set before sending, so while it stays set, further clicks send nothing.
            if (!TeamFightingDataCenter.isCanotBan)
            {
                TeamFightingDataCenter.isCanotBan = true;
                TeamServerCGMessage.CG_Set_Ban_On_Match(showTeamMsg.teamId, true);
            }
        }
    }

    public void OnPrepareBtnClick()
    {
        List<long> tempList = new List<long>();
        for (int i = 0; i < TeamFightingDataCenter.chooseHeroDataList.Count; i++)
        {
            tempList.Add(TeamFightingDataCenter.chooseHeroDataList[i].key);
        }

        // Without team data, the prepare request uses the template id from opening and team id 0.
        // Otherwise it uses the message's model and team ids. The list holds the key of each
        // chosen hero in order.
        if (showTeamMsg == null)
        {
            TeamServerCGMessage.CG_Prepare_Team(teamVOId, 0, 0, tempList, true);
        }
        else
        {
            TeamServerCGMessage.CG_Prepare_Team(showTeamMsg.modelId, 0, showTeamMsg.teamId, tempList, true);
        }
    }

    public void OnWorldTeamInviteBtnClick()
    {
        TeamServerCGMessage.CG_Invite_Team(3, true);
    }

    public void OnClubInviteBtnClick()
    {
        TeamServerCGMessage.CG_Invite_Team(1, true);
    }

    public void OnGoToFightBtnClick()
    {
        if (showTeamMsg != null)
        {
            TeamFightingTemplateVO template = TeamFightingTemplateVODataCenter.GetTemplateVO(showTeamMsg.modelId, true);
            if (template != null)
            {
                // CurBattleId is stored before the stamina check, so it is set even when the buy
                // panel opens instead.
                TeamFightingDataCenter.CurBattleId = template.battleId;
                BattleNormalSetVO battleNormalVO = StaticDataCenter.GetBattleNormalTemplate(template.battleId);
                if (battleNormalVO != null)
                {
                    // If the battle costs more than the role's current physical value, the buy
                    // panel opens instead of sending the fight check.
                    if (battleNormalVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", new object[] { 5 });
                    }
                    else
                    {
                        TeamFightingDataCenter.curTeamVO = template;
                        TeamServerCGMessage.CG_Check_Fight(template.battleId, showTeamMsg.teamId, true);
                    }
                }
                else
                {
                    Debug.LogError("TeamFighting BattleId is not in BattleNormalSetVO");
                }
            }
        }
    }
}
