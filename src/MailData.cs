/*
 * Orders mails for List.Sort. A lower status value sorts first: unread 1, then read 2, then reward
 * used 3. Within unread and within read mails, newer createtime comes first. Any other shared
 * status, or equal times, compare as equal.
 */
using System;
using UnityEngine;

public class MailData : IComparable
{
	public Email email;
    #region IComparable 成员
    public int CompareTo(object other)
    {
        // The cast throws for a non-MailData argument; a null argument returns -1.
        MailData other2 = (MailData)other;
        if (other2 == null)
        {
            return -1;
        }
        if (email.status == other2.email.status)
        {
            if (email.status == MailDataCenter.NON_READ)
            {
                if (email.createtime == other2.email.createtime)
                {
                    return 0;
                }
                else
                {
                    // Negating the time comparison gives descending order, so the newest mail
                    // comes first.
                    return -(email.createtime.CompareTo(other2.email.createtime));
                }
            }
            else if (email.status == MailDataCenter.READED)
            {
                if (email.createtime == other2.email.createtime)
                {
                    return 0;
                }
                else
                {
                    return -(email.createtime.CompareTo(other2.email.createtime));
                }
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return email.status.CompareTo(other2.email.status);
        }
    }
    #endregion
}
