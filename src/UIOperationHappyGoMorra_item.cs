/*
 * One hand button of the morra game. A click stores its own type as the player's choice and sends
 * the guessing request. SetMorraType shows the player name, the favor hero name and the sprite for
 * a type.
 */
using UnityEngine;

public class UIOperationHappyGoMorra_item : MonoBehaviour {

	public OperationHappyGoMorraDataCenter.MorraType morraType;
	public UISprite spriteCtrl;
	public UILabel myNameLableCtrl;
	public UILabel heroLabelCtrl;

	void OnClick(){
		
		Debug.Log("morraType = " + morraType);
		// Every item writes to leftMorra, so the left slot always holds the player's pick.
		OperationHappyGoMorraDataCenter.leftMorra = morraType;
		ActivityCGMessage.CG_HappyGo_Finger_Guessing(true);
	}

	public void SetMorraType(OperationHappyGoMorraDataCenter.MorraType type){
		myNameLableCtrl.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
		// With no favor hero, the hero label keeps its old text.
		if (HappyGoDataCenter.GetFavorHeroVO () != null) {
			heroLabelCtrl.text = StormLocalization.Get (HappyGoDataCenter.GetFavorHeroVO ().nameType);
		}
		spriteCtrl.spriteName = OperationHappyGoMorraDataCenter.GetMorraImageName(type);
	}


}
