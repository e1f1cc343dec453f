using System;

/// <summary>
/// 邮件数据VO
/// </summary>
[Serializable]
public class MailTemplateVO
{
    /// <summary>
    /// A template mail: a title and body text per ID.
    /// </summary>
    public int ID;//ID
    public string title;//标题
    public string text;//内容
    public MailTemplateVO()
	{
    }
}
