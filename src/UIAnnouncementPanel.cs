using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公告: the notices of the announcement text it is opened with (the login's saved text,
/// GameSettingData.AnnouncementSave, when opened with none), one collapsible row each, highest
/// index first, the first one open.
/// </summary>
public class UIAnnouncementPanel : UIPanelCtrlBase
{
    public UICollapsibleListCtrl contentList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        string announcement = obj.Length > 0 ? (string)obj[0] : GameSettingData.AnnouncementSave;
        List<NoticeInfo> list = UISetting.ParseNotices(announcement.Split('|'));
        contentList.Set(list.Count, list, 0);
    }
}
