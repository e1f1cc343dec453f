/*
 * Fills one row of the all-skills list for a slot numbered 1 to 5. The row is hidden when the
 * slot's type is 0 or less. Otherwise it shows the name and picture, a lock overlay while the
 * player's level is below the unlock level, the unlock-level text and a line with the attribute
 * name and value. Once the slot is unlocked, the value is scaled by the fit ratio in tenths and
 * the unscaled value is appended as the highest bonus.
 */
using UnityEngine;

public class SingleCommondSkill : MonoBehaviour
{

    public UILabel title;
    public UILabel content;
    public UILabel openContent;
    public GameObject unlock;
    public UIImageCtrl img;

    public void setViewInfo(SingleHaremData shd, int skillType)
    {

        HaremTemplateVO haremdata = shd.haremdata;
        int skillParameter = 0;
        int unlockLevel = 0;
        int typeCode = 0;

        string skillname = string.Empty;

        int picId = 0;

        // A number outside 1 to 5 leaves typeCode at 0, so the row is hidden.
        switch (skillType)
        {
            case 1:
                {
                    skillParameter = haremdata.skillParameter1;
                    unlockLevel = haremdata.unlockLevel1;
                    typeCode = haremdata.skillType1;
                    skillname = haremdata.skillName1;
                    picId = haremdata.skillPicture1;
                }
                break;
            case 2:
                {
                    skillParameter = haremdata.skillParameter2;
                    unlockLevel = haremdata.unlockLevel2;
                    typeCode = haremdata.skillType2;
                    skillname = haremdata.skillName2;
                    picId = haremdata.skillPicture2;
                }
                break;
            case 3:
                {
                    skillParameter = haremdata.skillParameter3;
                    unlockLevel = haremdata.unlockLevel3;
                    typeCode = haremdata.skillType3;
                    skillname = haremdata.skillName3;
                    picId = haremdata.skillPicture3;
                }
                break;
            case 4:
                {
                    skillParameter = haremdata.skillParameter4;
                    unlockLevel = haremdata.unlockLevel4;
                    typeCode = haremdata.skillType4;
                    skillname = haremdata.skillName4;
                    picId = haremdata.skillPicture4;
                }
                break;
            case 5:
                {
                    skillParameter = haremdata.skillParameter5;
                    unlockLevel = haremdata.unlockLevel5;
                    typeCode = haremdata.skillType5;
                    skillname = haremdata.skillName5;
                    picId = haremdata.skillPicture5;
                }
                break;
            default:

                break;
        }

        if (typeCode <= 0)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }

        title.text = StormLocalization.Get(skillname);
        img.SetImage(picId);
        

        int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        unlock.SetActive(lv < unlockLevel);

        string differenceStr = string.Empty;
        // The fit ratio is truncated to whole tenths: fitNum 37 with upperLimit 100 gives 370 /
        // 100 = 3.
        int realnum = (shd.fitNum * 10) / haremdata.upperLimit;

        // For a flat type, an unlocked parameter of 200 with ratio 3 shows 60 and passes the
        // unscaled 200 to the highest-bonus text. A locked flat row shows 200 with no
        // highest-bonus text.
        if (lv >= unlockLevel)
        {
            differenceStr = string.Format(StormLocalization.Get("HaremHightestSkillTips"), skillParameter);

            if (typeCode <= 100)
            {
               skillParameter = (skillParameter * realnum) / 10;
            }
            
        }

        string number = skillParameter.ToString();

        // Types above 100 are percentages. Their highest-bonus text uses the unscaled percent
        // string even while locked, the value is scaled only once unlocked, and subtracting 100
        // gives the HaremSkillType. For example, type 103 with parameter 500 and ratio 5 shows the
        // percent strings of 250 and 500 under attribute type 3.
        if (typeCode > 100)
        {
            
            number = MUtils.GetPercentString(skillParameter);
            differenceStr = string.Format(StormLocalization.Get("HaremHightestSkillTips"), number);

            if (lv >= unlockLevel)
            {
                skillParameter = (skillParameter * realnum) / 10;
            }
            number = MUtils.GetPercentString(skillParameter);
            typeCode = typeCode - 100;
        }
        content.text = string.Format("{0}+{1}   ",HaremDataCenter.GetAttributeName((HaremDataCenter.HaremSkillType)typeCode), number) + differenceStr;

        openContent.text = string.Format(StormLocalization.Get("HaremSkillUnlockLevel"), unlockLevel);
        
    }
}
