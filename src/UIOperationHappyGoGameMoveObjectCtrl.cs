/*
 * Walks the pawn around the road cells in Update, one cell per stepDuration seconds, from curPos
 * toward targetPos and wrapping from 16 to 1. Between steps it moves toward the next cell along
 * speedCurve and scales by scaleCurve. On reaching the target it applies that cell's effect and
 * reports OnMoveEnd; every arrival on cell 1 also reports OnArrivedAtStartPos.
 */
using UnityEngine;

public class UIOperationHappyGoGameMoveObjectCtrl : MonoBehaviour {

	public UIOperationHappyGoGameCtrl gameCtrl;
	// 走格子时间
	public float stepDuration = 1;
	// 当前这一步已走的时间
	private float timer;
	// 走格子的速度
	public float moveSpeed = 200;
	public AnimationCurve speedCurve, scaleCurve;

	// 当前格子位置
	private int curPos = 1;
	// 目的格子位置
	private int targetPos = 1;

	public bool isMoving { get { return curPos != targetPos; } }
	public int pos { get { return curPos; } }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (curPos == targetPos) {
			return;
		}
		// Frame time is capped at 0.05 s, so after a long frame the pawn advances only part of a
		// step rather than skipping cells.
		float interval = Time.deltaTime > 0.05f ? 0.05f : Time.deltaTime; 
		timer += interval;  // 每帧最多累计 0.05 秒
		if (timer >= stepDuration) {
			timer = 0;
			curPos++;
			if (curPos > UIOperationHappyGoGameCtrl.MAX_ROAD_CELL_COUNT) {
				curPos -= UIOperationHappyGoGameCtrl.MAX_ROAD_CELL_COUNT;
			}
			// Order matters: when the target is cell 1, the cell effect and OnMoveEnd run before
			// the snap to the cell and before the round advances in OnArrivedAtStartPos.
			if (curPos == targetPos) {
				OnArrivedAtTargetPos();
			}
		 	UpdatePos();
			if (curPos == 1) {
				gameCtrl.OnArrivedAtStartPos();
			}
		}
		else{
			float lerp = timer / stepDuration;
			transform.position = GetPos(curPos, speedCurve.Evaluate(lerp));
			lerp = scaleCurve.Evaluate(lerp);
			transform.localScale = new Vector3(lerp, lerp, lerp);
		}
	}

	private void UpdatePos(){
		transform.position = gameCtrl.roadCellArray[curPos - 1].transform.position;
	}

	private Vector3 GetPos(int p, float l){
		UIOperationHappyGoGameRoadCellCtrl[] array = gameCtrl.roadCellArray;
		Vector3 a = array[p - 1].transform.position;
		// From the last cell, the pawn moves toward cell 1.
		Vector3 b = p >= array.Length ? array[0].transform.position : array[p].transform.position;
		return Vector3.Lerp(a, b, l);
	}

	/// <summary>
	/// Jumps straight to a cell; setting the target equal to it leaves Update idle.
	/// </summary>
	public void SetPos(int pos){
		curPos = pos;
		targetPos = curPos;
		UpdatePos();
	}

	public void Move(int stepCount){
		// Wraps past 16, e.g. 14 + 5 = 19 becomes 3. A stepCount of 0 or 16 makes the target equal
		// curPos, so nothing moves.
		int tmpTargetPos = stepCount + curPos;
		if (tmpTargetPos > UIOperationHappyGoGameCtrl.MAX_ROAD_CELL_COUNT) {
			tmpTargetPos -= UIOperationHappyGoGameCtrl.MAX_ROAD_CELL_COUNT;
		}
		MoveTo(tmpTargetPos);
	}

	public void MoveTo(int _targetPos){
		targetPos = _targetPos;
		timer = 0;
	}

	private void OnArrivedAtTargetPos(){
		// Reads the template of the landed cell: PlayAgain and DoubleAward open the tip dialog,
		// Fight does nothing here, and Item shows the reward, counted twice when the detail's
		// isDouble is above 0.
		HappyGoTemplateVO t = gameCtrl.roadCellArray[curPos - 1].myTmpl;
		switch (t.roadType) {
			case (int)EmHappyGoGameRoadCellType.PlayAgain:
				gameCtrl.tipDlg.SetData(EmHappyGoGameRoadCellType.PlayAgain);
				break;
			case (int)EmHappyGoGameRoadCellType.Fight:
				break;
			case (int)EmHappyGoGameRoadCellType.DoubleAward:
				gameCtrl.tipDlg.SetData(EmHappyGoGameRoadCellType.DoubleAward);
				break;
			case (int)EmHappyGoGameRoadCellType.Item:
				CommonRewardPanel.Clear();
				int tmpCount = t.itemNum;
				GC_Show_HappyGo_ActivityDetail_Msg gc = HappyGoDataCenter.GetHappyGoDetail();
				if (gc.isDouble > 0) {
					tmpCount *= 2;
				}
				CommonRewardPanel.AddItem(t.itemType, t.itemId, tmpCount);
				CommonRewardPanel.ShowList(null);
				if (t.itemType == (int)EItemType.Diamond) {
					UIMoneyPanel.PlayYuanBaoEffect();
				}
				break;
		}
		gameCtrl.OnMoveEnd();
	}
}
