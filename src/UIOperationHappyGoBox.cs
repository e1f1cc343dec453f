/*
 * Shows one activity reward box: its name comes from the first reward, and rewardState picks the
 * open or closed art plus one of three markers. A click shows a tip or sends a claim request.
 * SetInfo must run first, because both click handlers read activityItemBean and activityId.
 */
using UnityEngine;

public class UIOperationHappyGoBox : MonoBehaviour
{
    public GameObject openStatus;
    public GameObject closeStatus;

    public UILabel lblBoxName;

    public ActivityItemBean activityItemBean;

    public GameObject receiveObj;
    public GameObject noOverObj;
    public GameObject receivedObj;

    private int activityId;
    public void SetInfo(ActivityItemBean itemBean, int tempActivityId)
    {
        activityItemBean = itemBean;
        activityId = tempActivityId;
        // activityId is stored before the null check, so it is kept even when the bean is null.
        if (activityItemBean == null)
        {
            Debug.LogError("activityItemBean is null");
            return;
        }

        if (activityItemBean.itemRewardList.Count > 0)
        {
            CommonItemInfoBundle commonItem = MaterialOriginPanel.GetCommonItemInfo(activityItemBean.itemRewardList[0].rewardKind, activityItemBean.itemRewardList[0].rewardId);
            lblBoxName.text = commonItem.myName;
        }
        else
        {
            lblBoxName.text = string.Empty;
        }
        // All three markers are hidden first, so at most one is shown after the switch.
        receiveObj.SetActive(false);
        noOverObj.SetActive(false);
        receivedObj.SetActive(false);
        // 0 closed with the not-finished marker, 1 open with the receive marker, 2 open with the
        // received marker. Other values leave the open and closed objects as they were and show no
        // marker.
        switch(activityItemBean.rewardState)
        {
            case 0:

                openStatus.SetActive(false);
                closeStatus.SetActive(true);
                noOverObj.SetActive(true);
                break;
            case 1:
                openStatus.SetActive(true);
                closeStatus.SetActive(false);
                receiveObj.SetActive(true);
                break;
            case 2:
                openStatus.SetActive(true);
                closeStatus.SetActive(false);
                receivedObj.SetActive(true);
                break;
        }
    }

    public void ShowTipOnBox()
    {
        if (activityItemBean.itemRewardList.Count > 0)
        {
            MUtils.ShowItemPoptips(activityItemBean.itemRewardList[0].rewardKind, activityItemBean.itemRewardList[0].rewardId, transform);
        }
        else
        {
            Debug.LogError("activityItemBean.itemRewardList 's Count is Wrong!");
        }
    }

    public void OnReceiveBtnClick()
    {
        // Sends the activity id, this item's id and a count of 1.
        ActivityCGMessage.CG_Get_ActivityReward(activityId, activityItemBean.activityItemId, 1);
    }
}
