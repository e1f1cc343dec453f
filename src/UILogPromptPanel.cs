using UnityEngine;

public class UILogPromptPanel : UIPanelCtrlBase
{
    public delegate void handlefunc();

    private const string PETPREFSKEY = "PetPrefs";
    private const string TREASUREPREFSKEY = "TreasurePrefs";
    public const string GOLDENEGGPREFSKEY = "goldEggRefreshNoticPrefs";
    public const string WORLDBOSSBUYFIGHTPREFSKEY = "worldbossBuyFightNoticPrefs";
    public const string HITPLANNNERBUYFIGHTPREFSKEY = "hitPlannnerBuyFightNoticPrefs";
    public UILabel emptyTip;
    public UICountDownTimer emptyCountDown;
    public UIToggle checkBox;

    private UILogPromptPanel.handlefunc okFunc;

    private UILogPromptPanel.handlefunc cancelfunc;

    private bool isTodayNoRemind = false;
    private EMPTYPROMPTTYPE emptyType;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Needs at least two arguments: a long countdown or a string message, then the prompt
        // type; any other first type shows nothing.
        if (obj.Length > 1)
        {
            if (typeof(long) == obj[0].GetType())
            {
                ShowNotice((long)obj[0], (EMPTYPROMPTTYPE)obj[1]);
            }
            else if (typeof(string) == obj[0].GetType())
            {
                ShowNotice((string)obj[0], (EMPTYPROMPTTYPE)obj[1]);
            }
        }
        else
        {
            Debug.LogError("obj's length is wrong!");
        }
    }

    private void ShowNotice(string noticeLabel,EMPTYPROMPTTYPE tempType)
    {
        checkBox.value = false;
        emptyTip.text = noticeLabel;
        emptyType = tempType;
        emptyCountDown.gameObject.SetActive(true);
        // Message mode keeps the timer object visible but stops it from ticking.
        emptyCountDown.enabled = false;
    }
    private void ShowNotice(long tempCountDown,EMPTYPROMPTTYPE tempType)
    {
        checkBox.value = false;
        emptyTip.text = tempCountDown.ToString();
        emptyType = tempType;
        emptyCountDown.gameObject.SetActive(true);
        emptyCountDown.enabled = true;
        emptyCountDown.StartCountDown(tempCountDown, this.gameObject, "endTimer");
        emptyCountDown.SetShowTimeFunc(SetCountDownTimer);
    }

    public void SetClickFunc(UILogPromptPanel.handlefunc okfunc, UILogPromptPanel.handlefunc cancelfunc = null)
    {
        okFunc = okfunc;
        this.cancelfunc = cancelfunc;
    }

    private void SetCountDownTimer(long timer, UILabel label)
    {
        string str = string.Empty;
        switch (emptyType)
        {
            case EMPTYPROMPTTYPE.PetTip:
                str = StormLocalization.Get("pet_empty_wishValue");
                break;
            case EMPTYPROMPTTYPE.TreasureTip:
                str = StormLocalization.Get("treasure_empty_wishValue");
                break;
        }
        // Only pet and treasure prompts get a suffix; other types show the time alone.
        label.text = string.Format("{0} {1}", MUtils.GetHourMinuteSecondString(timer), str);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        okFunc = null;
        cancelfunc = null;
    }
    protected override void _OnPause()
    {
        base._OnPause();
        emptyCountDown.enabled = false;
    }
    public void OnClickSure()
    {
        // Closed before the callback runs, so okFunc may open another prompt.
        CloseClick();
        if (checkBox.value)
        {
            // The server date, not the device clock, is stored as yyyyMMdd so callers can compare
            // it with today.
            string day = SystemDataCenter.GetServerDateTime().Date.ToString("yyyyMMdd");
            switch (emptyType)
            {
                case EMPTYPROMPTTYPE.PetTip:
                    PlayerPrefs.SetString(PETPREFSKEY, day);
                    break;
                case EMPTYPROMPTTYPE.TreasureTip:
                    PlayerPrefs.SetString(TREASUREPREFSKEY, day);
                    break;
                case EMPTYPROMPTTYPE.GoldEggRefresh:
                    PlayerPrefs.SetString(GOLDENEGGPREFSKEY, day);
                    break;
                case EMPTYPROMPTTYPE.worldbossBuyFightTimes:
                    PlayerPrefs.SetString(WORLDBOSSBUYFIGHTPREFSKEY, day);
                    break;
                case EMPTYPROMPTTYPE.HitPlannnerBuyFightTimes://乱馅大作战购买挑战次数
                    PlayerPrefs.SetString(HITPLANNNERBUYFIGHTPREFSKEY, day);
                    break;
            }
        }
        if (okFunc != null)
        {
            okFunc();
        }
    }

    public void OnClickCancel()
    {
        CloseClick();
        if (cancelfunc != null)
        {
            cancelfunc();
        }
    }
    public void OnClick()
    {
        CloseClick();
    }
}
