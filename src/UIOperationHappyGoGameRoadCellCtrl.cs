/*
 * Draws one board cell from its template. The start cell shows nothing, an item cell shows the
 * item icon, and any other type shows a special sprite picked by type. The template is kept in
 * myTmpl for the pawn's landing effect and for the tip on click.
 */
using UnityEngine;

public class UIOperationHappyGoGameRoadCellCtrl : MonoBehaviour 
{

	public const string SPRITE_PLAY_AGAIN = "icon_happygo_shaizi";
	public const string SPRITE_DOUBLE_AWARD = "icon_happygo_double";
	public const string SPRITE_FIGHT = "icon_happygo_mengjiang";
	// 道具
	public UIIconCtrl itemCtrl;
	public UISprite specialSprite;
	[HideInInspector]
	public HappyGoTemplateVO myTmpl;

	public void SetData(HappyGoTemplateVO tmpl){
		myTmpl = tmpl;
		if (tmpl.roadType == (int)EmHappyGoGameRoadCellType.StarPos) {
			itemCtrl.gameObject.SetActive(false);
			specialSprite.gameObject.SetActive(false);
		}
		else if (tmpl.roadType == (int)EmHappyGoGameRoadCellType.Item) {
			itemCtrl.gameObject.SetActive(true);
			itemCtrl.SetInfo(tmpl.itemId, tmpl.itemType, tmpl.itemNum, null, true);
			specialSprite.gameObject.SetActive(false);
		}
		else {
			itemCtrl.gameObject.SetActive(false);
			specialSprite.gameObject.SetActive(true);
			if (tmpl.roadType == (int)EmHappyGoGameRoadCellType.DoubleAward) {
				specialSprite.spriteName = SPRITE_DOUBLE_AWARD;
			}
			else if (tmpl.roadType == (int)EmHappyGoGameRoadCellType.Fight) {
				specialSprite.spriteName = SPRITE_FIGHT;
			}
			else if (tmpl.roadType == (int)EmHappyGoGameRoadCellType.PlayAgain) {
				specialSprite.spriteName = SPRITE_PLAY_AGAIN;
			}
			// Resizes the sprite to its native pixel size; a type that matches none of the
			// branches keeps the previous sprite name.
			specialSprite.MakePixelPerfect();
		}
	}

	/// <summary>
	/// The localization key ends with the numeric road type.
	/// </summary>
	public void OnSpecialSpriteClicked(){
		UIPopTipsManager.PopText(StormLocalization.Get("HappyGo_Tips" + myTmpl.roadType), true, "ffffff");
	}
}
