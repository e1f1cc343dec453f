/*
 * Shows elapsed matching time while waiting for a team. It sends the first match request on open
 * and repeats it on a fixed interval. Polling and the clock start only after the first reply
 * reaches RefreshMatchData. A reply with a positive team id closes this panel and opens the team
 * panel.
 */
using UnityEngine;

public class UITeamFightingTimePanel : UIPanelCtrlBase
{
    public UILabel lblMatchTime;

    private float curMatchTime;

    private int requestCount;

    private int transcriptId;

    private int requestTime;

    private bool isRequest = false;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        curMatchTime = 0;
        if (obj.Length > 0)
        {
            transcriptId = (int)obj[0];
        }
        else
        {
            transcriptId = 0;
        }

        // Starting at 1 means the first repeat goes out once more than requestTime seconds have
        // elapsed. With requestTime 5, repeats follow after 5, 10 and 15 seconds.
        requestCount = 1;
        isRequest = false;
        requestTime = StaticDataCenter.GetConstVO().teamInvite / 1000;

        DynamicDataCenter.RequestData(EmDataType.TeamFightingMatchLoading, RefreshMatchData, true);
        TeamServerCGMessage.CG_Match_Team(transcriptId, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        isRequest = false;
        DynamicDataCenter.RemoveCallBack(EmDataType.TeamFightingMatchLoading, RefreshMatchData);
    }

    private void RefreshMatchData(params object[] paras)
    {
        if (paras.Length < 1)
        {
            return;
        }

        isRequest = true;

        GC_Match_Team_Msg MatchTeamMsg = paras[0] as GC_Match_Team_Msg;
        // The team panel is opened with no arguments, so it starts outside create mode and waits
        // for team data.
        if (MatchTeamMsg.teamId > 0)
        {
            CloseClick();
            UIPanelManagerLocal.instance.OpenPanel("City/TeamFightingTeamPanel", new object[0]);
        }
    }

    void Update()
    {
        if (!isRequest)
        {
            return;
        }

        curMatchTime += Time.deltaTime;
        // Elapsed seconds are rounded up before formatting, so 0.2 s displays as 1 second.
        lblMatchTime.text = MUtils.GetHourMinSecond(Mathf.CeilToInt(curMatchTime));
        if (curMatchTime > requestTime * requestCount)
        {
            requestCount++;
            TeamServerCGMessage.CG_Match_Team(transcriptId, true);
        }
    }

    public void OnCancelBtnClick()
    {
        CloseClick();
    }
}
