/*
 * Renders one row of the other players' mine log. SetInfo hides the row when the mine has no
 * template; otherwise it writes the creation time and one localized sentence built from the
 * handler name, event name, area name (areaid 1 maps to index 0), page tab and mine name.
 */
using UnityEngine;

public class GrabMineMessageOtherItem : UISuperGridItemCtrl {

    public UILabel lblTime;
    public UILabel lblContent;
    private MineLogData otherLogDataBean;

    public override void SetInfo(UISuperGridItemInfo data) {
        otherLogDataBean = (MineLogData)data.mDataBase;

        mineTemplateVO template = mineTemplateVODataCenter.GetTemplateVO(otherLogDataBean.mineId);
        if (template == null)
        {
            gameObject.SetActive(false);
            return;
        }

        lblTime.text = MUtils.GetTimeDesc(otherLogDataBean.createTime);
        lblContent.text = string.Format(StormLocalization.Get("GrabMain_Mail_OtherMsg"), otherLogDataBean.handelName, otherLogDataBean.eventName, GrabMineDataCenter.MineAreaNameList[template.areaid-1], template.tab, StormLocalization.Get(template.name));
    }
}
