/*
 * Shows a pet's two template property values as percentages and its five soul slots.
 */
using UnityEngine;

/// <summary>
/// 神兽具体属性
/// </summary>
public class RoleGodBeastDetailPanel : UIPanelCtrlBase {

	public BeastIconCtrl beastIcon;
	public UILabel attribute1Label;
	public UILabel attribute2Label;

	public BeastSoulIconCtrl[] soulList;

	protected override void _OnOpen(params object[] obj)
	{
		// A missing or non-Pet argument returns before anything is drawn.
		Pet petInfo = obj[0] as Pet;
		if(petInfo == null)
			return;

		SacredTemplateVO vo = SacredTemplateVODataCenter.GetTemplateVO(petInfo.petid, true);
		if(vo != null)
		{
			// Values are stored in hundredths of a percent. For example, 1250 shows as "12.5%" and
			// 1200 as "12%", because the format drops a zero decimal.
			attribute1Label.text = string.Format("{0:0.#}%",vo.propertyValue1/100f);
			attribute2Label.text = string.Format("{0:0.#}%",vo.propertyValue2/100f);
		}

		// soulList needs at least five entries, one for each flagid.
		soulList[0].SetInfo(petInfo.flagid1);
		soulList[1].SetInfo(petInfo.flagid2);
		soulList[2].SetInfo(petInfo.flagid3);
		soulList[3].SetInfo(petInfo.flagid4);
		soulList[4].SetInfo(petInfo.flagid5);
	}

	public void OnClick()
	{
		CloseClick();
	}
}
