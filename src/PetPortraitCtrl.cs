/*
 * Fills a pet portrait in one of two modes. Both modes set the quality background, icon, name and
 * power. SetStrengthenInfo shows the star label's parent with the level. SetAdvanceInfo hides that
 * parent and sets the advance-order sprite instead.
 */
using UnityEngine;

public class PetPortraitCtrl : MonoBehaviour
{
	public UIImageCtrl petIcon;

	public UISprite iconAdvance;

	public UISprite iconBg;

	public UILabel petName;

	public UILabel petPower;

	public UILabel petStar;

	public void SetStrengthenInfo(int rempIcon, int tempLevel, string tempName, long tempPower, int quality)
	{
		this.iconBg.spriteName = MUtils.GetQualityBgName(quality, false);
		this.petIcon.SetImage(rempIcon);
		this.petStar.text = tempLevel.ToString();
		this.petName.text = tempName;
		this.petPower.text = tempPower.ToString();
		this.petStar.transform.parent.gameObject.SetActive(true);
	}

	public void SetAdvanceInfo(int tempIcon, string tempName, long tempPower, int tempAdvance, int quality)
	{
		this.iconBg.spriteName = MUtils.GetQualityBgName(quality, false);
		this.petIcon.SetImage(tempIcon);
		this.petName.text = tempName;
		this.petPower.text = tempPower.ToString();
		this.petStar.transform.parent.gameObject.SetActive(false);
		// Only advance mode sets this sprite; strengthen mode leaves whatever sprite was there
		// before.
		this.iconAdvance.spriteName = MUtils.GetBeastOrderSpriteName(tempAdvance);
		this.iconAdvance.MakePixelPerfect();
	}
}
