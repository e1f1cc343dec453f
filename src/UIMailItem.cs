/*
 * Draws one mail row in a UISuperGrid. SetInfo clears selection, formats the title from a
 * localized template and its parameters, and shows the mail's age and a read-state icon. It shows
 * the attachment marker only when the mail has rewards and its status is not 3. OnCheckClick sends
 * the read request for the mail's key, and SetSelectedState toggles the highlight before deferring
 * to the base.
 */
using UnityEngine;

public class UIMailItem : UISuperGridItemCtrl
{
    public MailData mailData;
    public UISprite select;
    public UIImageCtrl icom;
    public UILabel time;
    public UILabel title;
    public GameObject fujian;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Rows are reused, so the highlight is cleared before new data is drawn.
        SetSelectedState(false);
        mailData = data.mDataBase as MailData;
        if (mailData != null && mailData.email != null)
        {
            //标题
            title.text = string.Format(StormLocalization.Get(mailData.email.title), mailData.email.titleParamList.ToArray());
        }
        ShowTime();
        ShowIcon();

        // Status 3 hides the attachment marker even when rewards are listed; any other status
        // shows it only when the reward list is non-empty.
        if (mailData.email.status == 3)
        {
            fujian.SetActive(false);
        }
        else
        {
            if (mailData.email.rewardDataList.Count > 0)
            {
                fujian.SetActive(true);
            }
            else
            {
                fujian.SetActive(false);
            }
        }
    }

    // mail time
    private void ShowTime()
    {
        //时间
        long timeSpan = SystemDataCenter.GetServerTime() - mailData.email.createtime;
        // The age is server time minus createtime, in milliseconds; 90,000,000 ms is at least one
        // day (86,400,000), so the day text gets 1, since integer division truncates.
        long minute = 1000 * 60;
        long hour = 60 * minute;
        long day = 24 * hour;
        if (timeSpan >= day)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_DAY"), timeSpan / day);
        }
        else if (timeSpan < day && timeSpan >= hour)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_HOUR"), timeSpan / hour);
        }
        else if (timeSpan < hour && timeSpan >= minute)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_MINUTE"), timeSpan / minute);
        }
        else
        {
            // Under a minute, and also for a negative span, a fixed string with no number is
            // shown.
            time.text = StormLocalization.Get("MAIL_TIME_SECOND");
        }
    }

    // mail icon
    private void ShowIcon()
    {
        //icon
        if (mailData.email.status == 1)
        {
            //未读邮件
            icom.SetImage(9003001);
        }
        else if (mailData.email.status == 2 || mailData.email.status == 3)
        {
            //已读邮件
            icom.SetImage(9003002);
        }
    }

    public override void SetSelectedState(bool tf)
    {
        // The highlight is set before the base handles the selection state.
        select.gameObject.SetActive(tf);
        base.SetSelectedState(tf);
    }

    public void OnAnnexClick()
    {
    }

    public void OnCheckClick()
    {
        // Asks the server to mark this mail read by its key.
        EmailCGMessage.CG_Read_Email(mailData.email.key, true);
    }
}
