/*
 * Shows the popup for a DoubleAward or PlayAgain landing, turning on only the matching child, and
 * hides the popup when its background is clicked.
 */
using UnityEngine;

public class UIOperationHappyGoGameTipDlg : MonoBehaviour {
	
	public GameObject doubleAwardGo, playAgainGo;

	/* 设置数据 */
	public void SetData(EmHappyGoGameRoadCellType tipType){
		gameObject.SetActive(true);
		doubleAwardGo.SetActive(tipType == EmHappyGoGameRoadCellType.DoubleAward);
		playAgainGo.SetActive(tipType == EmHappyGoGameRoadCellType.PlayAgain);
	}

	public void OnBgClicked(){
		gameObject.SetActive(false);
	}

}
