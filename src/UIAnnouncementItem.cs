using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collapsible row of the announcement list: the title bar with the announcement's title and a
/// mark for its kind, and its text below with its picture when it has one (textureID above 0);
/// contentHeight follows the text.
/// </summary>
public class UIAnnouncementItem : UICollapsibleListItemCtrlBase
{
    public UILabel titleLabel;
    public UILabel infoLabel;
    public GameObject hotMark;
    public GameObject newMark;
    public UITextureCtrl noticeTexture;

    [HideInInspector]
    public NoticeInfo noticeInfo;

    public override void SetData(int itemIndex, object userData)
    {
        base.SetData(itemIndex, userData);
        noticeInfo = ((List<NoticeInfo>)userData)[itemIndex];
        titleLabel.text = noticeInfo.title;
        infoLabel.text = noticeInfo.info;
        if (hotMark != null)
        {
            hotMark.SetActive(noticeInfo.type == NoticeType.HOT);
        }
        if (newMark != null)
        {
            newMark.SetActive(noticeInfo.type == NoticeType.NEW);
        }
        noticeTexture.gameObject.SetActive(noticeInfo.textureID > 0);
        if (noticeInfo.textureID > 0)
        {
            noticeTexture.SetTexture(noticeInfo.textureID);
        }
        contentHeight = infoLabel.height;
    }
}
