/*
 * Grid row showing an activity condition's title, a progress bar and its rewards, taken from an
 * OperationCondition payload.
 */
using UnityEngine;

public class UIOperationConditionItemWithProgressBar : UISuperGridItemCtrl
{
    public UILabel title;
    public AwardGridCtrl gridCtrl;
    public UISlider progressBar;
    public UILabel progressText;
    
    private OperationCondition operationCondition;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        operationCondition = data.mDataBase as OperationCondition;
        if (operationCondition == null)
        {
            return;
        }

        // The progress text is passed through localization once more before display.
        title.text = StormLocalization.Get( OperationActivityDataCenter.GetProgressText(operationCondition.activityItemBean));


        // GetProgressBarValue returns the bar's value and also receives the progressText label.
        float barValue = OperationActivityDataCenter.GetProgressBarValue(operationCondition.activityItemBean, progressText);

        progressBar.value = barValue;
        gridCtrl.ShowAwards(operationCondition.activityItemBean.itemRewardList);
    }

    
}
