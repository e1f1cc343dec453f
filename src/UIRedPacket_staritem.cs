/*
 * Shows one star gift bag in the grid and handles claiming it. SetInfo fills the picture, the name
 * and the claimed state. For unclaimed bags, Refreshview compares the bag time with server time
 * and either runs a countdown or enables claiming, and the countdown's TimeOver runs it again.
 * Each item listens for GET_STARGIFTBAG replies from Start to OnDestroy and opens the reward list
 * only for its own item id.
 */
using UnityEngine;

public class UIRedPacket_staritem : UISuperGridItemCtrl
{
    public StarGiftBagBean activityData;
    public UIImageCtrl imgctr;
    public UIEventListener Btn;
    public UIButton3 button;
    public UILabel getRewadLabel;
    public UILabel timeLabel;
    public UILabel nameLabel;
    public UICountDownTimer countDownCtrl;

    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.GET_STARGIFTBAG, GetResultdata,true);
    }

    void GetResultdata(params object[] paras)
    {
        // Every item in the grid receives each claim reply, so the itemId check limits the reward
        // list to the bag that was claimed; one unit of the item is shown.
        if (paras == null || paras.Length == 0 || activityData == null)
        {
            return;
        }
        GC_GET_STARGIFTBAG_Msg vo = (GC_GET_STARGIFTBAG_Msg)paras[0];
        if (vo.itemId != activityData.itemId)
        {
            return;
        }
        CommonRewardPanel.Clear();
        ItemTemplateVO itemvo = ItemTemplateVODataCenter.GetTemplateVO(activityData.itemId);
        CommonRewardPanel.NewItem(itemvo.type, activityData.itemId, 1);
        CommonRewardPanel.ShowList();
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        activityData = data.mDataBase as StarGiftBagBean;
        imgctr.SetImage(activityData.picId);
        ItemTemplateVO vo = ItemTemplateVODataCenter.GetTemplateVO(activityData.itemId);
        if (vo != null && nameLabel != null)
        {
            nameLabel.text = StormLocalization.Get(vo.nameID);
        }
        countDownCtrl.gameObject.SetActive(false);

        //获取过了
        if (activityData.status == 1)
        {
            timeLabel.gameObject.SetActive(false);
            getRewadLabel.gameObject.SetActive(true);
            button.isEnabled = false;
            getRewadLabel.text = StormLocalization.Get("Task_button_gained");
        }
        else
        {
            Refreshview();
        }
    }

    void Refreshview()
    {
        // The bag time is in seconds and server time in milliseconds. For example, with time 1000
        // s and server time 400,000 ms, 600,000 ms remain and the countdown starts.
        long remainingTime = activityData.time * 1000L - SystemDataCenter.GetServerTime();
        button.isEnabled = true;

        //状态 未获取， 时间未到可以领取
        timeLabel.gameObject.SetActive(remainingTime > 0);
        timeLabel.text = MUtils.GetTimeFormat(activityData.time * 1000L, false, true, true, true, true, false) + "\n" + StormLocalization.Get("StartRedPacket_send");
        getRewadLabel.gameObject.SetActive(!(remainingTime > 0));
        getRewadLabel.text = StormLocalization.Get("FB_Award_Get");

        if (remainingTime > 0)
        {
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(
                remainingTime,
                this.gameObject,
                "TimeOver",
                UICountDownTimer.TimerType.SystemTime);
            // While the countdown runs, Btn is hidden and its handler only shows a not-yet tip.
            // Once time is up, Btn is shown and clicking it sends the claim.
            Btn.gameObject.SetActive(false);
            Btn.onClick = (GameObject go) =>
            {
                UIPopTipsManager.PopText(StormLocalization.Get("StartRedPacket_unreachetime"), true);
            };
        }
        else
        {
            Btn.gameObject.SetActive(true);
            countDownCtrl.gameObject.SetActive(false);
            Btn.onClick = GetRewardHander;
        }
    }

    private void GetRewardHander(GameObject go)
    {
        ActivityCGMessage.CG_GET_STARGIFTBAG(activityData.itemId);
    }

    void TimeOver()
    {
        // Moves the bag time 1000 seconds before now, so Refreshview gets a negative remainder of
        // about -1,000,000 ms and switches to the claim state.
        activityData.time = (int)(SystemDataCenter.GetServerTime() / 1000) - 1000;
        Refreshview();
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_STARGIFTBAG, GetResultdata);
    }

    public override void OnClick()
    {
        MUtils.ShowItemPoptips(12, activityData.itemId, this.transform);
    }
}
