/*
 * Shows one mail's localized text, reward items and battle-report button, and sends read, claim
 * and report requests. OnOpen must run first, since it stores the mail that the click handlers use
 * and sets the controls from the mail's status and contents.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;

using UnityEngine;

public class UIMailContent : MonoBehaviour
{
    private MailData mailData;

    public UILabel content;

    public AwardGridCtrl itemGrid;

    public UIButton3 useBtn;

    public GameObject viewPvp;

    public void OnOpen(MailData mailData)
    {
        gameObject.SetActive(true);
        this.mailData = mailData;

        // Opening a mail whose status is 1 sends a read request for its key.
        if (mailData.email.status == 1)
        {
            EmailCGMessage.CG_Read_Email(mailData.email.key, true);
        }

        for (int i = 0; i < mailData.email.contentParamList.Count; i++)
        {
            // A parameter like "$abc" becomes the localized string for key "abc", written back
            // into the mail's own list.
            if (!string.IsNullOrEmpty(mailData.email.contentParamList[i]) && mailData.email.contentParamList[i].StartsWith("$"))
            {
                string stringKey = mailData.email.contentParamList[i].Substring(1);
                mailData.email.contentParamList[i] = StormLocalization.Get(stringKey);
            }
        }

        // Parameters fill the template's {0}, {1} slots in list order.
        content.text = string.Format(StormLocalization.Get(mailData.email.content), mailData.email.contentParamList.ToArray());

        if (mailData.email.rewardDataList.Count > 0)
        {
            // With status 3 the rewards still show but the claim button is disabled.
            if (mailData.email.status == 3)
            {
                useBtn.BeDisabled();
            }
            else
            {
                useBtn.BeNormal();
            }

            RefreshItemList(mailData.email.rewardDataList);
        }
        else if (useBtn != null)
        {
            useBtn.BeDisabled();
        }

        if (mailData.email.battleinfoid > 0)
        {
            viewPvp.SetActive(true);
        }
        else
        {
            viewPvp.SetActive(false);
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    private void RefreshItemList(List<RewardData> list)
    {
        itemGrid.ShowAwards(list, false, false, 0f);
    }

    /// <summary>
    /// 领取附件
    /// </summary>
    public void OnAnnexClick()
    {
        // Returns if no mail has been opened yet.
        if (mailData == null)
        {
            return;
        }

        EmailCGMessage.CG_Receive_Annex(mailData.email.key, true);
    }

    public void OnViewPvpClick()
    {
        if (mailData.email.battleinfoid > 0) {
            PvpCGMessage.CG_PVP_Battle_Report(mailData.email.battleinfoid, true);
        }
    }
}
