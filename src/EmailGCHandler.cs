/// <summary>
/// 邮件
/// </summary>
public class EmailGCHandler
{
    /// <summary>
    /// 获取邮件列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Email_List(GC_Get_Email_List_Msg msg)
    {
        MailDataCenter.GetMailList(msg);
    }

    /// <summary>
    /// 刷新邮件列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_UpDate_Email_List(GC_UpDate_Email_List_Msg msg)
    {
        MailDataCenter.UpdateMailList(msg);
    }

    /// <summary>
    /// 读取邮件返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Read_Email(GC_Read_Email_Msg msg)
    {
        MailDataCenter.ReadEmail(msg);
    }

    /// <summary>
    /// 领取附件返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Receive_Annex(GC_Receive_Annex_Msg msg)
    {
        MailDataCenter.ReceiveAnnex(msg);
    }

    /// <summary>
    /// 删除邮件返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Delete_Email(GC_Delete_Email_Msg msg)
    {
    }

    /// <summary>
    /// 一键领取附件返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Receive_All_Annex(GC_Receive_All_Annex_Msg msg)
    {
        // Once the player dismisses the notice, MailDataCenter.ReceiveAllOver runs; no mail data
        // is changed before that.
        MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("mail_get_all_tips"), MailDataCenter.ReceiveAllOver);
    }
}
