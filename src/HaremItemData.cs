/*
 * Grid cell for one harem entry that shows its texture, its fit number and a mask while it is
 * locked. A click opens HaremSinglePanel with the entry if it is unlocked, or pops a tip
 * otherwise.
 */
using UnityEngine;

public class HaremItemData : UISuperGridItemCtrl
{
    public UIEventListener ClickHander;
    public UITextureCtrl bgtexture;
    public UILabel fitNumLabel;

    public SingleHaremData activityData;
    public GameObject unactiveMask;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        activityData = data.mDataBase as SingleHaremData;
        bgtexture.SetTexture(activityData.haremdata.treasure);
        unactiveMask.SetActive(!activityData.isUnlock);

        fitNumLabel.text = activityData.fitNum.ToString();

        ClickHander.onClick = null;
        // Assigning replaces any handler left by an earlier SetInfo on this reused cell. The
        // lambda reads activityData at click time.
        ClickHander.onClick = (go) =>
        {
            if (activityData.isUnlock)
            {
                UIPanelManagerLocal.instance.OpenPanel("Harem/HaremSinglePanel", activityData);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Harem_unHaveHaremTips"),true);
            }
        };
    }
}
