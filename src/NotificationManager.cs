using System;
using System.Collections.Generic;

/// <summary>
/// The game's local reminders (push notifications set on the device): sign-in, month card and
/// growth fund, free recruit, the daily ones and the "come back" reminder set when the game goes to
/// the background. Texts and times come from the notification table (notificationTemplateVO): type
/// picks the reminder, parameter is its delay in seconds (from now for "back" and free recruit,
/// from midnight for the others). The reminders are kept here by key; a later one under the same
/// key replaces the earlier.
/// </summary>
public class NotificationManager
{
    public const int TYPE_SIGN_IN = 1;
    public const int TYPE_MONTH_CARD_AND_GROWTH_FUND = 2;
    public const int TYPE_BACK = 3;
    public const int TYPE_FREE_RECRUIT = 4;
    public const int TYPE_AUTO = 5;

    public class Notification
    {
        public string key;
        public DateTime fireTime;
        public string title;
        public string content;
    }

    private static NotificationManager instance;

    public static NotificationManager GetInstance()
    {
        if (instance == null)
        {
            instance = new NotificationManager();
        }
        return instance;
    }

    private bool enableNotification = true;
    private Dictionary<string, Notification> scheduled = new Dictionary<string, Notification>();

    /// <summary>
    /// The player's push setting; switching it off drops every reminder set.
    /// </summary>
    public bool EableNotification
    {
        get { return enableNotification; }
        set
        {
            enableNotification = value;
            if (!value)
            {
                CancelAllNotify();
            }
        }
    }

    public void NotifySignIn()
    {
        NotifyDaily(TYPE_SIGN_IN, "signIn_");
    }

    public void NotifyMonthCardAndGrowthFund()
    {
        NotifyDaily(TYPE_MONTH_CARD_AND_GROWTH_FUND, "monthCard_");
    }

    public void SetAutoNotify()
    {
        NotifyDaily(TYPE_AUTO, "auto_");
    }

    /// <summary>
    /// Reminds the player to come back some time after the game went to the background.
    /// </summary>
    public void NotifyBack()
    {
        foreach (notificationTemplateVO row in Rows(TYPE_BACK))
        {
            Add("back_" + row.Id, DateTime.Now.AddSeconds(row.parameter), row);
        }
    }

    public void CancelNotifyBack()
    {
        RemoveByPrefix("back_");
    }

    /// <summary>
    /// Reminds the player when the free recruit is ready again; freeCdTime is in milliseconds.
    /// </summary>
    public void NotifyFreeRecruit(long freeCdTime)
    {
        RemoveByPrefix("freeRecruit_");
        if (freeCdTime <= 0)
        {
            return;
        }
        foreach (notificationTemplateVO row in Rows(TYPE_FREE_RECRUIT))
        {
            Add("freeRecruit_" + row.Id, DateTime.Now.AddMilliseconds(freeCdTime), row);
        }
    }

    public void CancelAllNotify()
    {
        scheduled.Clear();
    }

    /// <summary>
    /// The next time parameter seconds past midnight comes round.
    /// </summary>
    private void NotifyDaily(int type, string prefix)
    {
        foreach (notificationTemplateVO row in Rows(type))
        {
            DateTime fire = DateTime.Today.AddSeconds(row.parameter);
            if (fire <= DateTime.Now)
            {
                fire = fire.AddDays(1);
            }
            Add(prefix + row.Id, fire, row);
        }
    }

    private void Add(string key, DateTime fireTime, notificationTemplateVO row)
    {
        if (!enableNotification)
        {
            return;
        }
        Notification n = new Notification();
        n.key = key;
        n.fireTime = fireTime;
        n.title = string.IsNullOrEmpty(row.titleid) ? row.title : StormLocalization.Get(row.titleid);
        n.content = string.IsNullOrEmpty(row.contentid) ? row.content : StormLocalization.Get(row.contentid);
        scheduled[key] = n;
    }

    private void RemoveByPrefix(string prefix)
    {
        List<string> keys = new List<string>(scheduled.Keys);
        foreach (string key in keys)
        {
            if (key.StartsWith(prefix))
            {
                scheduled.Remove(key);
            }
        }
    }

    private static List<notificationTemplateVO> Rows(int type)
    {
        List<notificationTemplateVO> rows = new List<notificationTemplateVO>();
        if (notificationTemplateVODataCenter.instance == null || notificationTemplateVODataCenter.instance.array == null)
        {
            return rows;
        }
        foreach (notificationTemplateVO row in notificationTemplateVODataCenter.instance.array)
        {
            if (row != null && row.type == type)
            {
                rows.Add(row);
            }
        }
        return rows;
    }
}
