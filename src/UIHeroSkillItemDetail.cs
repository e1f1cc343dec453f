/*
 * Fills one collapsible list entry with a skill's details and stacks its rows from the top down.
 * It then sizes the background to fit and reports that size as the entry's content height. The
 * index-based SetData picks the skill from a List<HeroSkillInfo> and passes it to the
 * HeroSkillInfo overload.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHeroSkillItemDetail : UICollapsibleListItemCtrlBase
{
    public HeroSkillInfo heroSkillInfo;
    public UILabel nameLabel;
    public UIImageCtrl iconImage;
    public UILabel pvppve;
    public UILabel cooldownTime;
    public UILabel consumelabel;
    public UILabel openCondition;
    public UILabel descTitle;
    public UILabel descLabel;
    public UILabel skillTriggerLabel;
    public UILabel skillTriggerTitle;
    public UISprite contenBg;
    public float contentGap;

    public override void SetData(int itemIndex, object userData)
    {
        if (userData == null)
        {
            return;
        }
        // userData must be a List<HeroSkillInfo> that holds itemIndex; a different type makes the
        // cast throw, and an out-of-range index throws as well.
        List<HeroSkillInfo> list = (List<HeroSkillInfo>)userData;
        this.heroSkillInfo = list[itemIndex];
        this.SetData(this.heroSkillInfo);
    }

    public void SetData(HeroSkillInfo skillInfo)
    {
        if (skillInfo == null)
        {
            return;
        }
        this.iconImage.SetImage(skillInfo.iconID);
        this.nameLabel.text = skillInfo.skillName;
        this.pvppve.text = skillInfo.skillTypeDesc;
        this.openCondition.text = skillInfo.openCondition;
        // Set when the cooldown or consume text is shown, so that space is kept for that row.
        bool hasExtraRow = false;
        string cooldown = skillInfo.cooldown;
        this.cooldownTime.gameObject.SetActive(cooldown != null);
        if (cooldown != null)
        {
            this.cooldownTime.text = cooldown;
            hasExtraRow = true;
        }
        cooldown = skillInfo.consume;
        this.consumelabel.gameObject.SetActive(cooldown != null);
        if (cooldown != null)
        {
            this.consumelabel.text = cooldown;
            hasExtraRow = true;
        }
        this.skillTriggerLabel.gameObject.SetActive(false);
        this.skillTriggerTitle.gameObject.SetActive(false);
        this.descLabel.text = skillInfo.skillDesc;
        Vector3 localPosition = Vector3.zero;
        // Only one row height, that of cooldownTime, is taken off, even when both texts are shown.
        // Worked example: start y -40, row height 24, gap 10 gives the title a y of -74. A title
        // height of 20 puts the description at -104, and a description height of 66 ends at -180.
        float posY = this.cooldownTime.transform.localPosition.y;
        if (hasExtraRow)
        {
            posY -= this.cooldownTime.height + this.contentGap;
        }
        localPosition = this.descTitle.transform.localPosition;
        localPosition.y = posY;
        this.descTitle.transform.localPosition = localPosition;
        posY -= this.descTitle.height + this.contentGap;
        localPosition = this.descLabel.transform.localPosition;
        localPosition.y = posY;
        this.descLabel.transform.localPosition = localPosition;
        // posY is now negative, so the background height is its magnitude, e.g. a final y of -180
        // gives a height of 180.
        posY -= this.contentGap + this.descLabel.localSize.y;
        this.contenBg.height = -(int)posY;
        // The base class's contentHeight gets the same value as the background height.
        this.contentHeight = this.contenBg.height;
    }
}
