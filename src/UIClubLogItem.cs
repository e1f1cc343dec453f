/*
 * Fills one club log row. It turns logTime into a local month/day label and an hour:minute label,
 * builds the message from the log template and the row's parameters, and sets the row height from
 * the labels. The template's marker string, split on '#', says for each parameter whether it is a
 * localization key. If the marker count and parameter count differ, an error text is shown instead
 * of the message.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubLogItem : UISuperGridItemCtrl
{
    public UILabel timeLabel;
    public UILabel logLabel;
    public UILabel downTimeLabel;
    public UISprite bg;

    private LogInfoBean logInfo;
    private List<string> logList = new List<string>();

    public override void SetInfo(UISuperGridItemInfo data)
    {
        logInfo = data.mDataBase as LogInfoBean;
        System.TimeZone timeZone = System.TimeZone.CurrentTimeZone;
        
        // logTime is taken as milliseconds since the Unix epoch. Multiplying by 10000 gives ticks,
        // and the constant is the tick count of the epoch, so 1000 ms lands one second after it.
        long timeTicks = logInfo.logTime * 10000 + 621355968000000000;
        System.DateTime dateTime = new System.DateTime(timeTicks);
        // The DateTime has unspecified kind, so ToLocalTime treats it as UTC and shifts it to the
        // device zone.
        System.DateTime localTime = timeZone.ToLocalTime(dateTime);
        
        timeLabel.text = string.Format("{0}{1}{2}{3}", localTime.Month,
            StormLocalization.Get("Id_General_Month"), localTime.Day, StormLocalization.Get("Id_General_Day"));
        downTimeLabel.text = string.Format("{0:00}:{1:00}", localTime.Hour, localTime.Minute);

        ClubLogTemplateVO tmpl = ClubLogTemplateVODataCenter.GetTemplateVO(logInfo.modelId);
        string[] markers = tmpl.marker.Split('#');
        logList.Clear();
        // The raw parameters are copied first, so unmarked ones appear as given.
        for (int i = 0; i < logInfo.parameterList.Count; i++)
        {
            logList.Add(logInfo.parameterList[i]);
        }
        if (markers.Length != logInfo.parameterList.Count)
        {
            Debug.LogError("logInfo.parameterList count != markers.Length time " + logInfo.logTime + "model id " + logInfo.modelId);
            logLabel.text = StormLocalization.Get("club_log_item_error");
        }
        else
        {
            for (int i = 0; i < markers.Length; i++)
            {
                // A marker of "1" replaces that parameter with its localized text.
                if (markers[i].Equals("1"))
                {
                    logList[i] = StormLocalization.Get(logInfo.parameterList[i]);
                }
            }
            // For template condition 9 or 10, parameter 1 is an item id and is swapped for the
            // item's localized name. Any failure is logged and the earlier value is kept.
            if (tmpl.condition == 9 || tmpl.condition == 10)
            {
                try
                {
                    int itemID = int.Parse(logInfo.parameterList[1]);
                    var vo = StaticDataCenter.GetItemTemplateVO(itemID);
                    logList[1] = StormLocalization.Get(vo.nameID);
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e);
                }
            }
            // The localized content string picks up the parameters as {0}, {1} and so on.
            logLabel.text = string.Format(StormLocalization.Get(tmpl.contentID),logList.ToArray());
        }


        // The row grows with wrapped log text: its height is both label heights plus 25, and the
        // background is the log label plus 10.
        var height = timeLabel.height + logLabel.height + 25;
        cellHeight = height;
        bg.height = logLabel.height + 10;
    }
}
