/*
 * Editor-time tool, run in edit mode: ticking setRoadCell collects the child road cells, sorts
 * them by the number in their names, assigns them to the game controller and lays them out as a
 * clockwise loop. The flag resets at once, so each tick runs the layout a single time.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIOperationHappyGoGameCtrlHelper : MonoBehaviour {

	public UIOperationHappyGoGameCtrl ctrl;
	public bool setRoadCell;
	public int cellWidth = 100;
	public int cellHeight = 100;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		EidtorTool();
	}

	private void EidtorTool(){
		if (!setRoadCell) {
			return;
		}
		setRoadCell = false;
		UIOperationHappyGoGameRoadCellCtrl[] roadCells =GetComponentsInChildren<UIOperationHappyGoGameRoadCellCtrl>();
		SortByName(roadCells);
		ctrl.roadCellArray = roadCells;
		int x = 0, y = 0, index = 0;
		// The offset centres a grid 6 cells wide and 4 cells tall. Its rows are a top row of 5 (x
		// 0–4), a right column of 3 (y 0–2), a bottom row of 5 (x 5 down to 1) and a left column
		// of 3 (y 3 down to 1), which is 16 cells, so at least 16 children are needed.
		Vector3 offset = new Vector3(-2.5f * cellWidth, 1.5f * cellHeight, 0);
		for (x = 0; x <= 4; x++) {
			roadCells[index++].transform.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0) + offset;
		}
		x = 5;
		for (y = 0; y <= 2; y++) {
			roadCells[index++].transform.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0) + offset;
		}
		x = 5;
		for (y = 3; x >= 1; x--) {
			roadCells[index++].transform.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0) + offset;
		}
		x = 0;
		y = 3;
		y = 3;
		for (y = 3; y >= 1; y--) {
			roadCells[index++].transform.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0) + offset;
		}
	}
	
	/// <summary>
	/// In-place bubble sort, ascending by the integer that PathPointMark parses from each name.
	/// </summary>
	public void SortByName(UIOperationHappyGoGameRoadCellCtrl[] array){
		int n = array.Length;
		for (int i = 0;i < n -1 ;i++ ){
			for (int j = 0 ; j < n - 1 - i ; j++){
				if (PathPointMark.IntFromString(array[j].name) > PathPointMark.IntFromString(array[j+1].name)){
					UIOperationHappyGoGameRoadCellCtrl temp = array[j];
					array[j] = array[j + 1];
					array[j + 1] = temp;
				}
			}
		}
	}

}
