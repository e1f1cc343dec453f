/*
 * Keeps the client mail list, built from a full list message and then patched by update, read and
 * annex messages. Changes are published through DynamicDataCenter; the full and update handlers
 * sort and also refresh the red point. A null mailList means the list is not loaded: CheckMailList
 * then asks the server, and ReceiveAllOver sets it to null to force a reload. ReadEmail,
 * ReceiveAnnex and SetMailRedPoint walk mailList without a null check.
 */
using System.Collections.Generic;

public class MailDataCenter
{
    /// <summary>
    /// DELETE and ADD are update statusType values. NON_READ, READED and USED_REWARD are mail
    /// status values, and MailData sorting compares them numerically.
    /// </summary>
    private const int DELETE = 0;
    private const int ADD = 1;
    public const int NON_READ = 1;
    public const int READED = 2;
    public const int USED_REWARD = 3;

    public static List<MailData> mailList = null;

    /// <summary>
    /// A loaded list is re-sorted and published at once. Otherwise a request is sent, and
    /// GetMailList publishes when the reply arrives.
    /// </summary>
    public static void CheckMailList(bool showLoadingFlower = true)
    {
        if (mailList != null)
        {
            mailList.Sort();
            DynamicDataCenter.ReceiveData(EmDataType.GET_MAIL_LIST, mailList);
        }
        else
        {
            EmailCGMessage.CG_Get_EmailList(showLoadingFlower);
        }
    }

    public static void GetMailList(GC_Get_Email_List_Msg msg)
    {
        // A full list message replaces the local list entirely.
        mailList = new List<MailData>();
        foreach (Email email in msg.getEmailList)
        {
            MailData m = new MailData();
            m.email = email;
            mailList.Add(m);
        }
        mailList.Sort();
        SetMailRedPoint();
        DynamicDataCenter.ReceiveData(EmDataType.GET_MAIL_LIST, mailList);
    }


    public static void UpdateMailList(GC_UpDate_Email_List_Msg msg)
    {
        if (mailList == null)
        {
            // An update that arrives before the full list starts a new list, so the update's mails
            // are not lost.
            mailList = new List<MailData>();
        }
        foreach (Email email in msg.updateEmailList)
        {
            if (email.statusType == ADD)//新邮件
            {
                MailData m = new MailData();
                m.email = email;
                if (m != null)
                {
                    mailList.Add(m);
                }
            }
            else if (email.statusType == DELETE)//删除邮件
            {
                // Removes the first mail with a matching key. The break is required: continuing
                // the foreach after Remove would throw, because the list changed during
                // enumeration.
                foreach (MailData m2 in mailList)
                {
                    if (m2.email.key == email.key)
                    {
                        //删除邮件
                        if (mailList != null)
                        {
                            mailList.Remove(m2);
                        }
                        break;
                    }
                }
            }
        }
        mailList.Sort();
        SetMailRedPoint();
        DynamicDataCenter.ReceiveData(EmDataType.UPDATE_MAIL_LIST, mailList);
    }


    public static void ReadEmail(GC_Read_Email_Msg msg)
    {
        foreach (MailData m in mailList)
        {
            if (m.email.key == msg.key)
            {
                // Status changes here without a re-sort, so the list order updates on the next
                // CheckMailList or list message.
                m.email.status = READED;
            }
        }
        SetMailRedPoint();
        DynamicDataCenter.ReceiveData(EmDataType.CHECK_MAIL, msg);
    }

    public static void ReceiveAnnex(GC_Receive_Annex_Msg msg)
    {
        foreach (MailData m in mailList)
        {
            if (m.email.key == msg.key)
            {
                // Same in-place status change as for reading, with no re-sort and no red-point
                // update.
                m.email.status = USED_REWARD;
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CHECK_ANNEX, msg);
    }

    public static void ReceiveAllOver()
    {
        if (mailList != null)
        {
            mailList.Clear();
            mailList = null;
        }
        // Because mailList is now null, this sends a fresh list request with the loading
        // indicator.
        CheckMailList();
    }

    public static void SetMailRedPoint()
    {
        int unreadCount = 0;
        foreach (MailData m in mailList)
        {
            if (m.email.status == NON_READ)
            {
                unreadCount++;
            }
        }
    }

    public static void RemoveAllDatas()
    {
        if (mailList != null)
        {
            mailList.Clear();
            mailList = null;
        }

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.GET_MAIL_LIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.UPDATE_MAIL_LIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CHECK_MAIL);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CHECK_ANNEX);
    }
}
