/*
 * Runs the 15-second falling-gold minigame. StartGame runs directly, or after a 3-second countdown
 * when isRestart is set. It resets the caught-gold count and sets the shared
 * MoneyTreeDataCenter.isStartMove flag, which also lets each gold item fall, then sizes the
 * horizontal drop range. Update spawns items from a reusable pool at a fixed interval until time
 * runs out, then waits until no item is active. PlayOver then destroys the pool and reports the
 * result to the server.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 金矿树金币控制脚本
/// </summary>
public class UIMoneyTreeGoldCtrl : MonoBehaviour 
{
	// 倒计时
	public ShowCountDownCtrl countDownCtrl1;
	public ShowCountDownCtrl countDownCtrl2;
	// 金币预制体
	public UIMoneyTreeGoldItemCtrl goldItemPrefab;
	// 预制体对象池
	public Transform prefabParent;
	
	private List<UIMoneyTreeGoldItemCtrl> goldItemList = new List<UIMoneyTreeGoldItemCtrl>();
	
	// 可以来回移动的最大距离
	private float maxMoveDist;
	
	private const int playTotalTime = 15;
	// 游戏计时器
	private float plusTimer;
	private float dropTime;
	
	public bool isRestart;
	
	public void StartGame()
	{
		gameObject.SetActive(true);
		// 打开倒计时
		countDownCtrl2.StartCountDown(playTotalTime);
		// 金币数清零
		MoneyTreeDataCenter.curReceiveGold = 0;
		// 以修订时间开始刷钻石
		MoneyTreeDataCenter.isStartMove = true;
		// 计算当前界面可移动的范围
		float panelHeight = UIRoot.list[0].activeHeight;
		// Converts the UI root's height to a width using the screen aspect ratio. For activeHeight
		// 640 on a 1920×1080 screen the width is about 1138, giving maxMoveDist (1138 − 200) / 2 ≈
		// 469 on each side of the center.
		float panelWidth = panelHeight * Screen.width / Screen.height;
		maxMoveDist = (panelWidth - 200) * 0.5f;
		
		// Keeping the template inactive makes every clone start inactive, which the pool relies on
		// to find free items.
		goldItemPrefab.gameObject.SetActive(false);
		plusTimer = 0;
        dropTime = 0;
	}
	
	// 结束游戏一些必须的逻辑
	public void EndGame()
	{
		for (int i = 0; i < goldItemList.Count; i++)
		{
			Destroy(goldItemList[i].gameObject);
		}
		
		goldItemList.Clear();
		gameObject.SetActive(false);
	}
	
	// 获取钻石下来的随机位置
	private float GetRandomPosX()
	{
		return Random.Range(-maxMoveDist, maxMoveDist);
	}
	
	private void Update()
	{
		// 第二次进入该界面时，所创建的其他东西都要重置
		if (isRestart)
		{
			isRestart = false;
            countDownCtrl1.StartCountDown(3, StartGame);
		}
		
		if (MoneyTreeDataCenter.isStartMove)
		{
			bool overPlayTime = false;
			plusTimer += Main.standardDeltaTime;
			if (plusTimer > playTotalTime)
			{
				overPlayTime = true;
				// After the play time the game ends only once no item is active, so gold that is
				// still falling can still be caught.
				if (!CheckHaveUnReceiveItem())
				{
                    PlayOver();
				}
			}
			
            // dropTime advances by one gap per spawn, so at most one item appears per frame, even
            // if a frame spans several gaps.
            if (plusTimer > dropTime && !overPlayTime)
            {
                dropTime += GetGapTime();
                // All three GetItemFromCache calls return the same item, because it stays inactive
                // until the last of these lines activates it.
                GetItemFromCache().transform.localPosition = new Vector3(GetRandomPosX(), 0, 0);
				GetItemFromCache().GoldNum = MoneyTreeDataCenter.GetCurDropDiamondNum();
                GetItemFromCache().gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// 获取下次刷新间隔时间 单位：秒
	/// </summary>
	/// <returns>The item delta time.</returns>
	private float GetGapTime()
	{
		// For example, 20 drops give one spawn every 15 / 20 = 0.75 seconds.
		return (float)playTotalTime / MoneyTreeDataCenter.totalDropCount;
	}
	
	// 金币进池子后回收到金币池子
    private UIMoneyTreeGoldItemCtrl GetItemFromCache()
    {
		// Returns the first inactive pooled item, or clones a new one when the pool is empty or
		// every pooled item is active.
		int index = -1;
		bool canCache = false;
		if (goldItemList.Count > 0)
		{
	        for (int i = 0; i < goldItemList.Count; i++)
	        {
	            if (!goldItemList[i].gameObject.activeSelf)
	            {
					canCache = true;
					index = i;
					break;
	            }
	        }
			
			if (canCache)
			{
				return goldItemList[index];
			}
			else
			{
				return CloneToList();
			}
		}
		else
		{
			return CloneToList();
		}
    }
	
	private UIMoneyTreeGoldItemCtrl CloneToList()
	{
		UIMoneyTreeGoldItemCtrl temp = Instantiate(goldItemPrefab);
        temp.transform.parent = prefabParent;
        temp.transform.localScale = Vector3.one;
        goldItemList.Add(temp);
		return temp;
	}
	
	// 检测是否还有金币的存在
	private bool CheckHaveUnReceiveItem()
	{
		for (int i = 0; i < goldItemList.Count; i++)
		{
			if (goldItemList[i].gameObject.activeSelf)
			{
				return true;
			}
		}
		
		return false;
	}
	
	// 游戏结束逻辑
	private void PlayOver()
	{
        EndGame();
        MoneyTreeDataCenter.isStartMove = false;
        GoldtreeCGMessage.CG_Award_GoldTree(MoneyTreeDataCenter.treeLv, MoneyTreeDataCenter.isDouble, MoneyTreeDataCenter.GetPlayOverGoldNum());
	}
}
