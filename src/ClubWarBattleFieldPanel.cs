/*
 * Shows the club war battlefield: both clubs' star totals and attack counts, the player's
 * remaining attacks, the top hero-kill lines and a paged view of five city slots for either club.
 * Opening resets to page 0 on the enemy side and asks ClubWarDataCenter for the member list. It
 * then draws the cached data at once and registers a callback that redraws everything when the
 * list arrives. Side switches and page changes redraw only the city slots and replay a black mask
 * fade, and the fade's end handler hides the mask again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubWarBattleFieldPanel : UIPanelCtrlBase
{
    public UILabel myClubName;
    public UILabel myClubStar;
    public UISlider myClubSlider;
    public UILabel myClubAttackNum;
    public GameObject selfMark;

    public UILabel enemyClubName;
    public UILabel enemyClubStar;
    public UISlider enemyClubSlide;
    public UILabel enemyClubAttackNum;

    public ClubWarCountdown countdownCtrl;

    public GameObject switchToMyClubBtn;
    public GameObject switchToEnemyClubBtn;

    /// <summary>
    /// Static, so the chosen side outlives this panel instance; _OnOpen always sets it back to the
    /// enemy side.
    /// </summary>
    public static bool isShowEnemyClub = false;
    public ClubWarBattleFieldMemberCtrl[] memberCtrlArray;

    public UILabel myOwnAttackNum;

    public TweenAlpha blackMaskTweener;
    public GameObject prevBtn;
    public GameObject nextBtn;

    public GameObject heroKillLogGroup;
    public UILabel heroKillLogLabel;
    public GameObject heroSkillRankDlg;
    public UIScrollView heroKillRankScrollView;
    public UIDynamicListCtrl heroKillRankList;

    /// <summary>
    /// Zero-based page of five slots. The buttons keep it between 0 and 3, so at most 20 slots can
    /// be viewed.
    /// </summary>
    private int curPage;

    protected override void _OnOpen(params object[] objs)
    {
        curPage = 0;

        isShowEnemyClub = true;

        ClubWarDataCenter.RequireMemberList();

        SetData();

        DynamicDataCenter.RequestData(EmDataType.CLUB_WAR_MEMBER_LIST, OnMemberListReceivedFromSvr);
    }

    protected override void _OnResume()
    {

    }

    protected override void _OnPause()
    {
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_WAR_MEMBER_LIST, OnMemberListReceivedFromSvr);
    }

    private void SetData()
    {
        // Nothing is drawn until war data has arrived; the member list callback calls this method
        // again.
        if (ClubWarDataCenter.clubWarData == null)
        {
            return;
        }

        GC_Show_Club_Fight_Info_Msg clubWarData = ClubWarDataCenter.clubWarData;

        int fullStar = 60;
        ClubFightGroupClubInfo info = null;

            // Entry 0 fills the first side and entry 1 the second. A star count of 30 out of 60
            // puts the slider at 0.5.
            info = clubWarData.groupClubInfo[0];
            myClubName.text = info.clubName;
            myClubStar.text = string.Format("{0}/{1}", info.star, fullStar);
            myClubSlider.value = (float)info.star / fullStar;

            myClubAttackNum.text = info.fightNum.ToString();

        // The mark shows only when entry 0 is the player's own club.
        selfMark.SetActive(info.clubId == ClubDataCenter.clubInfo.id);
        info = clubWarData.groupClubInfo[1];
            enemyClubName.text = info.clubName;
            enemyClubStar.text = string.Format("{0}/{1}", info.star, fullStar);
            enemyClubSlide.value = (float)info.star / fullStar;
            enemyClubAttackNum.text = info.fightNum.ToString();

        countdownCtrl.Refresh();

        int maxAttackNum = StaticDataCenter.GetConstVO().clubWarChallengeNum;
        // Shows remaining attacks over the maximum: with a maximum of 5 and battleNum 2, this
        // reads 3/5.
        myOwnAttackNum.text = string.Format("{0}/{1}", maxAttackNum - clubWarData.battleNum, maxAttackNum);

        SetMemberInfo();

        string fullInfo = string.Empty;
        string format = StormLocalization.Get("ClubWarMainBattlePanel_KillHero");

        // Only the first two kill entries go into the log; the full list is shown in the rank
        // dialog.
        if(clubWarData.killHeroCount.Count > 0)
        {
            fullInfo += string.Format(format,clubWarData.killHeroCount[0].name, clubWarData.killHeroCount[0].killHeroCount);
        }
        if (clubWarData.killHeroCount.Count > 1)
        {
            fullInfo += "\n"+string.Format(format, clubWarData.killHeroCount[1].name, clubWarData.killHeroCount[1].killHeroCount);
        }

        heroKillLogLabel.text = fullInfo;
    }

    private void SetMemberInfo()
    {
        List<ClubFightMemberInfo> showCityList = isShowEnemyClub ? ClubWarDataCenter.enemyClubMemberList : ClubWarDataCenter.myClubMemberList;

        // Page 1 covers list indexes 5 to 9. Slots past the end of the list are drawn as empty
        // cities with 3 stars, and each slot keeps its list index for its click.
        int index = curPage * 5;
        for (int i = 0; i < 5; i++)
        {
            if (index < showCityList.Count)
            {
                memberCtrlArray[i].SetData(showCityList[index], index);
            }
            else
            {
                memberCtrlArray[i].SetData(3, index);
            }

            index++;
        }

        ShowNextPrevBtn();
        ShowSwitchSelfEnemyBtn();
    }
    private void ShowNextPrevBtn()
    {
        prevBtn.SetActive(curPage > 0);
        nextBtn.SetActive(curPage < 3);
    }

    private void ShowSwitchSelfEnemyBtn()
    {
        switchToEnemyClubBtn.SetActive(!isShowEnemyClub);
        switchToMyClubBtn.SetActive(isShowEnemyClub);
    }

    public void OnMemberListReceivedFromSvr(object[] args)
    {
        SetData();
    }

    //============================================================================================
    // UI event
    //============================================================================================
    public void OnHelpBtnClicked()
    {
        string s = StormLocalization.Get("ClubWarMainBattlePanel_Help");
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", s);
    }
    public void OnSituationBtnClicked()
    {
        //整个军团的情况
        ClubfightCGMessage.CG_Club_Fight_Info(ClubWarDataCenter.clubWarData.groupClubInfo[0].clubId);
    }

    public void OnHeroKillLogClicked()
    {
        heroSkillRankDlg.SetActive(true);
        // Passes every kill entry to the dynamic list, then resets the scroll view's position.
        heroKillRankList.SetList(ClubWarDataCenter.clubWarData.killHeroCount.Count, ClubWarDataCenter.clubWarData.killHeroCount);
        heroKillRankScrollView.ResetPosition();
    }

    public void OnHeroSkillRankDlgClicked()
    {
        heroSkillRankDlg.SetActive(false);
    }

    public void OnSwitchToMyClubBtnClicked()
    {
        isShowEnemyClub = false;
        SetMemberInfo();
        PlayBlackMaskTweener();
    }

    public void OnSwitchToEnemyClubBtnClicked()
    {
        isShowEnemyClub = true;
        SetMemberInfo();
        PlayBlackMaskTweener();
    }

    public void OnPrevBtnClicked()
    {
        if(curPage <= 0)
        {
            return;
        }

        curPage--;

        SetMemberInfo();
        PlayBlackMaskTweener();
    }

    public void OnNextBtnClicked()
    {
        if(curPage >= 3)
        {
            return;
        }

        curPage++;
        SetMemberInfo();
        PlayBlackMaskTweener();
    }

    private void PlayBlackMaskTweener()
    {
        // The mask object is activated and its tween restarted from the beginning on every switch;
        // OnBlackMaskTweenerFinished deactivates it when the fade ends.
        blackMaskTweener.gameObject.SetActive(true);
        blackMaskTweener.ResetToBeginning();
        blackMaskTweener.PlayForward();
    }
    public void OnBlackMaskTweenerFinished()
    {
        blackMaskTweener.gameObject.SetActive(false);
    }
}
