/*
 * Plays both broadcast types through one panel. Each pooled CombineBroadcastWithCD sits on its own
 * GameObject and, on a repeating timer, queues its Broadcast through AddTVNotice: type 1 until its
 * count runs out, type 2 until its invalidtime - createtime window is used up, then it leaves
 * noticePoolList and destroys itself. The panel opens itself on a non-null notice when none is
 * open and shares queue and cooldown logic with UIHornPanelBase.
 */
using UnityEngine;
using System.Collections.Generic;


public class CombineBroadcastWithCD : MonoBehaviour
{
    public Broadcast broadCast;
    public int playLeftTimes;
    public float lastUpdateTime;
    
    /// <summary>
    /// Remaining window in ms, used only by type 2; e.g. createtime 1000 and invalidtime 61000 give
    /// 60000.
    /// </summary>
    public long playEndTimeCD;

    public void SetBroadcastWithCD(Broadcast bc)
    {
        broadCast = bc;
        playLeftTimes = bc.count;
        lastUpdateTime = Time.time;
        playEndTimeCD = bc.invalidtime - bc.createtime;
    }

    public void Play()
    {
        if (broadCast.intervaltime == 0)
        {
            broadCast.intervaltime = 5000;    //默认值5s
        }
        // intervaltime is in ms; the first call has no delay.
        InvokeRepeating("ShowBroadCast", 0, broadCast.intervaltime / 1000f);
    }

    public void ShowBroadCast()
    {
        // In battle the tick is skipped without counting: a type 1 play is not lost, and type 2
        // time still counts at the next tick because lastUpdateTime is not moved.
        if (Main.IsInBattle())
        {
            return;
        }
        if (broadCast != null)
        {
            switch (broadCast.type)
            {
                case 1://小喇叭
                    // Counts down before queuing, so count 3 queues three times and removes on the
                    // third call; a count of 0 still queues once.
                    playLeftTimes -= 1;
                    TDDebug.LogUI("player play Left Times:" + playLeftTimes);
                    UICombineHornPanel.AddTVNotice(broadCast);
                    if (playLeftTimes <= 0)
                    {
                        TDDebug.LogUI("移除~~~~~~player Broadcast");
                        playLeftTimes = 0;
                        CancelInvoke("ShowBroadCast");
                        UICombineHornPanel.RemoveNoticeFromPool(this);
                        Destroy(gameObject);
                    }
                    break;
                case 2://系统
                    float now = Time.time;
                    if (playEndTimeCD > 0)  //end time
                    {
                        // Subtracts ms since the last tick: 12000 left with a 5 s interval leaves
                        // 7000.
                        playEndTimeCD -= (long)((now - lastUpdateTime) * 1000);
                        TDDebug.LogUI("system Broadcast end play cd = " + playEndTimeCD);                        
                        if (playEndTimeCD == 0)
                        {
                            playEndTimeCD = -1;
                        }
                    }
                    // A window of 0 or less at setup removes the repeater on its first tick
                    // without queuing anything.
                    if (playEndTimeCD <= 0)
                    {
                        TDDebug.LogUI("移除~~~~~~system Broadcast");
                        playEndTimeCD = 0;
                        CancelInvoke("ShowBroadCast");
                        UICombineHornPanel.RemoveNoticeFromPool(this);
                        Destroy(gameObject);
                    }
                    else
                    {
                        lastUpdateTime = now;
                        UICombineHornPanel.AddTVNotice(broadCast);
                    }
                    break;
                default:
                    break;

            }

        }
    }
}

public class UICombineHornPanel : UIHornPanelBase {
    public static UICombineHornPanel instance;
   
    public static List<CombineBroadcastWithCD> noticePoolList = new List<CombineBroadcastWithCD>();

    override protected void _OnOpen(params object[] obj)
    {
        instance = this;
        // Starts collapsed so the first ShowBgPanel(true) sees y = 0 and plays the open tween.
        backBg.transform.localScale = new Vector3(1, 0, 1);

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

        // With no panel open, a notice opens it with the notice as argument, and _OnOpen calls
        // back here to queue it; a null notice does nothing.
        if (instance == null)
        {
            if(notice!=null)
                UIPanelManagerGlobal.instance.OpenPanelIndependent(UIPanelDefine.UICombineHornPanel, notice);
            return;
        }

        if (notice != null)
        {
            instance.waitingLst.Add(notice);
        }
        
        else
        {
            instance.gameObject.SetActive(true);
        }



        // A queue above MESSAGE_POOL_MAX_COUNT drops one lowest-priority entry, then the highest
        // priority moves to the front.
        instance.RemoveLowPriorityNotice();
        instance.ListSort("desc");
        TDDebug.LogUI("+waitingLst:="+instance.waitingLst.Count);
        if (instance.CanShowNextNotice())
        {
            instance.ShowNextNotice();
        }
    }


    //从pool中删除一个已播放完毕的喇叭
    public static void RemoveNoticeFromPool(CombineBroadcastWithCD broad)
    {
        if (noticePoolList != null && noticePoolList.Contains(broad))
        {
            noticePoolList.Remove(broad);
                
        }
    }
    //添加新的广播到pool中
    public static void AddTVNoticeToPool(Broadcast notice)
    {
        GameObject obj = new GameObject();
        CombineBroadcastWithCD cbroad = obj.AddComponent<CombineBroadcastWithCD>();
        obj.transform.parent = UIPanelManagerGlobal.instance.GetSystemBroadCastRoot();
        obj.name = "CombineBroadcastWithCD";
        cbroad.SetBroadcastWithCD(notice);
        noticePoolList.Add(cbroad);
        cbroad.Play();
    }


    override protected void ShowBgPanel(bool isShow, int type=1) 
    {

        if (isShow)
        {
            // Returns while the background is open or opening, so back-to-back notices do not
            // restart its tween.
            if (backBg.transform.localScale.y != 0)
                return;            
            backBg.gameObject.SetActive(true);
            backBg.transform.localScale = new Vector3(1, 0, 1);
            TweenScale.Begin(backBg.gameObject, 0.2f, new Vector3(1, 1, 1));

        }
        else
        {
            backBg.transform.localScale = new Vector3(1, 1, 1);
            TweenScale.Begin(backBg.gameObject, 0.2f, new Vector3(1, 0, 1));
        }
    }


    override protected void _OnClose()
    {
        base._OnClose();
        instance = null;
    }

    public override void ClearLogicRef()
    {
        ResetImpl();
        UICombineHornPanel.instance = null;
    }


}
