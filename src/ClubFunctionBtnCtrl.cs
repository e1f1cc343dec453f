/*
 * Runs the assigned click handler and plays a sound only if the club function is open. Otherwise
 * it shows that function's localized click tip, or nothing when no template exists.
 */
using UnityEngine;

public class ClubFunctionBtnCtrl : MonoBehaviour
{
    public int functionID;
    public EventDelegate clickHandle;

    public void OnClick()
    {
        if (ClubDataCenter.IsClubFunctionOpened(functionID))
        {
            clickHandle.Execute();
            AudioMgr.PlaySound(200001);
        }
        else
        {
            ClubFunctionTemplateVO templateVO = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID);
            if (templateVO != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(templateVO.clickTips), true);
            }
        }
    }
}
