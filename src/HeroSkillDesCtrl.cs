/*
 * Grid cell showing one skill's name and description. SetInfo unpacks the cell data, and SetData
 * fills the labels and sets cellHeight for the grid layout.
 */
using UnityEngine;

public class HeroSkillDesCtrl : UISuperGridItemCtrl
{
	public UILabel nameLabel;
	public UILabel descLabel;
	private HeroSkillInfo heroSkillInfo;
	private float heightGrap;
    
    public override void SetInfo(UISuperGridItemInfo data)
	{
		heroSkillInfo = data.mDataBase as HeroSkillInfo;
		if(heroSkillInfo == null)
		{
			Debug.LogError("heroskillinfo is null");
			return;
		}
		SetData(heroSkillInfo);
    }

    public void SetData(HeroSkillInfo skillInfo)
    {
        nameLabel.text = skillInfo.skillName;
        descLabel.text = skillInfo.skillDesc;
        // Row height is both label heights plus the vertical gap between the two label positions,
        // measured after the text is assigned.
        heightGrap = Mathf.Abs(descLabel.transform.localPosition.y - nameLabel.transform.localPosition.y);
        this.cellHeight = nameLabel.height + descLabel.height + heightGrap;
    }
}
