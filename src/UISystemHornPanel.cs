/*
 * Plays system broadcasts for as long as each is valid. Each SystemBroadcastWithCD lives on its
 * own GameObject, re-queues its Broadcast every interval, and subtracts the time passed from its
 * invalidtime - createtime window; when the window is used up it leaves systemNoticePoolLst and
 * destroys itself. Queueing and cooldown come from UIHornPanelBase, and ShowBgPanel grows the
 * background vertically.
 */
using UnityEngine;
using System.Collections.Generic;

public class SystemBroadcastWithCD : MonoBehaviour
{
    public Broadcast broadCast;
    
    public float lastUpdateTime;

    /// <summary>
    /// Remaining display window in ms; e.g. createtime 1000 and invalidtime 31000 give 30000.
    /// </summary>
    public long playEndTimeCD; 
	
    
    public void SetBroadcastWithCD(Broadcast bc)
    {
        lastUpdateTime = Time.time;
        broadCast = bc;
        playEndTimeCD = bc.invalidtime-bc.createtime;        
    }

    public void Play()
    {
        if (broadCast.intervaltime == 0)
        {
            broadCast.intervaltime = 5000;    //默认值5s
        }
        InvokeRepeating("ShowBroadCast", 0, broadCast.intervaltime / 1000f);
    }

    public void ShowBroadCast()
    {
        // Returning here leaves lastUpdateTime unchanged, so a skipped tick's time is charged at
        // the next tick.
        if (Main.IsInBattle())
        {
            return;
        }
        float now = Time.time;
        if (broadCast != null)
        {
            if (playEndTimeCD > 0)  //invaltime 结束时间
            {
                // Subtracts the ms since the last tick: 30000 left and a 5 s interval leave 25000.
                playEndTimeCD -= (long)((now - lastUpdateTime) * 1000);
                TDDebug.LogUI("system Broadcast end play cd = " + playEndTimeCD);
                // An exact 0 is moved to -1, so it is removed.
                if (playEndTimeCD == 0)
                {
                    playEndTimeCD = -1;
                }
            }
            // A window of 0 or less at setup removes the repeater on its first tick without
            // queuing.
            if (playEndTimeCD <= 0)
            {
                TDDebug.LogUI("移除~~~~~~system Broadcast");
                playEndTimeCD = 0;
                CancelInvoke("ShowBroadCast");
                UISystemHornPanel.RemoveNoticeFromPool(this);
                Destroy(gameObject);
            }
            else
            {
                lastUpdateTime = now;
                UISystemHornPanel.AddTVNotice(broadCast);
            }
        }
    }
}


public class UISystemHornPanel : UIHornPanelBase {

	public static UISystemHornPanel instance;

    public static List<SystemBroadcastWithCD> systemNoticePoolLst = new List<SystemBroadcastWithCD>();
    
    override protected void _OnOpen(params object[] obj)
	{
		instance = this;
		
		if (null != obj && obj.Length > 0)
		{
			AddTVNotice(obj[0] == null ? null : (Broadcast)obj[0]);
		}
	}


    //有新的notice需要展示
    public static void AddTVNotice(Broadcast notice)
	{
		if (Main.IsInBattle())
		{
			return;
		}



		if (instance == null)
		{
            // With no panel open, a notice opens it with that notice and _OnOpen queues it back
            // through here; a null notice does nothing.
            if (notice != null)
                UIPanelManagerGlobal.instance.OpenPanelIndependent(UIPanelDefine.UISystemHornPanel, notice);
            return;
		}
        if (notice != null)
        {
            instance.waitingLst.Add(notice);
        }

        else
        {
            // A null notice reactivates the panel and retries the queue.
            instance.gameObject.SetActive(true);
        }
		


        instance.RemoveLowPriorityNotice();
        instance.ListSort("desc");
        TDDebug.LogUI("+waitingLst:=" + instance.waitingLst.Count);
        if (instance.CanShowNextNotice())
        {
            instance.ShowNextNotice();
        }

	}

    //从pool中删除一个已播放完毕的喇叭
    public static void RemoveNoticeFromPool(SystemBroadcastWithCD broad)
    {
        if (systemNoticePoolLst != null && systemNoticePoolLst.Contains(broad))
        {
            systemNoticePoolLst.Remove(broad);

        }
    }
    //添加新的广播到pool中
    public static void AddTVNoticeToPool(Broadcast notice)
    {
        GameObject obj = new GameObject();
        SystemBroadcastWithCD pbroad = obj.AddComponent<SystemBroadcastWithCD>();
        obj.transform.parent = UIPanelManagerGlobal.instance.GetSystemBroadCastRoot();
        obj.name = "SystemBroadcastWithCD";
        pbroad.SetBroadcastWithCD(notice);
        systemNoticePoolLst.Add(pbroad);
        pbroad.Play();
    }

	
	override protected void ShowBgPanel(bool isShow, int type=1) 
	{

		if (isShow)
		{
			backBg.gameObject.SetActive(true);
            // Unlike the combine panel there is no open-state check, so each show restarts the
            // background from y scale 0.
            backBg.transform.localScale = new Vector3(1, 0, 1);
			TweenScale.Begin(backBg.gameObject, 0.2f, new Vector3(1,1,1));
		}
		else
		{
			backBg.transform.localScale = new Vector3(1, 1, 1);
            TweenScale.Begin(backBg.gameObject, 0.1f, new Vector3(1, 0, 1));
		}
		
	}

	public override void ClearLogicRef()
	{
		// Pooled repeaters keep running and reopen the panel on their next tick.
		ResetImpl();
		UISystemHornPanel.instance = null;
	}

}
