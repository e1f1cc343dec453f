/*
 * Shows reward lists in one of two ways: as pages of five in one dialog, or as a queue of entries
 * that float up one at a time and then close the panel by themselves. Static helpers collect
 * rewards into the shared rewardList, and ShowList opens the panel with it. In paged mode, each OK
 * click fills the next page from allRewardList and advances awardIndex, closing once a page comes
 * up empty; in one-by-one mode, a coroutine drains allRewardListOnebyone. Closing resets the
 * static fields, clears the lists and can send a message to a receiver given at open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奖励面板
/// </summary>
public class CommonRewardPanel : UIPanelCtrlBase
{

    /// <summary>
    /// Shared accumulator filled by AddItem and NewItem and handed to the panel by ShowList; only
    /// Clear empties it.
    /// </summary>
    public static List<RewardData> rewardList = new List<RewardData>();

    public AwardGridCtrl awardCtrl;
    public UILabel labelTipText;
    public Transform awardListRoot;
    public float awardListHeightWithEmptyTip;
    public float awardListHeightWithNonEmptyTip;
    public UIParticleEffect titleEffect;

    public GameObject allRewardsContent;
    public GameObject oneByOneTemp;

    /// <summary>
    /// True from open until close. OKBtnCallback runs after a close started from OnCloseClick and
    /// is reset on close.
    /// </summary>
    public static bool isShowReward = false;
    public static Action OKBtnCallback = null;

    private GameObject closeMsgReceiver;
    private string closeMsgHandleFunc;
    /// <summary>
    /// Index of the next page to fill; page n covers entries n*5 to n*5+4.
    /// </summary>
    private int awardIndex = 0;
   
    List<RewardData> allRewardList;// 初始奖励
    List<RewardData> allRewardListOnebyone;// 逐条展示奖励
    List<RewardData> curRewardList;// 当前奖励
    private EnumRewardType rewardType = EnumRewardType.All;

    Coroutine onebyoneCoroutine;

    protected override void _OnOpen(params object[] obj)
    {
        isShowReward = true;
        titleEffect.Play();

        if(obj == null || obj.Length == 0)
        {
            Debug.LogError("CommonRewardPanel: no open parameters");
            return;
        }

        rewardType = EnumRewardType.All;
        // obj[1] is either the mode, as an EnumRewardType, or, in paged mode, a tip string;
        // ShowList's title arrives here as the tip.
        if (obj.Length >= 2 && obj[1] is EnumRewardType)
            rewardType = (EnumRewardType)obj[1];

        if(rewardType == EnumRewardType.All)
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = true;
            // 记录所BY记录所有奖励
            allRewardList = new List<RewardData>();
            if (obj.Length >= 1)
            {
                allRewardList = obj[0] as List<RewardData>;
            }

            // 启动多条IEM展示
            allRewardsContent.gameObject.SetActive(true);
            curRewardList = new List<RewardData>();
            if (obj.Length >= 1)
            {
                // Page 0 is shown at once, and awardIndex moves to 1 so the first OK click loads
                // entries 5-9.
                awardIndex = 0;
                CheckCurRewardList();
                awardIndex += 1;
                awardCtrl.ShowAwards(curRewardList, true, false);
            }

            bool useTipToBottomSpace = false;

            if (labelTipText != null)
            {
                if (obj.Length >= 2)
                {
                    string s = obj[1] as string;
                    if (s != null)
                    {
                        labelTipText.gameObject.SetActive(true);
                        labelTipText.text = s;
                        useTipToBottomSpace = true;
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

            if (useTipToBottomSpace)
            {
                // The list root sits at one of two inspector-set heights, depending on whether a
                // tip is shown.
                awardListRoot.transform.localPosition = new Vector3(0f, awardListHeightWithNonEmptyTip, 0f);
            }
            else
            {
                awardListRoot.transform.localPosition = new Vector3(0f, awardListHeightWithEmptyTip, 0f);
            }

            // A close receiver needs both obj[2] and obj[3]; otherwise any receiver from an
            // earlier open is dropped.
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
        }
        else if (rewardType == EnumRewardType.OneByOne)
        {
            oneByOneTemp.transform.parent.gameObject.SetActive(true);

            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            if (allRewardListOnebyone == null)
            {
                allRewardListOnebyone = new List<RewardData>();
            }
            // New entries are appended, so opening again while the queue runs extends the same
            // queue instead of starting a second one.
            allRewardListOnebyone.AddRange(obj[0] as List<RewardData>);

            if (onebyoneCoroutine == null)
            {
                onebyoneCoroutine = StartCoroutine(DelayShowReward());
            }
        }

    }

    IEnumerator DelayShowReward()
    {
        if (allRewardListOnebyone != null && allRewardListOnebyone.Count > 0)
        {
            GameObject awardTemp = (GameObject)GameObject.Instantiate(oneByOneTemp);
            AwardCtrl awardCtrl = awardTemp.GetComponent<AwardCtrl>();
            awardCtrl.SetRewardData(allRewardListOnebyone[0], true, false);

            TweenAlpha tweenAlpha = awardTemp.GetComponent<TweenAlpha>();
            TweenPosition tweenPos = awardTemp.GetComponent<TweenPosition>();
            Destroy des = awardTemp.GetComponent<Destroy>();
            if (des != null && tweenPos != null)
            {
                // The copy is destroyed 0.2 s after its tween ends; for example, duration 1 and
                // delay 0.5 give 1.7 s.
                des.lifetime = tweenPos.duration + tweenPos.delay + 0.2f;
            }

            awardTemp.transform.parent = oneByOneTemp.transform.parent;
            awardTemp.transform.localPosition = Vector3.zero;
            awardTemp.transform.localScale = Vector3.one;
            awardTemp.SetActive(true);

            allRewardListOnebyone.RemoveAt(0);

            yield return new WaitForSeconds(0.4f);

            // Each entry starts a fresh coroutine after 0.4 s, so entries appear 0.4 s apart while
            // earlier copies keep animating.
            StartCoroutine(DelayShowReward());

        }
        else
        {
            // Once the queue is empty, it waits 1 s and checks again, so entries added meanwhile
            // still play; otherwise the panel closes.
            yield return new WaitForSeconds(1f);

            if (allRewardListOnebyone != null && allRewardListOnebyone.Count > 0)
            {
                StartCoroutine(DelayShowReward());
            }
            else
            {

                OnOkBtnClick();
                yield break;
            }
        }

    }

    IEnumerator DelayClose(float times)
    {
        yield return new WaitForSeconds(times);
        OnOkBtnClick();
    }

    protected override void _OnClose()
    {
        // Cleared so the next one-by-one open starts a new coroutine.
        onebyoneCoroutine = null;
       
        isShowReward = false;
        OKBtnCallback = null;
        if (allRewardList != null)
            allRewardList.Clear();
        if (curRewardList != null)
            curRewardList.Clear();

        if (closeMsgReceiver != null)
        {
            // DontRequireReceiver keeps the call silent when the receiver has no method of that
            // name.
            closeMsgReceiver.SendMessage(closeMsgHandleFunc, SendMessageOptions.DontRequireReceiver);
        }

		// 触发新手引导:关闭面板(点击屏幕空白处)
		BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);

        titleEffect.Stop();
        allRewardsContent.gameObject.SetActive(false);
        oneByOneTemp.transform.parent.gameObject.SetActive(false);

        // 停止UI动画
        UIAnimCenter.StopAnim(GetInstanceID());

        
    }
    #region 多页奖励
    private void CheckCurRewardList()
    {
        // Appends up to five entries starting at awardIndex*5 without clearing first, so callers
        // must clear curRewardList beforehand. With 12 rewards, the pages are 0-4, 5-9 and 10-11;
        // the fourth call adds nothing and the panel closes.
        for (int i = awardIndex * 5; i < allRewardList.Count; i++)
        {
            if (i < (5 * (awardIndex + 1)))
            {
                curRewardList.Add(allRewardList[i]);
            }
            else
            {
                break;
            }
        }
    }
    public void OnOkBtnClick()
    {
        OnCloseClick();
    }

    public void OnCloseClick()
    {
        if(rewardType == EnumRewardType.All)
        {
            if (curRewardList != null)
                curRewardList.Clear();
            // The award grid scales up again from zero for each new page.
            UIAnimCenter.StartAnim(GetInstanceID(), awardCtrl.transform, Vector3.zero, Vector3.one, CurveMethod.Scale_EastOut, 0.2f, null);
            CheckCurRewardList();

            if (curRewardList.Count > 0)
            {
                awardIndex += 1;
                awardCtrl.ShowAwards(curRewardList, true, false);
                return;
            }          
        }

        CloseClick();
        if (OKBtnCallback != null)
            OKBtnCallback();
    }
    #endregion

    /// <summary>
    /// 清除奖励列表
    /// </summary>
    public static void Clear()
    {
        rewardList.Clear();
    }

    /// <summary>
    /// 添加物品到列表
    /// </summary>
    /// <param name="itemId">物品ID</param>
    /// <param name="itemCount">物品数量</param>
    public static void AddItem(int itemType, int itemID, int itemCount)
    {
        // Type 0 is ignored. An entry with the same type and ID is merged by adding counts, unlike
        // NewItem, which always appends a new entry.
        if (itemType == 0)
            return;
        
        foreach (RewardData data in rewardList)
        {
            if (data.rewardKind == itemType && data.rewardId == itemID)
            {
                data.rewardCount += itemCount;
                return;
            }
        }
        RewardData addData = new RewardData();
        addData.rewardKind = itemType;
        addData.rewardId = itemID;
        addData.rewardCount = itemCount;
        rewardList.Add(addData);
        
    }

    public static void NewItem(int itemType, int itemID, int itemCount = 1)
    {

        if (itemType == 0)
            return;
        RewardData addData = new RewardData();
        addData.rewardKind = itemType;
        addData.rewardId = itemID;
        addData.rewardCount = itemCount;
        rewardList.Add(addData);
    }
    public static void NewItem(RewardData data)
    {
        if (data == null)
            return;
        rewardList.Add(data);
    }
	/// <summary>
	/// 显示奖励窗口
	/// </summary>
	public static void ShowList(string title = null)
	{
		if(title == null)
		{
			UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardList);
		}
		else
		{
			UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardList, title);
		}
	}
}
