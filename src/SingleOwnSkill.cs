/*
 * Fills one row of the owned-bonus list for a slot numbered 1 to 5. The row is active only when
 * the slot's type is above 0. Its text is the skill name plus the attribute with its value scaled
 * by the fit ratio. It checks no unlock level; HaremSkillsContainer calls it only for slots the
 * player has unlocked.
 */
using UnityEngine;

public class SingleOwnSkill : MonoBehaviour
{
    public UILabel title;
    public UILabel content;
    private HaremConstantTemplateVO constantHarem;

    public void setViewInfo(SingleHaremData shd, int skillType)
    {

        if (constantHarem == null)
        {
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }

        HaremTemplateVO haremdata = shd.haremdata;

        int skillParameter = 0;
        int typeCode = 0;

        string skillname = string.Empty;

        switch (skillType)
        {
            case 1:
                {
                    skillParameter = haremdata.skillParameter1;
                    typeCode = haremdata.skillType1;
                    skillname = haremdata.skillName1;
                }
                break;
            case 2:
                {
                    skillParameter = haremdata.skillParameter2;
                    typeCode = haremdata.skillType2;
                    skillname = haremdata.skillName2;
                }
                break;
            case 3:
                {
                    skillParameter = haremdata.skillParameter3;
                    typeCode = haremdata.skillType3;
                    skillname = haremdata.skillName3;
                }
                break;
            case 4:
                {
                    skillParameter = haremdata.skillParameter4;
                    typeCode = haremdata.skillType4;
                    skillname = haremdata.skillName4;
                }
                break;
            case 5:
                {
                    skillParameter = haremdata.skillParameter5;
                    typeCode = haremdata.skillType5;
                    skillname = haremdata.skillName5;
                }
                break;
            default:

                break;
        }

        // The labels are still written when the row is hidden.
        gameObject.SetActive(typeCode > 0);

        title.text = StormLocalization.Get(skillname);

        int realnum = (shd.fitNum * 10) / haremdata.upperLimit;
        // The product and the division are done in integers before the float is made, so fractions
        // are dropped: parameter 45 with ratio 3 gives 135 / 10 = 13.
        float value = skillParameter * realnum / 10;
        string number = value.ToString();
        // A type above 100 is a percentage shown with the percent string, and subtracting 100
        // gives the HaremSkillType.
        if (typeCode > 100)
        {
            
            number = MUtils.GetPercentString(value);

            typeCode = typeCode - 100;
        }

        content.text = string.Format("{0}+{1}", HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)typeCode), number);

    }
}
