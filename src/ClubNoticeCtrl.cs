using UnityEngine;

/// <summary>
/// The notice board of the club scene: ShowNotice opens it with the club's notice, or the default
/// text when the club has none; the close button hides it.
/// </summary>
public class ClubNoticeCtrl : MonoBehaviour
{
    static ClubNoticeCtrl instance;

    public GameObject noticeRoot;
    public UILabel noticeLabel;

    void Awake()
    {
        instance = this;
        noticeRoot.SetActive(false);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void ShowNotice()
    {
        if (instance == null)
        {
            return;
        }
        string notice = ClubDataCenter.noticeInfo == null ? null : ClubDataCenter.noticeInfo.notice;
        instance.noticeLabel.text = string.IsNullOrEmpty(notice) ? StormLocalization.Get("ClubNotice_Default") : notice;
        instance.noticeRoot.SetActive(true);
    }

    public void OnCloseClick()
    {
        noticeRoot.SetActive(false);
    }
}
