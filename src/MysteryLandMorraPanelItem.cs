/*
 * One clickable hand. A click sends the chosen hand, with the current treasure point and mold id,
 * as an incident selection.
 */
using UnityEngine;
using System.IO.Compression;

public class MysteryLandMorraPanelItem : MonoBehaviour
{
	public OperationHappyGoMorraDataCenter.MorraType morraType;

	public UISprite spriteCtrl;

	private void OnClick()
	{
		GC_Show_Treasure_Data_Msg data = MysteryLandDataCenter.data;
		// The int is in the same 2/3/4 coding that the panel reads back from the reply.
		ActivityCGMessage.CG_Select_Incident(data.point, data.moldeId, MysteryLandMorraPanel.GetMorrayTypeInt(this.morraType), true);
	}

	public void SetMorraType(OperationHappyGoMorraDataCenter.MorraType type)
	{
		this.spriteCtrl.spriteName = OperationHappyGoMorraDataCenter.GetMorraImageName(type);
	}
}
