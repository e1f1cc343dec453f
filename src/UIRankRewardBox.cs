/*
 * One reward box on the power ranking progress bar. SetInfo copies the reward, its state and its
 * threshold value at one index and sets the box visuals. A click opens the box award panel, with a
 * claim request sent from its callback.
 */
using UnityEngine;

public class UIRankRewardBox : MonoBehaviour
{
    public GameObject closeBoxGo;
    public GameObject openBoxGo;
    public UILabel numLabel;
    public BoxStaus status;
    public ParticleSystem openEffect;
    public ParticleSystem readyEffect;
    public UIItemDetailTipsPanel rewardTipPanel;
    public Transform rewardShowTipTransform;

    /// <summary>
    /// Used only to read the activity id when sending the claim request.
    /// </summary>
    public PowerRankPanel powerRankPanel;

    private ActivityItemBean reward;
    private int rewardState;
    [HideInInspector]
    public int rewardValue;
    private int rewardId;

    public void SetInfo(int index, OperationActiviyData.MyReward myReward)
    {
        if (myReward == null)
        {
            TDDebug.LogUI("URankRewardBox SetInfo Params is Null");
            return;
        }
        // index must be valid for all three parallel lists: selfRewardData, selfRewardState and
        // selfRewardValue.
        reward = myReward.selfRewardData[index];
        rewardState = myReward.selfRewardState[index];
        rewardValue = myReward.selfRewardValue[index];
        // State 2 shows the open box. State 1 shows a closed box with the ready effect, and any
        // other value shows a closed box without it.
        if (rewardState == 2)
        {
            openBoxGo.SetActive(true);
            closeBoxGo.SetActive(false);
            readyEffect.gameObject.SetActive(false);
            openEffect.gameObject.SetActive(false);
        }
        else
        {
            openBoxGo.SetActive(false);
            openEffect.gameObject.SetActive(false);
            closeBoxGo.SetActive(true);
            readyEffect.gameObject.SetActive(rewardState == 1);
        }
        numLabel.text = rewardValue.ToString();
    }

    public void OnBoxClick()
    {
        UIDailyTaskBoxAwardPanel panel = (UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskBoxAwardPanel")) as UIDailyTaskBoxAwardPanel;
        // The award panel status is 3 minus rewardState, so states 0, 1 and 2 map to BoxStaus
        // values 3, 2 and 1. The callback sends the claim request only for state 1.
        panel.SetInfo(reward.itemRewardList, (BoxStaus)(3 - rewardState), () =>
        {
            if (rewardState == 1)
            {
                ActivityCGMessage.CG_Get_ActivityReward(powerRankPanel.activityData.activityListData.activityId, reward.activityItemId, 1);
            }
        });
    }
}
