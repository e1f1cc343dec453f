/*
 * One selectable gift box in the limited-time offers list. SetInfo shows the name of its first
 * reward, stores the bean and the object to notify, clears the selection mark and picks an open or
 * closed look from rewardState. OnBoxClick sends the stored method name to that object with this
 * box as the argument.
 */
using UnityEngine;

public class UIOperationLimitedTimeOffersBox : MonoBehaviour
{
    // 打开状态
    public GameObject openStatus;
    // 关闭状态
    public GameObject closeStatus;
    // 选择状态
    public GameObject selectStatus;
    // 宝箱物品名
    public UILabel lblBoxName;
    // 点击回调对象
    public GameObject handleObject;
    // 点击时回调对象的方法名
    public string clickFunctionName;

    public ActivityItemBean activityItemBean;

    /// <summary>
    /// 设置宝箱物品信息
    /// </summary>
    public void SetInfo(ActivityItemBean tempItemBean, GameObject handle, string clickFun)
    {
        // With an empty reward list, the name is blanked.
        if (tempItemBean.itemRewardList.Count > 0)
        {
            CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(tempItemBean.itemRewardList[0].rewardKind, tempItemBean.itemRewardList[0].rewardId);
            lblBoxName.text = bundle.myName;
        }
        else
        {
            lblBoxName.text = string.Empty;
        }

        activityItemBean = tempItemBean;
        handleObject = handle;
        clickFunctionName = clickFun;

        selectStatus.SetActive(false);

        // States 1 and 2 share the open look; any other value leaves both objects as they were.
        switch (activityItemBean.rewardState)
        {
            case 0: //未达成
                openStatus.SetActive(false);
                closeStatus.SetActive(true);
                break;
            case 1: //达成未领取
            case 2: //已领取
                openStatus.SetActive(true);
                closeStatus.SetActive(false);
                break;
        }
    }

    public void OnBoxClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
