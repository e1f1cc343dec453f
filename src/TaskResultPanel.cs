using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward list shown over the task panel when a task's rewards are claimed; the close button
/// hides it.
/// </summary>
public class TaskResultPanel : MonoBehaviour
{
    public AwardGridCtrl awardGrid;

    public void SetContent(List<RewardData> rewardList)
    {
        awardGrid.ShowAwards(rewardList, true);
    }

    public void OnCloseClick()
    {
        gameObject.SetActive(false);
    }
}
