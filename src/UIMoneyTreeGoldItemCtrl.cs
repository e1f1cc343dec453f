/*
 * Moves one pooled gold item downward while MoneyTreeDataCenter.isStartMove is set, and uses
 * trigger contacts to decide whether it lands in the pot. Every way out deactivates the item so
 * the pool can reuse it, and OnEnable resets its state on each reuse.
 */
using UnityEngine;

/// <summary>
/// 金矿树金币道具脚本
/// </summary>
public class UIMoneyTreeGoldItemCtrl : MonoBehaviour 
{
	// 掉金币数量
	public UILabel lblGoldNum;
	private int _goldNum;
	
	public int GoldNum 
	{
		get
        { return _goldNum; }
        set
        {
			_goldNum = value;
            lblGoldNum.text = "x" + _goldNum;
        }
	}
	
	// 降落速度
	private float dropSpeed;
	
	private string firstColldierName;
	
	private void OnEnable()
	{
		firstColldierName = string.Empty;
		// The int overload gives a whole speed from 200 to 499 units per second, drawn again each
		// time the item is reused.
		dropSpeed = Random.Range(200, 500);
	}
	
	private void Update()
	{
		if (!MoneyTreeDataCenter.isStartMove)
		{
			return;
		}
		
		Vector3 tempPos = transform.localPosition;
		tempPos.y -= dropSpeed * Main.standardDeltaTime;
		transform.localPosition = tempPos;
		
		// At 300 units per second, falling from y 0 to this limit takes about 6.7 seconds.
		if (transform.localPosition.y < -2000)
		{
			gameObject.SetActive(false);
			transform.localPosition = Vector3.zero;
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
        if (other.name == "moneyTreePotEdge")
        {
            firstColldierName = "moneyTreePotEdge";
        }

        // Gold counts only if the pot edge was not touched first; touching the edge marks the item
        // so that a later pot hit is ignored.
        if (other.name == "moneyTreePot" && firstColldierName == string.Empty)
        {
            MoneyTreeDataCenter.curReceiveGold += GoldNum;
            gameObject.SetActive(false);
        }

        if (other.name == "bottomCollider")
        {
            gameObject.SetActive(false);
        }
	}
}
