/*
 * Plays player broadcasts and red packet notices. Each PlayerBroadcastWithCD lives on its own
 * GameObject and re-queues its Broadcast into the panel every interval until its count is used up,
 * then leaves playerNoticePoolLst and destroys itself. The panel queue and cooldown come from
 * UIHornPanelBase; ShowBgPanel switches between the normal and red packet backgrounds by notice
 * type.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBroadcastWithCD : MonoBehaviour
{
    public Broadcast broadCast;
    public int playLeftTimes;

    public void SetBroadcastWithCD(Broadcast bc)
    {
        broadCast = bc;
        playLeftTimes = bc.count;
    }

    public void Play()
    {
        if (broadCast.intervaltime == 0)
        {
            broadCast.intervaltime = 5000;    //默认值5s
        }
        // intervaltime is in ms, e.g. 5000 repeats every 5 s, starting with no delay.
        InvokeRepeating("ShowBroadCast", 0, broadCast.intervaltime / 1000f);
    }

    public void ShowBroadCast()
    {
        // A battle tick is skipped without counting, so no play is lost.
        if (Main.IsInBattle())
        {
            return;
        }
        if (broadCast != null)
        {
            // Count 3 queues three times and removes on the third call; count 0 still queues once.
            playLeftTimes -= 1;
            TDDebug.LogUI("player play Left Times:" + playLeftTimes);
            UIPlayerHornPanel.AddTVNotice(broadCast);            
            if (playLeftTimes <= 0)
            {
                TDDebug.LogUI("移除~~~~~~player Broadcast");
                playLeftTimes = 0;
                CancelInvoke("ShowBroadCast");
                UIPlayerHornPanel.RemoveNoticeFromPool(this);
                Destroy(gameObject);
            }
        }
    }
}

public class UIPlayerHornPanel : UIHornPanelBase
{

	public static UIPlayerHornPanel instance;
   
    public GameObject redpacketBackBg;

    public static List<PlayerBroadcastWithCD> playerNoticePoolLst = new List<PlayerBroadcastWithCD>();

    override protected void _OnOpen(params object[] obj)
    {
        instance = this;

        if (null != obj && obj.Length > 0)
        {
            // A null argument still runs AddTVNotice, which then only reactivates the panel and
            // tries the queue.
            AddTVNotice(obj[0] == null ? null : (Broadcast)obj[0]);
        }

    }


    override protected void _OnClose()
    {
        base._OnClose();
        instance = null;
        
    }


    //有新的notice需要展示
    public static void AddTVNotice(Broadcast notice)
    {

        if (Main.IsInBattle())
        {
            return;
        }


        // With no panel open, a notice opens it with that notice, and _OnOpen queues it through
        // this method.
        if (instance == null)
        {
            if (notice != null)
                UIPanelManagerGlobal.instance.OpenPanelIndependent(UIPanelDefine.UIPlayerHornPanel, notice);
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


        // Over MESSAGE_POOL_MAX_COUNT, one lowest-priority entry is dropped before sorting highest
        // first.
        instance.RemoveLowPriorityNotice();
        instance.ListSort("desc");
        TDDebug.LogUI("+waitingLst:=" + instance.waitingLst.Count);
        if (instance.CanShowNextNotice())
        {
            instance.ShowNextNotice();
        }
    }


    //从pool中删除一个已播放完毕的喇叭
    public static void RemoveNoticeFromPool(PlayerBroadcastWithCD broad)
    {
        if (playerNoticePoolLst != null && playerNoticePoolLst.Contains(broad))
        {
            playerNoticePoolLst.Remove(broad);

        }
    }
    //添加新的广播到pool中
    public static void AddTVNoticeToPool(Broadcast notice)
    {
        GameObject obj = new GameObject();
        PlayerBroadcastWithCD pbroad = obj.AddComponent<PlayerBroadcastWithCD>();
        // Parented under the system broadcast root, not this panel.
        obj.transform.parent = UIPanelManagerGlobal.instance.GetSystemBroadCastRoot();
        obj.name = "PlayerBroadcastWithCD";
        pbroad.SetBroadcastWithCD(notice);
        playerNoticePoolLst.Add(pbroad);
        pbroad.Play();
    }

	override protected void ShowBgPanel(bool isShow, int type=1) 
    {

		if (isShow)
        {
            // Type 3 tweens the red packet background open over 0.2 s and collapses the normal one
            // to x scale 0; other types do the reverse, so only one shows.
            if (type == 3)
            {
                redpacketBackBg.gameObject.SetActive(true);
                redpacketBackBg.transform.localScale = new Vector3(0, 1, 1);
                TweenScale.Begin(redpacketBackBg.gameObject, 0.2f, new Vector3(1, 1, 1));

                backBg.transform.localScale = new Vector3(0, 1, 1);
            }
            else
            {
                backBg.gameObject.SetActive(true);
                backBg.transform.localScale = new Vector3(0, 1, 1);
                TweenScale.Begin(backBg.gameObject, 0.2f, new Vector3(1, 1, 1));

                redpacketBackBg.transform.localScale = new Vector3(0, 1, 1);
            }
		   
		}
		else
		{
            // Closing tweens the matching background to x scale 0 over 0.1 s and snaps the other
            // shut.
            if (type == 3)
            {
                backBg.transform.localScale = new Vector3(0, 1, 1);


                redpacketBackBg.transform.localScale = new Vector3(1, 1, 1);
                TweenScale.Begin(redpacketBackBg.gameObject, 0.1f, new Vector3(0, 1, 1));
            }
            else
            {
                redpacketBackBg.transform.localScale = new Vector3(0, 1, 1);


                backBg.transform.localScale = new Vector3(1, 1, 1);
                TweenScale.Begin(backBg.gameObject, 0.1f, new Vector3(0, 1, 1));
            }

		}

	}

	public override void ClearLogicRef()
	{
		// Clears the queue and the playing notice; pooled repeaters keep running and reopen the
		// panel on their next tick.
		ResetImpl();
		UIPlayerHornPanel.instance = null;
	}


}
