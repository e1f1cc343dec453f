/*
 * Holds the shared queue and playback for the horn panels. waitingLst keeps pending broadcasts,
 * which the subclasses sort highest priority first; ShowNextNotice takes the head, and
 * ShowTVNotice creates its notice object at the bar edge and makes it playingNotice. When that
 * notice calls OnOneNoticeFinished, the background closes, Update runs a cooldown, and the next
 * head is shown. Subclasses supply ShowBgPanel and the static AddTVNotice that fills the queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHornPanelBase : UIPanelCtrlBase
{
    public Transform bottomLeft;

    public Transform bottomRight;

    public Vector3 textSize;

    public GameObject backBg;

    public GameObject containerPanel;

    public GameObject labelprefab;

	public GameObject redpacketItemPrefab;

	

    protected void ShowTVNotice(Broadcast info)
    {
		// Removed first, so the head is not shown twice; if containerPanel or labelprefab is
		// missing it is dropped without showing.
		waitingLst.Remove(info);
        if (containerPanel != null && labelprefab != null)
        {
            ShowBgPanel(true, info.type);
            GameObject go = GameObject.Instantiate(info.type==3 ? redpacketItemPrefab : labelprefab);
            if (go != null)
            {
                go.layer = containerPanel.layer;
                go.transform.parent = containerPanel.transform;
                go.transform.localScale = textSize;
                TopHornNoticeBase notice = go.GetComponent<TopHornNoticeBase>();
                if (notice != null)
                {
                    notice.SetInfo(info);
                    InitNoticePosition(notice);
                    // Blocks CanShowNextNotice until this notice calls OnOneNoticeFinished.
                    playingNotice = notice;
                }
            }
        }

    }




    //初始化文字的出始位置
    void InitNoticePosition(TopHornNoticeBase notice)
    {
        // Right-to-left starts fully left of bottomLeft: bottomLeft -400 and width 300 give -700.
        float startX = TDDebug.ArabicSupporting ? bottomLeft.localPosition.x - notice.textWidth : bottomRight.localPosition.x;        
        Vector3 vec = new Vector3(startX, 0, -2);
        notice.transform.localPosition = vec;
    }

    protected bool CanShowNextNotice()
    {
        return (playingNotice == null);
    }

    protected void ListSort(string rule)
    {
        if (string.IsNullOrEmpty(rule)) return ;
        if (!rule.ToLower().Equals("desc") || !rule.ToLower().Equals("asc"))
        {
            try
            {
                waitingLst.Sort(delegate(Broadcast info1, Broadcast info2)
                {
                    // "asc" sorts by rising priority and any other non-empty rule by falling
                    // priority; List.Sort is not stable, so equal priorities may swap.
                    return rule.ToLower().Equals("asc") ? info1.priority.CompareTo(info2.priority) : info2.priority.CompareTo(info1.priority);
                }
                );
            }

            catch (System.Exception err)
            {
                Debug.LogError(err.Message);
            }
        }
    }

    protected void RemoveLowPriorityNotice()
    {
        // Removes only one entry per call: with 7 queued and a limit of 5, one call leaves 6.
        if (waitingLst == null || waitingLst.Count <= MESSAGE_POOL_MAX_COUNT)
            return;
        Broadcast min = waitingLst[0]; ;
        foreach (Broadcast bd in waitingLst)
        {
            if (bd.priority < min.priority)
                    

            {
                min = bd;
            }

        }

        waitingLst.Remove(min);

    }

    protected List<Broadcast> waitingLst = new List<Broadcast>();

    protected TopHornNoticeBase playingNotice;


    protected bool isInCD;

    /// <summary>
    /// The first gap is 0.5 s; each expiry reloads it from hornintervaltime in ms, e.g. 3000 gives
    /// 3 s.
    /// </summary>
    protected float playNextCDTime = 0.5f;

	public void OnOneNoticeFinished(int type)
	{
		ShowBgPanel (false, type);
		PlayNextNoticeCD ();
		RoleDataCenter.RequestLouder("waitingLst:" + waitingLst.Count);

        playingNotice = null;
		
	}


    //开始计时，下一条启动展示需要等待cd倒数为0
    protected void PlayNextNoticeCD()
    {
        isInCD = true;
    }

    //是否关闭背景板
    protected virtual void ShowBgPanel(bool isShow, int type=1)
    {
        
    }



    void Update()
    {
        // The cooldown only runs while the panel is active, so a hidden panel keeps its queue
        // waiting.
        if (gameObject.activeInHierarchy && isInCD)
        {
            playNextCDTime -= Time.deltaTime;
            if (playNextCDTime <= 0)
            {
				constantTemplateVO constVO = StaticDataCenter.GetConstVO ();
                playNextCDTime = constVO.hornintervaltime/1000f;
                isInCD = false;
                if (CanShowNextNotice())
                {
                    ShowNextNotice();
                }
            }
        }
    }

    //播放方法
    protected  void ShowNextNotice()
    {
		if (waitingLst.Count > 0)
		{
            ShowTVNotice(waitingLst[0]);
		}
        else
        {
			RoleDataCenter.RequestLouder("没有小喇叭 ");
        }
    }

    protected void ResetImpl()
    {
        waitingLst.Clear();
		
        if (playingNotice != null)
        {
            Destroy(playingNotice.gameObject);
            playingNotice = null;
        }

    }


    public const int MESSAGE_POOL_MAX_COUNT = 5;
    
}
