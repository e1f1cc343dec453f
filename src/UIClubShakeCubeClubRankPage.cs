/*
 * Shows the club dice rank page. The grid always lists every ClubDodHeroRankTemplateVO reward row.
 * When a ClubDiceRankBean ranking list is passed as the first argument, the player's club name and
 * rank rows also appear. The rank is found by matching clubId to the player's club id, and stays
 * as the no-rank text when that club is not in the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubeClubRankPage: UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject prefabAwardItem;
    public UILabel lblMyClubRank;
    public UILabel lblMyClubName;

    protected override void _OnOpen(params object[] obj)
    {
        ShowAwardPanelInfo();
        if(obj.Length > 0)
        {
            lblMyClubRank.transform.parent.gameObject.SetActive(true);
            lblMyClubName.transform.parent.gameObject.SetActive(true);
            // obj[0] must be a List<ClubDiceRankBean>, otherwise the cast throws. It is stored
            // before ShowRankPanelInfo reads it.
            rankMsg = (List<ClubDiceRankBean>)obj[0];
            ShowRankPanelInfo();
        }
        else
        {
            lblMyClubRank.transform.parent.gameObject.SetActive(false);
            lblMyClubName.transform.parent.gameObject.SetActive(false);
        }
    }

    private void ShowAwardPanelInfo()
    {
        grid.ClearObjList();
        List<ClubDodHeroRankTemplateVO> tempAwardlst = new List<ClubDodHeroRankTemplateVO>();
        foreach (var rankItem in ClubDodHeroRankTemplateVODataCenter.instance.array)
        {
            tempAwardlst.Add(rankItem);
        }
        grid.SetInfoList(tempAwardlst, prefabAwardItem, false);
    }

    public void OnClubOwnHeadClicked(UIDiceClubRankItemCtrl item)
    {
        // Only clicks on the player's own club send the show-image request.
        if(item.rankData.clubId == ClubDataCenter.clubInfo.id)
        {
            ClubDiceCGMessage.CG_Club_Show_Image(item.rankData.clubId);
        }
    }

    private List<ClubDiceRankBean> rankMsg;
    public void ShowRankPanelInfo()
    {
        lblMyClubName.text = ClubDataCenter.clubInfo.clubName;
        // The no-rank text is set first and stays if the loop finds no matching club.
        lblMyClubRank.text = StormLocalization.Get("Impress_lable_NoRank");

        foreach (var item in rankMsg)
        {
            if(item.clubId == ClubDataCenter.clubInfo.id)
            {
                lblMyClubRank.text = item.rank.ToString();
                break;
            }
        }
    }
}
