/*
 * Collects rewards in the static rewardList through AddItem and NewItem, and ShowList opens
 * CommonRewardPanel with that list. On open, this panel takes a reward list, splits it into
 * currency and item lists, shows items in awardCtrl and currency in the currencyAwards slots, and
 * places the award area by whether a tip is shown. Closing clears the three lists, sends the
 * stored close message, reports to the beginners guide and stops the effect and animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class IdleRewardPanel : UIPanelCtrlBase
{
    //参数列表：List<RewardData> rList, string text, GameObject receiver=null, string callBack="null"
    //参数说明：
    //rlist：道具列表，非货币数据（资金、钻石等）
    //text：描述字符串，如“奖励怪物X体力怪物Y”
    //receiver：关闭这个界面后，需要调用的对象（一般是调用这个界面的UI面板）
    //callBack：关闭这个界面后，receiver的回调函数名称
    

    public AwardGridCtrl awardCtrl;

    public UILabel labelTipText;

    public Transform awardListRoot;

    public float awardListHeightWithEmptyTip; //奖励图标区域的高度——文本提示为空时
    public float awardListHeightWithNonEmptyTip; //奖励图标区域的高度——文本提示不为空时


    public UIParticleEffect titleEffect;


    private GameObject closeMsgReceiver;     //关闭面板时，面板关闭消息发送方
    private string closeMsgHandleFunc;       //关闭面板时，发送的面板关闭消息

    private int awardIndex;

    /// <summary>
    /// Filled in order from currencyRewardList: slot i shows entry i, and entries past the last
    /// slot are not shown.
    /// </summary>
    public UIIconCtrl[] currencyAwards;

    protected override void _OnOpen(params object[] obj)
    {
        // Played before the parameter check, so the effect starts even when opening logs an error
        // and returns early.
        titleEffect.Play();

        if (null == obj || obj.Length == 0)
        {
            Debug.LogError("IdleRewardPanel: no open parameters");
            return;
        }
        
        allRewardList = new List<RewardData>();
        currencyRewardList = new List<RewardData>();
        itemRewardList = new List<RewardData>();


        if(obj.Length >= 1)
        {
            // Holds the caller's list itself, not a copy, so the Clear calls on close also empty
            // the list passed in.
            allRewardList = obj[0] as List<RewardData>;
            // The split must run before the two Show calls, which read itemRewardList and
            // currencyRewardList.
            CheckCurRewardList();
            awardCtrl.ShowAwards(itemRewardList);
            ShowCurrencyAwards();
        }
        bool labelTipTextActive = false;
        if (labelTipText != null)//文本提示框
        {
            if (obj.Length >= 2)
            {
                // A direct cast: a non-string second argument throws, while a null one hides the
                // label.
                string tipText = (string)obj[1];
                if (tipText != null)
                {
                    labelTipText.gameObject.SetActive(true);
                    labelTipText.text = tipText;
                    labelTipTextActive = true;
                }
                else
                {
                    labelTipText.gameObject.SetActive(false);
                }
            }
            else
            {
                labelTipText.gameObject.SetActive(false);
            }
        }

        

        // With a tip shown, the award root moves to y = awardListHeightWithNonEmptyTip; with no
        // tip, or no labelTipText assigned, it uses awardListHeightWithEmptyTip.
        if (labelTipTextActive == true)  //根据提示文本状态，确定图标区域的高度
        {

            awardListRoot.transform.localPosition = new Vector3(0, awardListHeightWithNonEmptyTip, 0);

        }
        else
        {
            awardListRoot.transform.localPosition = new Vector3(0, awardListHeightWithEmptyTip, 0);
        }
        
        // Receiver and handler are taken only when both are passed; with fewer arguments any
        // earlier receiver is cleared, so closing after a reopen sends nothing to it.
        if (obj.Length >= 4)
        {
            closeMsgReceiver = obj[2] as GameObject;
            closeMsgHandleFunc = (string)obj[3];
        
        }

        else
        {
            closeMsgReceiver = null;
            closeMsgHandleFunc = null;
        }
        titleEffect.Play();
    }

    protected override void _OnClose()
    {
        if (null != allRewardList)
        {
            allRewardList.Clear();
        }
        if (null != currencyRewardList)
        {
            currencyRewardList.Clear();
        }
        if (null != itemRewardList)
        {
            itemRewardList.Clear();
        }
        // DontRequireReceiver means a receiver without the named method gets no error.
        if (null != closeMsgReceiver)
        {
            //发送消息
            closeMsgReceiver.SendMessage(closeMsgHandleFunc, SendMessageOptions.DontRequireReceiver);
        }
        //扩展for新手引导
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
        
        titleEffect.Stop(false);

        UIAnimCenter.StopAnim(GetInstanceID());
    }


    void OnClick()
    {
        OnCloseClick();
    }

    /// <summary>
    /// Shared by all callers; entries stay until Clear runs or a panel that received this list
    /// clears it on close.
    /// </summary>
    public static List<RewardData> rewardList = new List<RewardData>();

    private List<RewardData> allRewardList;
    private List<RewardData> itemRewardList;
    private List<RewardData> currencyRewardList;

    public static void Clear()
    {
        rewardList.Clear();
    }

    //这个方法是将不同类型的货币、道具添加在一起add表示累加
    public static void AddItem(int itemType, int itemID, int itemCount)
    {
        // Kind 0 is ignored by both AddItem and NewItem.
        if (itemType == 0)
        {
            return;
        }

        // Merges by kind and id: AddItem(2, 7, 3) then AddItem(2, 7, 4) leaves one entry with
        // count 7; the same kind with another id adds a second entry.
        foreach (RewardData d in rewardList)
        {
            if (d.rewardKind == itemType && d.rewardId == itemID)
            {
                d.rewardCount += itemCount;
                return;
            }
        }

        RewardData rData = new RewardData();
        rData.rewardKind = itemType;
        rData.rewardId = itemID;
        rData.rewardCount = itemCount;
        rewardList.Add(rData);
        
    }
    //不用累加，new表示新类型的货币add进去就行
    public static void NewItem(int itemType,int itemID,int itemCount)
    {
        if (itemType == 0)
        {
            return;
        }
        RewardData rData = new RewardData();
        rData.rewardKind = itemType;
        rData.rewardId = itemID;
        rData.rewardCount = itemCount;
        rewardList.Add(rData);
    }

    /// <summary>
    /// Adds the caller's object itself, so a later AddItem with the same kind and id increases that
    /// object's count.
    /// </summary>
    public static void NewItem(RewardData data)
    {
        if (data == null) return ;
        rewardList.Add(data);
    }

    /// <summary>
    /// 显示奖励列表
    /// </summary>
    /// <param name="title">标题</param>
    public static void ShowList(string title = null)
    {
        if (title == null)
        {
            UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.CommonRewardPanel, rewardList);
        }
        else
        {
            UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.CommonRewardPanel, rewardList, title);
        }
    }
    //将传入的奖励分为财富（货币）和道具
    private  void CheckCurRewardList()
    {
        // Silver and PlayerExp kinds and id 1001 go through AddCurrencyReward, which merges them;
        // every other entry keeps its order in itemRewardList.
        for (int i = 0; i < allRewardList.Count; i ++ )
        {
            if (allRewardList[i].rewardKind == (int)EItemType.Silver || allRewardList[i].rewardKind == (int)EItemType.PlayerExp || allRewardList[i].rewardId == 1001)
            {
                AddCurrencyReward(allRewardList[i]);
            }
            else
            {
                itemRewardList.Add(allRewardList[i]);
            }
        }
    }
    //显示财富(currency)
    private void ShowCurrencyAwards()
    {
        for(int i = 0; i < currencyRewardList.Count; ++i)
        {
            if (currencyAwards != null && i < currencyAwards.Length)
            {
                currencyAwards[i].SetInfo(currencyRewardList[i].rewardId, currencyRewardList[i].rewardKind, currencyRewardList[i].rewardCount);
            }
        }
    }
    //加入判断财富是否连加
    private  void AddCurrencyReward(RewardData rData)
    {
        bool add = false;
        for (int i = 0; i < currencyRewardList.Count; ++i)
        {
            // Kind 1 or 4 merges with an entry of the same kind; id 1001 merges by id. If a reward
            // matches more than one entry, it is added more than once.
            if (rData.rewardKind == (int)EItemType.Silver || rData.rewardKind == (int)EItemType.PlayerExp)
            {
                if (currencyRewardList[i].rewardKind == rData.rewardKind)
                {
                    currencyRewardList[i].rewardCount += rData.rewardCount;
                    add = true;
                }
            }
            // Skips the id match for an entry the kind match already counted, so a Silver reward
            // with id 1001 is not added twice to one Silver entry.
            if(rData.rewardId == 1001 && !((rData.rewardKind == (int)EItemType.Silver || rData.rewardKind == (int)EItemType.PlayerExp) && currencyRewardList[i].rewardKind == rData.rewardKind))
            {
                if (currencyRewardList[i].rewardId == rData.rewardId)
                {
                    currencyRewardList[i].rewardCount += rData.rewardCount;
                    add = true;
                }
            }
        }
        // With no match the reward object itself is appended, so later merges change counts on
        // that object from allRewardList.
        if (!add)
        {
            currencyRewardList.Add(rData);
        }
    }

    /// <summary>
    /// Lists are cleared here before closing and again in _OnClose; the animation started here is
    /// keyed by instance id, which _OnClose stops.
    /// </summary>
    public void OnCloseClick()
    {
        allRewardList.Clear();
        itemRewardList.Clear();
        currencyRewardList.Clear();
        UIAnimCenter.StartAnim(GetInstanceID(), awardCtrl.transform, Vector3.zero, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        CloseClick();

    }

  
}
