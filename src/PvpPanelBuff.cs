/*
 * Shows a hero's buffs as icons, one slot per buff id, each looked up as a SkillBuffTemplateVO.
 */
using UnityEngine;

using System.Collections.Generic;

public class PvpPanelBuff : MonoBehaviour
{
    public UIImageCtrl[] buffIcons;

    public void UpdateBuff(List<int> buffList)
    {
        // With 4 slots and 2 buffs, slots 0 and 1 show and 2 and 3 hide; a null list hides all. A
        // missing template leaves its slot unchanged.
        for (int i = 0; i < buffIcons.Length; i++)
        {
            if (buffList != null && i < buffList.Count)
            {
                //特效ID存的就是BuffID
                SkillBuffTemplateVO templateVO = SkillBuffTemplateVODataCenter.GetTemplateVO(buffList[i], true);
                if (templateVO != null)
                {
                    buffIcons[i].gameObject.SetActive(true);
                    if (templateVO.iconId > 0)
                    {
                        buffIcons[i].SetImage(templateVO.iconId);
                    }
                }
            }
            else
            {
                buffIcons[i].gameObject.SetActive(false);
            }
        }
    }
}
