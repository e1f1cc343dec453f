/*
 * Runs the mail list panel. Opening closes both content views, adds a GridAdapter once with
 * key-based equality, registers four callbacks and asks MailDataCenter to check the list; closing
 * removes the callbacks. List and update replies rebuild the grid and select the first mail, and a
 * row click opens one of two content views depending on whether the mail has rewards. Read and
 * attachment replies redraw the visible rows in place, and an attachment reply also opens the
 * reward panel. The counter shows unread over total from MailDataCenter.mailList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMailPanel : UIPanelCtrlBase
{
    public UISuperGrid mailItemGrid;
    public GameObject mailItemPerfab;
    /// <summary>
    /// Added to this GameObject on the first open and reused on later opens.
    /// </summary>
    GridAdapter mailGridAdapter;

    public UIMailContent contentview;
    public UIMailContent contentViewNoReword;
    public UILabel mailNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        contentview.OnClose();
        contentViewNoReword.OnClose();

        if (mailGridAdapter == null)
        {
            mailGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        mailGridAdapter.Init(mailItemGrid, IsMailItemEquel);
        DynamicDataCenter.RequestData(EmDataType.GET_MAIL_LIST, GetMailList, true);
        DynamicDataCenter.RequestData(EmDataType.UPDATE_MAIL_LIST, UpDateMailList, true);
        DynamicDataCenter.RequestData(EmDataType.CHECK_MAIL, CheckMail, true);
        DynamicDataCenter.RequestData(EmDataType.CHECK_ANNEX, CheckAnnex, true);
        MailDataCenter.CheckMailList(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_MAIL_LIST, GetMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.UPDATE_MAIL_LIST, UpDateMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_MAIL, CheckMail);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_ANNEX, CheckAnnex);

        contentview.OnClose();
        contentViewNoReword.OnClose();
    }

    // check is mail item is equel
    private bool IsMailItemEquel(object leftObj, object rightObj)
    {
        // Non-MailData arguments make the casts throw; two mails match by email.key, and a null on
        // either side never matches.
        MailData left = (MailData)leftObj;
        MailData right = (MailData)rightObj;

        if (left == null || right == null)
        {
            return false;
        }
        if (left.email.key == right.email.key)
        {
            return true;
        }
        return false;
    }

    // Get mail list
    private void GetMailList(params object[] paras)
    {
        // An empty argument list is ignored, so the grid keeps its current contents.
        if (paras.Length <= 0)
        {
            return;
        }
        List<MailData> mailList = (List<MailData>)paras[0];
        RefreshGrid(mailList);
        UpdateMailNum();
    }

    // update mail list
    private void UpDateMailList(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        List<MailData> mailList = (List<MailData>)paras[0];
        RefreshGrid(mailList);
        UpdateMailNum();
    }

    // check mail
    private void CheckMail(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // Redraws the rows on screen without rebuilding the list, so read-state icons update in
        // place.
        mailGridAdapter.RefreshShowingItem(true);
        UpdateMailNum();
    }

    // check annex
    private void CheckAnnex(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        GC_Receive_Annex_Msg receAnnexMsg = paras[0] as GC_Receive_Annex_Msg;

        // Opens the global reward panel with the rewards carried in the reply.
        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", receAnnexMsg.rewardDataList);

        mailGridAdapter.RefreshShowingItem(true);
        UpdateMailNum();
    }

    private void RefreshGrid(List<MailData> mailList)
    {
        // The grid is cleared before the empty check, so an empty or null list leaves no rows and
        // both content views closed.
        mailGridAdapter.ClearObjList();
        if (null == mailList || mailList.Count == 0)
        {
            contentview.OnClose();
            contentViewNoReword.OnClose();
            return;
        }
        // The click handler is passed by method name, so this string must match OnMailItemClick
        // below.
        mailGridAdapter.SetInfoList(mailList, mailItemPerfab, gameObject, "OnMailItemClick", false);
        mailGridAdapter.SelectIndex(0);
    }

    // Mail item click
    private void OnMailItemClick(UIMailItem mailItem)
    {
        // Both views close first, so at most one is open and a null item leaves both closed.
        contentview.OnClose();
        contentViewNoReword.OnClose();
        if (mailItem == null)
        {
            return;
        }

        if (mailItem.mailData.email.rewardDataList.Count > 0)
        {
            contentview.OnOpen(mailItem.mailData);
        }
        else
        {
            contentViewNoReword.OnOpen(mailItem.mailData);
        }
    }

    private void UpdateMailNum()
    {
        List<MailData> list = MailDataCenter.mailList;
        int unReadNum = 0;
        foreach (MailData item in list)
        {
            // Counts status 1, the status UIMailItem shows with the unread icon; 3 unread out of
            // 10 shows as "3/10".
            if (item.email.status == 1)
            {
                unReadNum++;
            }
        }

        mailNum.text = string.Format("{0}/{1}", unReadNum, list.Count);
    }

    public void OnDeleteAllClick()
    {
        // Asks for confirmation, and the delete-all request is sent only from the confirm
        // callback.
        MUtils.ShowNotice(StormLocalization.Get("mail_delete_all_prompt"),
            () =>
            {
                EmailCGMessage.CG_Delete_Email(true);
            },
            null, LogPanelType.type_01);
    }

    public void OnAllGetClick()
    {
        EmailCGMessage.CG_Receive_All_Annex(true);
    }
}
