/*
 * Panel whose Refight method starts a normal battle scene through Main.
 */
using UnityEngine;

public class CJPVPEnding : UIPanelCtrlBase
{
	void Refight()
	{
		Main.StartBattleScene (BattleType.NORMAL_BATTLE, 1001);
	}
}
