/*
 * Fills one buff row from its template and reports whether the row can be shown. It returns true
 * only when the template exists and its icon ID is above 0; otherwise the widgets keep their old
 * content.
 */
using UnityEngine;

public class PvpBuffDetailsCtrl : MonoBehaviour
{
    public UIImageCtrl buffIcon;
    public UILabel buffDetails;

    public bool SetBuffInfo(int buffId)
    {
        bool hasIcon = false;
        SkillBuffTemplateVO skillbuffTemplateVO = SkillBuffTemplateVODataCenter.GetTemplateVO(buffId);
        if (skillbuffTemplateVO != null && skillbuffTemplateVO.iconId > 0)
        {
            hasIcon = true;
            buffIcon.SetImage(skillbuffTemplateVO.iconId);
            buffDetails.text = StormLocalization.Get(skillbuffTemplateVO.nameId);
        }
        return hasIcon;
    }
}
