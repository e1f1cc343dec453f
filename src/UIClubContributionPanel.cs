/*
 * Opening the page registers one handler for state replies and one for donation and chest changes;
 * the state handler fills donation rows and score chests from the reply, and the change handler
 * requests the state again for the player's club. Each registration in _OnOpen is undone in
 * _OnClose with the same handler.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Club donation page: one row per donation kind, marked done when the state reply lists its id,
/// and the club score with its reward chests. The contribute state reply fills it; a donation or
/// a claimed chest asks for the state again.
/// </summary>
public class UIClubContributionPanel : UIPanelCtrlBase
{
    public UIClubContributeItem[] contributeItems;
    public UIClubScoreBox[] scoreBoxes;
    public UILabel lblClubScore;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CONTRIBUTION_STATE, OnStateReceived, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CONTRIBUTION, OnStateChanged, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_SCORE_REWARD, OnStateChanged, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CONTRIBUTION_STATE, OnStateReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CONTRIBUTION, OnStateChanged);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SCORE_REWARD, OnStateChanged);
    }

    public void ReciveClubContributionState(GC_Get_Contribute_State_Msg msg)
    {
        OfferTemplateVO[] offers = OfferTemplateVODataCenter.instance.array;
        // Rows pair with offer templates by position. With 5 rows and 3 offers, rows 3 and 4 are
        // hidden; offers beyond the row count are not shown.
        for (int i = 0; i < contributeItems.Length; i++)
        {
            if (i < offers.Length)
            {
                ClubContributionData data = new ClubContributionData();
                data.tmpl = offers[i];
                data.isFinish = msg.contributeIdList.Contains(offers[i].offerID);
                contributeItems[i].gameObject.SetActive(true);
                contributeItems[i].SetData(data);
            }
            else
            {
                contributeItems[i].gameObject.SetActive(false);
            }
        }

        lblClubScore.text = msg.clubScore.ToString();
        // Chests go from the lowest score grade up.
        List<ClubScoreTemplateVO> scores = new List<ClubScoreTemplateVO>(ClubScoreTemplateVODataCenter.instance.array);
        scores.Sort((a, b) => a.scoreGrade.CompareTo(b.scoreGrade));
        for (int i = 0; i < scoreBoxes.Length; i++)
        {
            if (i < scores.Count)
            {
                ClubScoreData data = new ClubScoreData();
                data.tmpl = scores[i];
                // Each chest's reward state comes from the club level, the current score and the
                // reply's reward score and fetched times lists.
                data.UpdateClubScroeRewardState(ClubDataCenter.clubInfo.lv, msg.clubScore, msg.rewardScoreList, msg.fetchedTimesList);
                scoreBoxes[i].gameObject.SetActive(true);
                scoreBoxes[i].SetData(data);
            }
            else
            {
                scoreBoxes[i].gameObject.SetActive(false);
            }
        }
    }

    void OnStateReceived(params object[] paras)
    {
        // An empty call is ignored; a first argument of another type reaches
        // ReciveClubContributionState as null.
        if (paras.Length > 0)
        {
            ReciveClubContributionState(paras[0] as GC_Get_Contribute_State_Msg);
        }
    }

    void OnStateChanged(params object[] paras)
    {
        // The rows are not patched locally; the whole state is asked for again.
        ClubCGMessage.CG_Get_Contribute_State(RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
    }
}
