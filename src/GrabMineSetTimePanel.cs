/*
 * Lets the player pick how many hours to set for collecting a mine, then sends the choice. _OnOpen
 * takes the mine message and an optional picture id, starts from the saved setting or 5 hours, and
 * raises the lower bound from the message's time. The minus and plus handlers move the value
 * between that bound and 24 and fade the button at a limit. The confirm handler sends the hour
 * count and closes.
 */
using UnityEngine;

public class GrabMineSetTimePanel : UIPanelCtrlBase
{
    public UIImageCtrl imgCtrl;
    public UISprite ReduceBtnUsp;
    public UISprite AddBtnUsp;
    public UILabel TimeLabel;

    public GameObject statusSetted;
    public GameObject statusNotSetted;

    private int curPicID;
    private Color defaultColor = Color.white;
    private Color halfColor = new Color(1, 1, 1, 0.5f);

    private GC_Mine_Data_Msg CurrentMsg;

    private const int HourOneDay = 24;

    /// <summary>
    /// Selected hour count, kept between MinimumSelect and HourOneDay by the step handlers.
    /// </summary>
    private int CurrentSelect = 5;
    private int MinimumSelect = 1;

    public void OnSetReceiveMineBtnClick()
    {
        // 设置收取小时数
        MineCGMessage.CG_Mine_SetTime(CurrentMsg.mineId, CurrentSelect);
        CloseClick();
    }
    public void OnLessTimeBtnClick()
    {
        if (CurrentSelect > MinimumSelect)
            CurrentSelect--;
        ChangeTimeClick();
    }
    public void OnPlusTimeBtnClick()
    {
        if (CurrentSelect < HourOneDay)
            CurrentSelect++;
        ChangeTimeClick();
    }

    private void ChangeTimeClick()
    {
        SetBtnStatus();
        TimeLabel.text = CurrentSelect.ToString();
    }

    private void SetBtnStatus()
    {
        ReduceBtnUsp.color = defaultColor;
        AddBtnUsp.color = defaultColor;
        if (CurrentSelect == MinimumSelect)
        {
            ReduceBtnUsp.color = halfColor;
            AddBtnUsp.color = defaultColor;
        }
        if (CurrentSelect == HourOneDay)
        {
            ReduceBtnUsp.color = defaultColor;
            AddBtnUsp.color = halfColor;
        }
        // When the lower bound equals 24, both buttons fade, since neither step can change the
        // value.
        if (MinimumSelect == HourOneDay)
        {
            ReduceBtnUsp.color = halfColor;
            AddBtnUsp.color = halfColor;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // obj[0] must be a GC_Mine_Data_Msg, because CurrentMsg is read right after these checks.
        if (obj.Length > 0)
            CurrentMsg = (GC_Mine_Data_Msg)obj[0];
        if (obj.Length > 1)
        {
            curPicID = (int)obj[1];
            imgCtrl.SetImage(curPicID);
        }
        if (CurrentMsg.setTime > 0)
        {
            CurrentSelect = CurrentMsg.setTime;
        }
        else
        {
            CurrentSelect = 5;
        }

        //判断是否超过一个小时
        int temp = CurrentMsg.time / 3600;
        // Whole hours in time plus one, or 1 when under an hour: 7200 gives 3 and 3599 gives 1.
        // The selection is then raised to this bound if it is lower.
        MinimumSelect = temp >= 1 ? temp + 1 : 1;
        if (MinimumSelect > CurrentSelect)
            CurrentSelect = MinimumSelect;
        TimeLabel.text = CurrentSelect.ToString();
        SetBtnStatus();

        statusSetted.SetActive(CurrentMsg.setTime > 0);
        statusNotSetted.SetActive(CurrentMsg.setTime == 0);
    }

    public void OnClick()
    {
        CloseClick();
    }
}
