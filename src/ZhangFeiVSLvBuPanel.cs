/*
 * Plays a dialogue and then sends one tower hero to zhangFeiMovePos. It waits zhangFeiMoveDuration
 * seconds and plays a second dialogue. After that it shows the battle panel and starts the battle.
 */
using UnityEngine;

public class ZhangFeiVSLvBuPanel : UIPanelCtrlBase {
	public int beforeFightDlgId;
	public float zhangFeiMoveDuration;
	public int zhangFeiDlgId;
	public Vector3 zhangFeiMovePos;

	protected override void _OnOpen (params object[] obj)
	{
		DialogueLogic.PlayDialog(beforeFightDlgId,false,OnBeforeFightDlgPlayEnd);
	}
	
	protected override void _OnClose ()
	{
		
	}

	private void MoveZhangFei(){

	}
	
	public void OnBeforeFightDlgPlayEnd(){
		// Only the first tower with a hero is moved; if none has one, the wait and the rest of the
		// sequence still run.
		foreach(TowerCtrl tmpTower in LevelManagerBattle.towerCtrlList){
			if(tmpTower.myHero!=null){
				tmpTower.myHero.SetAssemblePos(zhangFeiMovePos,true);
				Debug.Log("found hero: "+tmpTower.myHero.actorInfo.myId+" "+tmpTower.myHero.name);
				break;
			}
		}
		// Invoke calls by method name, so OnZhangFeiMoveEnd must keep its name.
		Invoke("OnZhangFeiMoveEnd",zhangFeiMoveDuration);
	}
	
	public void OnZhangFeiMoveEnd(){
		DialogueLogic.PlayDialog(zhangFeiDlgId,false,OnZhangFeiDialogPlayEnd);
	}

	public void OnZhangFeiDialogPlayEnd(){
		LevelManagerBattle.battlePanel.gameObject.SetActive(true);
		LevelManagerBattle.instance.AutoStartBattale();
	}
}
