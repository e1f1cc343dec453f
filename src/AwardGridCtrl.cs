/*
 * Lays out a pool of AwardCtrl item views in a grid under this transform, with one view per reward
 * entry. Pooled views are reused, and new ones are made from prefabAwardCtrl only when the pool is
 * too short. Each ShowAwards overload computes a starting X and an optional vertical offset, then
 * places item i at row i / itemPerLine and column i % itemPerLine. Pooled views past the end of
 * the list are hidden. listAwardCtrl persists across calls, so a later call reactivates views that
 * an earlier call created. ShowGiftItem turns a gift bag into RewardData entries before showing
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardGridCtrl : MonoBehaviour
{
    /// <summary>
    /// Zero or negative means no wrapping: the methods then use 99999999 as the row length, so
    /// every item lands in row 0.
    /// </summary>
    public int itemPerLine;             //一行有多少个道具
    public int itemWidth = 100;
    public int itemHeight = 100;
    public int lineGap;                 //每行的行间距
    public int itemGap;                 //每个道具的间隔
    public bool showItemName;//是否显示道具名字
    public bool dargScrollView = false;//是否是可拖动的
    public bool alignCenter = true;//是否显示为居中的样式。如果设置为false，将从左往右的对齐
    public UIScrollView scrollView;

    /// <summary>
    /// Pool of item views in layout order. Entries are reused by index and are never removed; they
    /// are only deactivated when a shorter list is shown.
    /// </summary>
    public List<AwardCtrl> listAwardCtrl = new List<AwardCtrl>();

    public GameObject prefabAwardCtrl;

    /// <summary>
    /// Shows the list, then gives every pooled item the same click handler, including items left
    /// hidden by a shorter list.
    /// </summary>
    public void ShowAwards(List<RewardData> rewardList, AwardCtrl.ClickFunc clickFunc)
    {
        ShowAwards(rewardList);
        foreach (AwardCtrl award in listAwardCtrl)
        {
            award.SetOnClickFunc(clickFunc);
        }
    }

    /// <summary>
    /// A null list returns with nothing changed. Each item gets delayShowTime scaled by its index,
    /// so with 0.2 item 3 waits 0.6 seconds and the reveal is staggered.
    /// </summary>
    public void ShowAwards(List<RewardData> rewardList, bool centerWhenOneRow = false, bool withImportantEff = false, float delayShowTime = 0f)
    {
        if (rewardList == null)
        {
            return;
        }

        // With dragging on and no scroll view assigned, the nearest UIScrollView among the parents
        // is looked up and kept for later calls.
        if (dargScrollView && scrollView == null)
        {
            scrollView = this.gameObject.GetComponentInParent<UIScrollView>();
        }

        float originX = 0;
        int maxRowItemCount = itemPerLine > 0 ? itemPerLine : 99999999;
        //计算起始X坐标
        if (alignCenter)
        {
            int firstRowCount = maxRowItemCount;
            // When the list is shorter than one row, centering uses the actual count and scrolling
            // is disabled; otherwise scrolling is enabled again.
            if (rewardList.Count < maxRowItemCount)
            {
                if (scrollView != null)
                {
                    scrollView.enabled = false;
                }
                firstRowCount = rewardList.Count;
            }
            else if (scrollView != null)
            {
                scrollView.enabled = true;
            }

            // Example: 3 items, width 100, gap 20 give originX = -(2 * 120 * 0.5) = -120, so the
            // columns sit at -120, 0 and 120, all shifted by minus this transform's local x.
            originX = (-(firstRowCount - 1) * (itemWidth + itemGap) * 0.5f) - this.transform.localPosition.x;
        }
        else
        {
            // Left alignment puts the first item's center half an item width from x = 0.
            originX = itemWidth * 0.5f;
        }

        float originY = 0;

        if (centerWhenOneRow)
        {
            // Row count rounded up: 7 items at 3 per line gives 2 + 1 = 3.
            int lineCnt = rewardList.Count / maxRowItemCount + (rewardList.Count % maxRowItemCount > 0 ? 1 : 0);

            // Only a single row is moved down by half a row pitch; with height 100 and gap 10,
            // that is 55.
            originY = lineCnt == 1 ? (itemHeight + lineGap) * 0.5f : 0;

        }

        //显示或隐藏奖励物品
        int index = 0;//记录当前显示到了第几个奖励物品。
        int row = 0;//当前的行
        int column = 0;//当前的列
        for (; index < rewardList.Count; index++)
        {
            AwardCtrl rewardItem = null;
            // Reuses the pooled view at this index if there is one. Otherwise a new view is
            // instantiated, parented here at unit scale and appended to the pool.
            if (index < listAwardCtrl.Count)
            {
                listAwardCtrl[index].gameObject.SetActive(true);
                rewardItem = listAwardCtrl[index];
            }
            else
            {
                GameObject obj = GameObject.Instantiate(prefabAwardCtrl);
                obj.transform.parent = this.transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                rewardItem = obj.GetComponent<AwardCtrl>();
                listAwardCtrl.Add(rewardItem);


                // Drag support is set only when a view is created, so reused views keep their
                // earlier UIDragScrollView state.
                if (dargScrollView)
                {
                    if (obj.GetComponent<UIDragScrollView>() == null)
                    {
                        obj.AddComponent<UIDragScrollView>();
                    }
                }
                else if (obj.GetComponent<UIDragScrollView>() != null)
                {
                    obj.GetComponent<UIDragScrollView>().enabled = false;
                }
            }

            row = index / maxRowItemCount;
            column = index % maxRowItemCount;


            // X advances one item width plus gap per column. Y goes down one item height plus line
            // gap per row, less the one-row offset.
            rewardItem.transform.localPosition = new Vector3(originX + column * (itemWidth + itemGap), -row * (itemHeight + lineGap) - originY, 0);

            rewardItem.SetRewardData(rewardList[index], false, withImportantEff, index * delayShowTime);

            // Any collider is sized to the whole cell including gaps, so a tap in a gap still hits
            // an item.
            BoxCollider boxCollider = rewardItem.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.size = new Vector3(itemWidth + itemGap, itemHeight + lineGap);
            }
        }

        // index now equals the list count; views past it are hidden, not destroyed.
        for (int i = index; i < listAwardCtrl.Count; i++)
        {
            listAwardCtrl[i].gameObject.SetActive(false);
        }

        if (scrollView != null)
        {
            // Resets the scroll view after layout so it takes the new content into account.
            scrollView.ResetPosition();
        }
    }
    /// <summary>
    /// Same layout for lottery rewards, but with no null check and no delay or effect options.
    /// originX is not shifted by this transform's local x, and new views get UIDragScrollView
    /// without checking for an existing one.
    /// </summary>
    public void ShowAwards(List<LotteryRewardInfo> rewardList, bool centerWhenOneRow = false)
    {
        float originX = 0;
        int maxRowItemCount;
        if (itemPerLine > 0)
        {
            maxRowItemCount = itemPerLine;
        }
        else
        {
            maxRowItemCount = 99999999;
        }

        if (dargScrollView && scrollView == null)
        {
            scrollView = this.gameObject.GetComponentInParent<UIScrollView>();
        }
        //计算起始X坐标
        if (alignCenter)
        {
            int firstRowCount = maxRowItemCount;
            if (rewardList.Count < maxRowItemCount)
            {
                if (scrollView != null)
                {
                    scrollView.enabled = false;
                }
                firstRowCount = rewardList.Count;
            }
            else if (scrollView != null)
            {
                scrollView.enabled = true;
            }

            originX = (-(firstRowCount - 1) * (itemWidth + itemGap) * 0.5f);
        }
        else
        {
            originX = itemWidth * 0.5f;
        }

        float originY = 0;

        if (centerWhenOneRow)
        {
            int lineCnt = rewardList.Count / maxRowItemCount + (rewardList.Count % maxRowItemCount > 0 ? 1 : 0);

            originY = lineCnt == 1 ? (itemHeight + lineGap) * 0.5f : 0;

        }

        //显示或隐藏奖励物品
        int index = 0;//记录当前显示到了第几个奖励物品。
        int row = 0;//当前的行
        int column = 0;//当前的列
        for (; index < rewardList.Count; index++)
        {
            AwardCtrl rewardItem = null;
            if (index < listAwardCtrl.Count)
            {
                listAwardCtrl[index].gameObject.SetActive(true);
                rewardItem = listAwardCtrl[index];
            }
            else
            {
                GameObject obj = GameObject.Instantiate(prefabAwardCtrl);
                obj.transform.parent = this.transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                rewardItem = obj.GetComponent<AwardCtrl>();
                listAwardCtrl.Add(rewardItem);


                if (dargScrollView)
                {
                    obj.AddComponent<UIDragScrollView>();
                }
            }

            row = index / maxRowItemCount;
            column = index % maxRowItemCount;


            rewardItem.transform.localPosition = new Vector3(originX + column * (itemWidth + itemGap), -row * (itemHeight + lineGap) - originY, 0);

            rewardItem.SetRewardData(rewardList[index]);
        }

        for (int i = index; i < listAwardCtrl.Count; i++)
        {
            listAwardCtrl[i].gameObject.SetActive(false);
        }

        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }
    public void ShowGiftItem(giftTemplateVO giftBag)
    {
        // Each of the ten id/type/count slots is added only when its type is nonzero, so empty
        // slots leave no gap. A null gift bag shows an empty grid and hides all pooled views.
        List<RewardData> rewardList = new List<RewardData>();
        if (giftBag != null)
        {
            BuildRewardDataList(rewardList, giftBag.itmeID1, giftBag.itmeType1, giftBag.number1);
            BuildRewardDataList(rewardList, giftBag.itmeID2, giftBag.itmeType2, giftBag.number2);
            BuildRewardDataList(rewardList, giftBag.itmeID3, giftBag.itmeType3, giftBag.number3);
            BuildRewardDataList(rewardList, giftBag.itmeID4, giftBag.itmeType4, giftBag.number4);
            BuildRewardDataList(rewardList, giftBag.itmeID5, giftBag.itmeType5, giftBag.number5);
            BuildRewardDataList(rewardList, giftBag.itmeID6, giftBag.itmeType6, giftBag.number6);
            BuildRewardDataList(rewardList, giftBag.itmeID7, giftBag.itmeType7, giftBag.number7);
            BuildRewardDataList(rewardList, giftBag.itmeID8, giftBag.itmeType8, giftBag.number8);
            BuildRewardDataList(rewardList, giftBag.itmeID9, giftBag.itmeType9, giftBag.number9);
            BuildRewardDataList(rewardList, giftBag.itmeID10, giftBag.itmeType10, giftBag.number10);
        }
        ShowAwards(rewardList);
    }

    /// <summary>
    /// Appends one reward unless kind is 0; id and count are not checked.
    /// </summary>
    public static void BuildRewardDataList(List<RewardData> list, int id, int kind, int count)
    {
        if (kind != 0)
        {
            RewardData reward = new RewardData();
            reward.rewardId = id;
            reward.rewardKind = kind;
            reward.rewardCount = count;
            list.Add(reward);
        }
    }
	
	public void PlayItemIntoBagAnimation()
	{
		// Only views active in the hierarchy play the animation, so hidden pooled views are
		// skipped.
		for(int i = 0; i < listAwardCtrl.Count; ++i)
		{
			if(listAwardCtrl[i].gameObject.activeInHierarchy)
			{
				listAwardCtrl[i].PlayItemIntoBagAnimation();
			}
		}
	}
}
