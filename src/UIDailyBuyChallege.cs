using UnityEngine;

/// <summary>
/// Confirm dialog for buying one more challenge attempt. Opened with the price, the object to call
/// back, the name of the method on it, the kind (0 daily instance, 1 army boss) and, for the daily
/// instance, the number of purchases already made. The callers check diamonds and VIP beforehand.
/// </summary>
public class UIDailyBuyChallege : UIPanelCtrlBase
{
    public UILabel priceLabel;
    public UILabel buyTimesLabel;

    private GameObject handleObj;
    private string funcName;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        priceLabel.text = obj[0].ToString();
        handleObj = (GameObject)obj[1];
        funcName = (string)obj[2];
        // Only the daily instance passes the purchases already made; the army boss shows the price alone.
        bool isDaily = (int)obj[3] == 0 && obj.Length > 4;
        buyTimesLabel.gameObject.SetActive(isDaily);
        if (isDaily)
        {
            buyTimesLabel.text = string.Format(StormLocalization.Get("DailyInstance_BoughtTimes"), obj[4]);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        handleObj = null;
        funcName = null;
    }

    public void OnClickSure()
    {
        // Copies are taken first because closing clears them.
        GameObject obj = handleObj;
        string name = funcName;
        CloseClick();
        if (obj != null && !string.IsNullOrEmpty(name))
        {
            obj.SendMessage(name);
        }
    }

    public void OnClickCancel()
    {
        CloseClick();
    }
}
