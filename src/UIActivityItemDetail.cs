/*
 * Draws one activity grid cell from an ActivityTemplateVO: the background picture, the localized
 * name and prompt, and a red point tied to the template's redPoint key.
 */
using UnityEngine;

public class UIActivityItemDetail : UISuperGridItemCtrl
{
    public ActivityTemplateVO activityData;
    public UIImageCtrl bgImage;    
    public UILabel nameLabel;
    public UILabel promptLabel;
    
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data that is not a template leaves the cell unchanged instead of throwing.
        activityData = data.mDataBase as ActivityTemplateVO;
        if (activityData != null)
        {
            bgImage.SetImage(activityData.pictureId);            

            nameLabel.text = StormLocalization.Get(activityData.nameId);
            promptLabel.text = StormLocalization.Get(activityData.name);

            //红点处理
            UIRedPointServer redPointServer = gameObject.GetComponent<UIRedPointServer>();
            redPointServer.eventkey = activityData.redPoint;
            redPointServer.panelName = "City/ActivityPanel";
            // Needs a UIRedPointServer on this object. It registers only while the main UI's
            // activity red point is active; otherwise its image is hidden.
            if (RedPointManager.IsMainUIPanelRedPointActive_Activity())
            {
                redPointServer.Register();
            }
            else
            {
                redPointServer.redPointImage.SetActive(false);
            }

        }
    }
}
