/*
 * Runs the dice board game of the HappyGo activity. SetData reads the activity detail and its grid
 * template to get the current round and cell, then redraws the round label, the cells of that
 * round and the pawn. A play click sends the dice request and blocks input. The server reply
 * starts the dice animation, and when that ends the pawn is moved. The pawn calls back
 * OnArrivedAtStartPos on each pass over cell 1 and OnMoveEnd when it stops, and both of those
 * change the shared curRound and curPos.
 */
using UnityEngine;

public class UIOperationHappyGoGameCtrl : MonoBehaviour {

	/// <summary>
	/// Cells per round; positions are 1-based from 1 to 16, and cell 1 is the start cell.
	/// </summary>
	public const int MAX_ROAD_CELL_COUNT = 16;
	public const int MAX_ROUND = 3;
	
	// 行进路线格子
	public UIOperationHappyGoGameRoadCellCtrl[] roadCellArray;
	// 正常游戏组, 和完成游戏组
	public GameObject gameNormalGroup, gameFinishedGroup;
	// 免费游戏次数
	public UILabel freeTimesLabel;
	// 没有免费次数，拿骰子玩的组
	public GameObject diceGroup;
	// 骰子数量
	public UILabel diceCountLabel;
	// 轮次数
	public UILabel roundLabel;
	// 扔骰子按钮
	public UIButton3 playBtn;
	// 移动物体
	public UIOperationHappyGoGameMoveObjectCtrl moveObject;
	// 提示框
	public UIOperationHappyGoGameTipDlg tipDlg;
	// 骰子动画
	public UIOperationHappyGoGameDiceAnima diceAnima;
	// 当前轮次和当前格子位置
	private int curRound = 1, curPos = 1;
	/// <summary>
	/// Set true on a play click and cleared in OnMoveEnd; while it is set, SetData refreshes only
	/// the remaining times and the callback, so a data refresh cannot snap the pawn mid-move.
	/// </summary>
	private bool isAniamtionPlaying;
	// 是否是完成过游戏了
	private bool isStageCleared;
	// 屏蔽输入点击的层
	public GameObject inputReject;
	// 扔骰子之后会调用的回调
	private VoidDelegate moveCallBack;
	/// <summary>
	/// Holds the dice reply from the server until the dice animation ends; OnDiceAnimaPlayEnd
	/// consumes it and clears it.
	/// </summary>
	private GC_HappyGo_Dice_Msg playResult;

	/// <summary>
	/// Inspector toggles checked in Update; each one runs its action once and then resets itself.
	/// </summary>
	public bool testBtn;
	public bool testMoveBtn;
	public int testMoveStepCount;
	public bool testMoveToBtn;
	
