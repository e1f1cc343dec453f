/*
 * Signup panel. Opening requests the sign state with OnSignDataReceive as the callback, which
 * passes the team groups to SetInfo, and closing removes the callback. Resuming shows the
 * competition hero models. The signup button asks for confirmation, then either sends the signup
 * or opens the formation panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionSignupPanel : UIPanelCtrlBase
{
    public List<CompetitionTeamItem> teamItemlist = new List<CompetitionTeamItem>();
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.Competition_SignState, OnSignDataReceive, true);
    }

    protected override void _OnResume()
    {
        base._OnResume();
        DisplayModelManager.ShowCompetitionHero();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnSignDataReceive);
    }

    public void OnSignDataReceive(params object[] obj)
    {
        SetInfo(CompetitionDataCenter.mainMsg.teamGroupList);
    }

    /// <summary>
    /// teamItemlist needs at least as many items as teamDataList. The group with the smallest
    /// teamGroupCount is recommended, and the strict &lt; gives ties to the earliest one. For
    /// example, counts [30,12,12] recommend index 1.
    /// </summary>
    public void SetInfo(List<ContestTeamGroup> teamDataList)
    {
        long lowestCount = 0;
        int recommendIndex = 0;
        for (int i = 0; i < teamDataList.Count; i++)
        {
            teamItemlist[i].SetInfo(teamDataList[i]);
            if (i == 0)
            {
                lowestCount =  teamDataList[i].teamGroupCount;
                recommendIndex = i;
            }
            else
            {
                if (teamDataList[i].teamGroupCount < lowestCount)
                {
                    lowestCount = teamDataList[i].teamGroupCount;
                    recommendIndex = i;
                }
            }
        }
        // With an empty list recommendIndex stays 0, so the first item is still marked as recommended.
        teamItemlist[recommendIndex].ShowRecommend(true);
    }
    public void OnSignUpClick()
    {
        // The click does nothing unless the status is SIGNUP.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            MUtils.ShowNotice(StormLocalization.Get("Competition_ConfirmFormation"), SureFormation, GoToFormation, StormLocalization.Get("Competition_SignUp_buttonLabel_sureSignUp"), StormLocalization.Get("Competition_SignUp_buttonLabel_changformation"));
        }
    }

    public void OnCloseBtnClick()
    {
        CloseClick();
        // After closing, the main competition panel is reopened with argument 0.
        UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", 0);
    }

    void SureFormation()
    {
        // The signup uses signupIndex as held by CompetitionDataCenter.
        ContestCGMessage.CG_ContestSignup(CompetitionDataCenter.signupIndex, true);
    }

    void GoToFormation()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    }

}
