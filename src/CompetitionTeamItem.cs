using UnityEngine;

/// <summary>
/// One team group of the competition sign-up: how many have joined it, a mark on the recommended
/// (least crowded) group, and a click that picks the group to sign up for.
/// </summary>
public class CompetitionTeamItem : MonoBehaviour
{
    public UILabel countLabel;
    public GameObject recommendMark;

    [HideInInspector]
    public ContestTeamGroup teamData;

    public void SetInfo(ContestTeamGroup data)
    {
        teamData = data;
        countLabel.text = data.teamGroupCount.ToString();
        ShowRecommend(false);
    }

    public void ShowRecommend(bool show)
    {
        recommendMark.SetActive(show);
    }

    public void OnClick()
    {
        if (teamData != null)
        {
            CompetitionDataCenter.signupIndex = teamData.teamGroup;
        }
    }
}