	public int testMvoeToPos = 1;
	public int testRound = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (testBtn) {
			SetData(null);
			testBtn = false;
		}
		if (testMoveBtn) {
			GC_HappyGo_Dice_Msg dMsg = new GC_HappyGo_Dice_Msg();
			dMsg.stepNum = (byte)testMoveStepCount;
			OnPlayResultReceivedFromSvr(dMsg);
			testMoveBtn = false;
		}
		if (testMoveToBtn) {
			GC_Show_HappyGo_ActivityDetail_Msg gc = HappyGoDataCenter.GetHappyGoDetail();
			// The test writes gridId as cell plus 16 per earlier round, e.g. cell 5 in round 2
			// gives 5 + 16 = 21.
			gc.gridId = testMvoeToPos + (testRound - 1) * MAX_ROAD_CELL_COUNT;
			SetData(null);
			testMoveToBtn = false;
		}
	}

	public void OnPanelOpened() {
		isAniamtionPlaying = false;
		inputReject.SetActive(false);
		playResult = null;
	}
	
	public void OnPanelClosed() {
	}

	public void SetData(VoidDelegate callBack){
		SetRemainTimes();
		// The callback is stored before the early return, so the latest one is kept even while an
		// animation plays.
		moveCallBack = callBack;
		if (isAniamtionPlaying) {
			return;
		}
		GC_Show_HappyGo_ActivityDetail_Msg gc = HappyGoDataCenter.GetHappyGoDetail();
		if (gc == null) {
			return;
		}
		HappyGoTemplateVO hVO = HappyGoTemplateVODataCenter.GetTemplateVO(gc.gridId, true);
		// A template level above 3 means every round is done: the finished group is shown and the
		// pawn is parked on cell 1 of round 3.
		if (hVO.level > 3) {
			isStageCleared = true;
			curRound = MAX_ROUND;
			curPos = 1;
		}
		else {
			isStageCleared = false;
			curRound = hVO.level;
			curPos = hVO.number;
		}
		SetRound();
		SetGrid();
		moveObject.SetPos(curPos);
	}

	// 设置剩余次数
	private void SetRemainTimes(){
		GC_Show_HappyGo_ActivityDetail_Msg gc = HappyGoDataCenter.GetHappyGoDetail();
		if (gc == null) {
			return;
		}
		// Free plays are the configured free count minus the used count; once none are left, the
		// dice item count from the bag is shown instead.
		int freeTimes = StaticDataCenter.GetConstVO().happyGOFreeTime - gc.count;
		if (freeTimes > 0) {
			freeTimesLabel.text = string.Format(StormLocalization.Get("HappyGo_RemainFreeTimes"), freeTimes);
			diceGroup.SetActive(false);
		}
		else {
			freeTimesLabel.text = string.Empty;
			diceCountLabel.text = BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().happyGOItemId).ToString();
			diceGroup.SetActive(true);
		}
	}

	// 设置轮次
	private void SetRound(){
		gameNormalGroup.SetActive(!isStageCleared);
		gameFinishedGroup.SetActive(isStageCleared);
		roundLabel.text = StormLocalization.Get("HappyGo_Round" + curRound);
	}
	
	// 设置格子物品，只设置当前轮次的
	private void SetGrid(){
		foreach(HappyGoTemplateVO vo in HappyGoTemplateVODataCenter.instance.array){
			if (vo.level == curRound) {
				// Template numbers are 1-based indexes into roadCellArray; a number past the array
				// is logged and not drawn.
				if (vo.number <= roadCellArray.Length){
					roadCellArray[vo.number - 1].SetData(vo);
				}
				else{
					Debug.LogError("格子编号大于格子总数");
				}
			}
		}
	}

	public void OnGameDataReceivedFromSvr(){
		SetData(null);
	}

	public void OnPlayResultReceivedFromSvr(GC_HappyGo_Dice_Msg msg){
		// The original roll is kept for the animation while only the move is clamped. Example:
		// round 3, curPos 14, roll 5 gives 19 > 17, so stepNum = 16 - 14 + 1 = 3, and 14→15→16→1
		// stops on the start cell.
		int diceCount = msg.stepNum;
		if (curRound == 3 && msg.stepNum + curPos > MAX_ROAD_CELL_COUNT + 1){
			msg.stepNum = (byte)(MAX_ROAD_CELL_COUNT - curPos + 1);
			Debug.Log("超了，限制只能走到起点");
		}
		playResult = msg;
		diceAnima.Play(diceCount, OnDiceAnimaPlayEnd);
	}

	/// <summary>
	/// Called by the pawn once it reaches its target cell, after that cell's effect has been
	/// handled.
	/// </summary>
	public void OnMoveEnd(){
		isAniamtionPlaying = false;
		curPos = moveObject.pos;
		inputReject.SetActive(false);
		if (moveCallBack != null) {
			moveCallBack();
		}
	}

	/// <summary>
	/// Runs each time the pawn steps onto cell 1: in round 3 the stage is marked cleared, in
	/// earlier rounds the round advances, and then the new round's cells are drawn.
	/// </summary>
	public void OnArrivedAtStartPos(){
		curPos = moveObject.pos;
		if (curRound == 3) {
			isStageCleared = true;
		}
		else {			
			if (curRound < 3) {
				curRound++;
			}
		}
		SetRound();
		SetGrid();
	}

	/// <summary>
	/// A play needs either a free time or at least one dice item. Input stays blocked until
	/// OnMoveEnd.
	/// </summary>
	public void OnPlayBtnClicked(){
		GC_Show_HappyGo_ActivityDetail_Msg gc = HappyGoDataCenter.GetHappyGoDetail();
		if (gc == null) {
			return;
		}
		int freeTimes = StaticDataCenter.GetConstVO().happyGOFreeTime - gc.count;
		int itemNum = BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().happyGOItemId);
		if (freeTimes <= 0 && itemNum <= 0) {
			UIPopTipsManager.PopText(StormLocalization.Get("HappyGo_NoPlayChance"), true, "ffffff");
			return;
		}
		isAniamtionPlaying = true;
		ActivityCGMessage.CG_HappyGo_Dice(true);
		inputReject.SetActive(true);
	}

	/// <summary>
	/// With no stored reply, the pawn does not move.
	/// </summary>
	public void OnDiceAnimaPlayEnd(){
		if (playResult != null) {
			moveObject.Move(playResult.stepNum);
			playResult = null;
		}
	}

}
