/*
 * Drives the horizontal strip of page buttons for a mine area. It rebuilds one button per page,
 * highlights the current page and scrolls the chosen button into view. The current one-based page
 * lives in GrabMineDataCenter.CurrentPageNum. LeftBtnUsp and RightBtnUsp scroll the strip and are
 * dimmed at a border, tracked by IsAtLeftBorder and IsAtRightBorder. The turn arrows change page
 * and are dimmed on the first and last page.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinePageContainer : MonoBehaviour
{
    /// <summary>
    /// 主面板的引用
    /// </summary>
    public GrabMinePanle grabMinePanel;
    /// <summary>
    /// 滚动列表
    /// </summary>
    public UIScrollView scrollview;
    /// <summary>
    /// grid消息列表
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// 资源格子
    /// </summary>
    public GameObject itemPrefab;
    /// <summary>
    /// 想左翻页
    /// </summary>
    public UISprite LeftBtnUsp;
    /// <summary>
    /// 向右翻页
    /// </summary>
    public UISprite RightBtnUsp;
    /// <summary>
    /// 按钮精灵
    /// </summary>
    public UISprite turnLeftBtnUsp;
    /// <summary>
    /// 按钮精灵
    /// </summary>
    public UISprite turnRightBtnUsp;


    /// <summary>
    /// 当前滚动的位置
    /// </summary>
    private int scrollCount = 0;
    /// <summary>
    /// 最大滚动位置
    /// </summary>
    private int MaxCount = 0;
    /// <summary>
    /// 是否在最左边
    /// </summary>
    private bool IsAtLeftBorder;
    /// <summary>
    /// 一直最右边
    /// </summary>
    private bool IsAtRightBorder = false;

    /// <summary>
    /// 每一面的信息
    /// </summary>
    private List<SinglePageInfo> CurrentPageList = new List<SinglePageInfo>();
    private Color defaultColor = Color.white;
    private Color halfColor = new Color(0.46f, 0.5f, 0.46f, 1);

    /// <summary>
    /// CompareNum is the margin in buttons used when clamping scroll positions; with more than
    /// AllShowNum pages the strip is left-aligned and scrollable, otherwise centred.
    /// </summary>
    private int CompareNum = 3;
    private int AllShowNum = 5;
    public Transform pos;

    private void Start()
    {
        // 注册事件

        RegistEvent();
    }
    /// <summary>
    /// 设置翻页面板的信息
    /// </summary>
    /// <param name="gm"></param>
    /// <param name="pageNum"></param>
    public void SetPageInfo(GrabMineDataCenter.MineAreaType gm, int pageNum)
    {
        GrabMineDataCenter.CurrentPageNum = pageNum + 1;
        this.MaxCount = StaticDataCenter.GetMinePageCount((int)gm);
        InitialStatus(pageNum);
    }
    private void RegistEvent()
    {
        scrollview.onDragMovingToTheEnd = new UIScrollView.OnMoveToEndNotification(onDragMovingToTheEnd);
        scrollview.onDragStarted = new UIScrollView.OnDragNotification(onDragStarted);
    }
    /// <summary>
    /// 往下一页的按钮 （在资源地详细界面）
    /// </summary>
    public void MoveToNextPage()
    {
        // The flag is cleared before turning, so further presses do nothing until it is set true
        // again; page MaxCount is a hard stop.
        if (GrabMineDataCenter.IsAbleToNextPage)
        {
            if (GrabMineDataCenter.CurrentPageNum >= MaxCount)
            {
                return;
            }
            GrabMineDataCenter.IsAbleToNextPage = false;
            GrabMineDataCenter.CurrentPageNum++;
            TurnToOtherPage(GrabMineDataCenter.CurrentPageNum, false);
        }
    }
    /// <summary>
    /// 往上一页的按钮 （在资源地详细界面）
    /// </summary>
    public void MoveToPrePage()
    {
        if (GrabMineDataCenter.IsAbleToNextPage)
        {
            if (GrabMineDataCenter.CurrentPageNum <= 1)
            {
                return;
            }
            GrabMineDataCenter.IsAbleToNextPage = false;
            GrabMineDataCenter.CurrentPageNum--;
            TurnToOtherPage(GrabMineDataCenter.CurrentPageNum, true);
        }
    }
    private void onDragStarted()
    {
        IsAtLeftBorder = false;
        IsAtRightBorder = false;
        // The 0.2 s wait lets onDragMovingToTheEnd set a border flag first, so RestoreStatus only
        // brightens arrows still away from a border.
        this.Invoke("RestoreStatus", 0.2f);
    }
    private void RestoreStatus()
    {
        if (!IsAtLeftBorder)
        {
            SetUspColor(LeftBtnUsp, true);
        }
        if (!IsAtRightBorder)
        {
            SetUspColor(RightBtnUsp, true);
        }
    }
    private void onDragMovingToTheEnd(bool isRight)
    {

        // isRight means the strip reached its right end, so the right arrow is dimmed and the left
        // one brightened; the left end does the opposite.
        if (isRight)
        {
            IsAtRightBorder = true;
            SetUspColor(LeftBtnUsp, true);
            SetUspColor(RightBtnUsp, false);
        }
        else
        {
            IsAtLeftBorder = true;
            SetUspColor(LeftBtnUsp, false);
            SetUspColor(RightBtnUsp, true);
        }

    }

    /// <summary>
    /// 往左移动按钮
    /// </summary>
    public void OnMoveLeftBtnClick()
    {
        //假如在最左边就不需要移动
        if (IsAtLeftBorder)
        {
            return;
        }
        // Any scroll to the left leaves the right end, so the right arrow is brightened without
        // checking the new position.
        scrollview.Scroll(-2);
        SetUspColor(RightBtnUsp, true);
        IsAtRightBorder = false;
    }
    /// <summary>
    /// 往右移动按钮
    /// </summary>
    public void OnMoveRightBtnClick()
    {
        if (IsAtRightBorder)
        {
            return;
        }
        scrollview.Scroll(2);
        SetUspColor(LeftBtnUsp, true);
        IsAtLeftBorder = false;
    }
    private void InitialStatus(int pageNum)
    {
        CurrentPageList.Clear();
        // 删除旧的视图
        int childnum = grid.transform.childCount;
        // Unity defers Destroy until the end of the frame, so childCount and GetChild stay valid
        // throughout this loop.
        for (int i = 0; i < childnum; i++)
        {
            Destroy(grid.GetChild(i).gameObject);
        }
        grid.Reposition();
        scrollview.ResetPosition();
        for (int i = 0; i < MaxCount; i++)
        {
            GameObject obj = Instantiate(itemPrefab);
            obj.SetActive(true);
            obj.transform.parent = grid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            // Buttons are named by their zero-based index; SinglePageInfo's click handler parses
            // this name back into the page index.
            obj.name = i.ToString();
            SinglePageInfo info = obj.GetComponent<SinglePageInfo>();
            info.UpdataitemInfo(obj, i, pageNum);
            CurrentPageList.Add(info);
        }
        // With at most AllShowNum pages every button fits, so the strip is centred and the right
        // arrow starts dimmed; otherwise it is anchored top-left and can scroll right.
        if (MaxCount <= AllShowNum)
        {
            scrollview.contentPivot = UIWidget.Pivot.Center;
            SetUspColor(RightBtnUsp, false);
            IsAtRightBorder = true;

        }
        else
        {
            scrollview.contentPivot = UIWidget.Pivot.TopLeft;
            SetUspColor(RightBtnUsp, true);
            IsAtRightBorder = false;
        }
        grid.Reposition();
        scrollview.ResetPosition();
        FirstTurnToPage(pageNum);
    }
    private void FirstTurnToPage(int pageNum)
    {
        foreach (SinglePageInfo item in CurrentPageList)
        {
            item.SetStatusIcon(false);
        }
        // pageNum is treated as one-based here, with 0 also selecting the first button.
        if (pageNum == 0)
        {
            CurrentPageList[pageNum].SelectPage(pageNum);
        }
        else
        {
            CurrentPageList[pageNum - 1].SelectPage(pageNum);
        }


        // 移动位置
        if (pageNum > CompareNum && MaxCount > AllShowNum)
        {
            // E.g. MaxCount 10 gives dataindex 8, so page 9 is clamped to 8, the right arrow is
            // dimmed and the strip moves left by (8 - 3) cell widths; page 5 moves it by 2 cell
            // widths.
            int dataindex = this.MaxCount - this.CompareNum + 1;
            int curindex = pageNum;
            // 假如是最右边
            if (pageNum >= dataindex)
            {
                this.SetUspColor(this.RightBtnUsp, false);
                this.IsAtRightBorder = true;
                curindex = dataindex;
            }
            else
            {
                this.SetUspColor(this.RightBtnUsp, true);
                this.IsAtRightBorder = false;
            }
            float offst = -1 * (curindex - this.CompareNum) * grid.cellWidth;
            scrollview.MoveRelative(new Vector3(offst, 0, 0));
            this.SetUspColor(this.LeftBtnUsp, true);
            this.IsAtLeftBorder = false;
        }
        else
        {
            this.SetUspColor(this.LeftBtnUsp, false);
            this.IsAtLeftBorder = true;
            return;
        }
    }
    private void TurnToOtherPage(int pageNum, bool isRight)
    {
        SetUspColor(LeftBtnUsp, true);
        IsAtLeftBorder = false;
        SetUspColor(RightBtnUsp, true);
        IsAtRightBorder = false;

        foreach (SinglePageInfo item in CurrentPageList)
        {
            item.SetStatusIcon(false);
        }
        // A page of 0 is treated as page 1 so the index into CurrentPageList stays non-negative.
        if (pageNum == 0)
            pageNum = 1;
        CurrentPageList[pageNum - 1].SelectPage(pageNum);


        int newindex = pageNum;
        // Picks the button to line up with pos. Pages 1 to 3 use button 3 (or the last if fewer
        // exist), the last three pages use button MaxCount - 2, and other pages use their own
        // button. E.g. MaxCount 10, page 9 gives 8. The first branch wins when both apply.
        if (pageNum <= CompareNum)
        {
            SetUspColor(LeftBtnUsp, false);
            IsAtLeftBorder = true;
            newindex = Mathf.Min(CompareNum, MaxCount);
        }
        else if (pageNum >= (MaxCount - CompareNum + 1))
        {
            SetUspColor(RightBtnUsp, false);
            IsAtRightBorder = true;
            newindex = (MaxCount - CompareNum + 1);
        }
        else
        {
            newindex = pageNum;
        }
        // Moves the strip by the gap between that button's world x and the pos marker, so the
        // button lines up with pos.
        float moveoff = -1.0f * (CurrentPageList[newindex - 1].transform.position.x - pos.position.x);
        scrollview.MoveAbsolute(new Vector3(moveoff, 0, 0));
        // 把横坐标改一改	
    }
    public void ResetClipPosition()
    {
        scrollview.ResetPosition();
    }
    private void SetUspColor(UISprite usp, bool isactive)
    {
        if (isactive)
        {
            usp.color = defaultColor;
        }
        else
        {
            usp.color = halfColor;
        }
    }

    public void SetTurnBtnUsp(int pageNum)
    {
        turnLeftBtnUsp.color = defaultColor;
        turnRightBtnUsp.color = defaultColor;
        // With a single page only the left turn arrow is dimmed, since the last-page check is an
        // else branch.
        if (pageNum == 1)
        {
            turnLeftBtnUsp.color = halfColor;
        }
        else if (pageNum == MaxCount)
        {
            turnRightBtnUsp.color = halfColor;
        }
    }


}
