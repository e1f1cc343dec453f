/*
 * Base for the activity detail views. Init fills the notice, a localized title keyed by
 * activityName plus "_02", and the picture from activityData, and ShowTimeLabel formats countdown
 * time. Subclasses set activityData before calling Init.
 */
using System.Collections.Generic;
using FengBao.View;


public class UIOperationActivityTemplate : UISubView
{
    public UILabel activityNotice;
    public UITextureCtrl picture;
    public UICountDownTimer countDownTimer;
    public OperationActiviyData activityData;

    public UILabel titleLabel;

    public void ShowTimeLabel(long time, UILabel timeLabel)
    {
        // time is in milliseconds: 3,725,000 gives 1 h, 2 min, 5 s, shown as 01:02:05. Hours do
        // not wrap at 24, so 90,000,000 shows 25.
        long hour = time / 3600000;
        long minute = (time % 3600000) / 60000;
        long second = (time % 60000) / 1000;

        timeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);
    }

    public virtual void Init()
    {
        if (activityNotice != null)
            activityNotice.text = activityData.activityListData.activityNotice;
        if (titleLabel != null)
            titleLabel.text = StormLocalization.Get(activityData.activityListData.activityName + "_02");
        // Only the first '|'-separated id is used; an empty string or an empty split leaves -1,
        // which is still passed to SetTexture.
        int pictureId = -1;
        if (!string.IsNullOrEmpty(activityData.activityListData.activityPic))
        {
            List<int> pictureList = MUtils.SplitToIntList(activityData.activityListData.activityPic, '|');
            if (pictureList.Count > 0)
            {
                pictureId = pictureList[0];
            }
        }
        else
        {
            UnityEngine.Debug.LogError("activityPic is empty");
        }
        if (picture != null)
            picture.SetTexture(pictureId);
    }
}
