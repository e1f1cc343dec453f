/*
 * Runs the chat and horn panel as a small state machine over TabStatus. BigWindow shows the chat
 * list for the selected tab, MiddleWindow pops up the newest single message, and SmallWindow hides
 * both. OnBgClick switches between big and small through SpreadOut and SpreadIn, whose slide
 * animations call RefreshPanel when they finish. Callbacks registered in OnOpen refresh the
 * current state and track whether the role is muted. The tab index chooses both the message list
 * and the input limit used by TruncateChatInput.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Description: 用喇叭界面脚本
/// </summary>
public class UseHornSlideTab : MonoBehaviour
{
    /// <summary>
    /// Enum：Tab状态
    /// </summary>
    public enum TabStatus
    {
        BigWindow,
        MiddleWindow,
        SmallWindow,
        /// <summary>
        /// This value is only a transition request; RefreshPanel replaces it with MiddleWindow and
        /// plays the grow animation.
        /// </summary>
        SmallToMiddleWindow
    }

    /// <summary>
    /// 浮动遮罩物体
    /// </summary>
    public GameObject bigGrayMask;

    /// <summary>
    /// 大窗物体
    /// </summary>
    public GameObject bigWindow;

    /// <summary>
    /// 网格物体
    /// </summary>
    public UISuperGrid grid;

    /// <summary>
    /// 聊天条目预制体
    /// </summary>
    public GameObject itemPerfab;

    /// <summary>
    /// 道具图标
    /// </summary>
    public UIImageCtrl itemIcon;

    /// <summary>
    /// 选项卡
    /// </summary>
    public UITabCtrl tabCtrl;

    /// <summary>
    /// 输入框
    /// </summary>
    public UIInput inputWords;

    /// <summary>
    /// 指示可以点击
    /// </summary>
    public GameObject canChatGroup;

    /// <summary>
    /// 指示不能点击
    /// </summary>
    public GameObject cannotChatGroup;

    /// <summary>
    /// 功能开放等级
    /// </summary>
    public UILabel limitLv;

    /// <summary>
    /// 中窗物体
    /// </summary>
    public GameObject middleWindow;

    /// <summary>
    /// 小窗文本
    /// </summary>
    public UILabel singleWorldOut;

    /// <summary>
    /// 小窗VIP图标
    /// </summary>
    public UIBlueDiamondCtrl blueVip;

    /// <summary>
    /// 新红包小窗指示
    /// </summary>
    public GameObject newRedPacketTip;

    /// <summary>
    /// 小窗指示
    /// </summary>
    public GameObject smallWindows;

    /// <summary>
    /// 是否点击小窗的提示
    /// </summary>
    public GameObject clickTips;

    /// <summary>
    /// 禁言倒计时
    /// </summary>
    public UICountDownTimer forbidTips;

    /// <summary>
    /// 存放当前Tab的索引
    /// </summary>
    private int curTabIndex = -1;

    /// <summary>
    /// 大窗动画起始位置
    /// </summary>
    public Vector3 bigWindowStartPos;

    /// <summary>
    /// 大窗动画结束位置
    /// </summary>
    public Vector3 bigWidowEndPos;

    /// <summary>
    /// 动画时间
    /// </summary>
    public float animationTime;

    /// <summary>
    /// 浮动物体当前状态
    /// </summary>
    public TabStatus curStatus;

    /// <summary>
    /// 存放角色是否被禁言
    /// </summary>
    private bool isForbid;

    /// <summary>
    /// 消息最大限制
    /// </summary>
    private int maxWordNum;

    /// <summary>
    /// 界面打开
    /// </summary>
    public virtual void OnOpen(params object[] obj)
    {
        gameObject.SetActive(true);
        // The level label is filled from this function's template whether or not the function is
        // open; the two chat groups follow the open state.
        int functionID = 178;
        bool isOpend = RoleDataCenter.IsFunctionOpened(functionID);
        NewFunctionTemplateVO newVO = NewFunctionTemplateVODataCenter.GetTemplateVO(functionID, true);
        canChatGroup.SetActive(isOpend);
        cannotChatGroup.SetActive(!isOpend);
        if (newVO != null)
        {
            limitLv.text = string.Format(StormLocalization.Get("ChatSystemNotOpen"), newVO.openLv);
        }
        else
        {
            limitLv.text = string.Empty;
        }
        curStatus = TabStatus.BigWindow;
        RefreshPanel();
        // Reset after RefreshPanel so that a later OnTabSelected for any tab, including the last
        // one used, is not skipped as a repeat.
        curTabIndex = -1;
        if (Main.IsInClub())
        {
            tabCtrl.SelectTab(1);
        }
        else
        {
            tabCtrl.SelectTab(0);
        }
        // The second tab is shown only when the role belongs to a club.
        tabCtrl.cellList[1].gameObject.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.clubId > 0);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, OnReceiveRoleInfo);
        DynamicDataCenter.RequestData(EmDataType.UseHornContent, OnReceiveWorldOut);

        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(CommonItemType.PropType, StaticDataCenter.GetConstVO().worldoutid);
        EventDelegate.Add(inputWords.onChange, TruncateChatInput);
        // Opening always ends in the big window with its slide animation.
        SpreadOut();
    }

    /// <summary>
    /// 界面关闭
    /// </summary>
    public virtual void OnClose()
    {
        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.UseHornContent, OnReceiveWorldOut);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, OnReceiveRoleInfo);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshPanel()
    {
        switch (curStatus)
        {
            case TabStatus.SmallWindow:
                RefreshNoWindow();
                break;
            case TabStatus.SmallToMiddleWindow:
                RefreshNoWindow();
                middleWindow.SetActive(true);
                curStatus = TabStatus.MiddleWindow;
                // The middle window grows from zero horizontal scale to full size, and
                // RefreshSmallWindow fills it once the animation ends.
                UIAnimCenter.StartAnim(GetInstanceID(), middleWindow.transform, new Vector3(0f, 1f, 1f), Vector3.one, CurveMethod.Scale_EastIn, animationTime, RefreshSmallWindow);
                break;
            case TabStatus.MiddleWindow:
                RefreshSmallWindow();
                break;
            case TabStatus.BigWindow:
                RefreshBigWindow();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 状态为SmallWindow刷新界面
    /// </summary>
    private void RefreshNoWindow()
    {
        bigWindow.SetActive(false);
        middleWindow.SetActive(false);
        bigGrayMask.SetActive(false);
    }

    /// <summary>
    /// 状态为MiddleWindow刷新界面
    /// </summary>
    public void RefreshSmallWindow()
    {
        WorldOut worldOut = null;
        // Shows the newest world message in the city and the newest club message elsewhere.
        if (Main.IsInCity())
        {
            if (SystemDataCenter.worldChatList.Count > 0)
            {
                worldOut = SystemDataCenter.worldChatList[SystemDataCenter.worldChatList.Count - 1];
            }
        }
        else
        {
            if (SystemDataCenter.clubChatList.Count > 0)
            {
                worldOut = SystemDataCenter.clubChatList[SystemDataCenter.clubChatList.Count - 1];
            }
        }
        if (worldOut != null)
        {
            string message = string.Empty;
            if (worldOut.msgtype != (byte) ChatMessageType.Donation)
            {
                message = MUtils.TruncateString(worldOut.content, StaticDataCenter.GetConstVO().hornLengthMax);
                singleWorldOut.text = string.Format(StormLocalization.Get("UseHorn_single_talk"), worldOut.name, message);
                newRedPacketTip.SetActive(worldOut.giftKey != 0);
            }
            else
            {
                if (worldOut.giftKey != 0)
                {
                    // The hero template id is giftKey divided by 100 with integer division, so
                    // 123456 gives 1234. If no template is found, the method returns before
                    // scheduling the auto-close.
                    HeroTemplateVO heroNameVo = StaticDataCenter.GetHeroTemplate((int) worldOut.giftKey/100);
                    if (heroNameVo == null)
                    {
                        Debug.LogError("this id is not in heroFragmentVO");
                        return;
                    }
                    string content = string.Format(StormLocalization.Get("Club_MessageOut_Donation"),
                        StormLocalization.Get(heroNameVo.nameType));
                    message = MUtils.TruncateString(content, StaticDataCenter.GetClubConstVO().DonationMessageNum);
                }
                else
                {
                    message = MUtils.TruncateString(worldOut.content, StaticDataCenter.GetConstVO().hornLengthMax);
                }
                singleWorldOut.text = string.Format(StormLocalization.Get("UseHorn_single_talk"), worldOut.name, message);
                newRedPacketTip.SetActive(false);
            }
            blueVip.SetBlueVipInfo(worldOut.showBuleVipLevel, worldOut.showBuleVipState, worldOut.showYellowVipLevel, worldOut.showYellowVipState);
        }
        else
        {
            singleWorldOut.text = StormLocalization.Get("UseHorn_DesDefault");
            blueVip.SetBlueVipInfo(0, 0, 0, 0);
            newRedPacketTip.SetActive(false);
        }
        
        // After five seconds CloseSmallWindow shrinks the window, but only if it is still in the
        // middle state.
        Invoke("CloseSmallWindow", 5);
    }

    /// <summary>
    /// 5秒时间到，关闭小窗
    /// </summary>
    private void CloseSmallWindow()
    {
        // Requiring full scale skips the shrink while the grow animation is still running or after
        // the window has already shrunk.
        if (curStatus == TabStatus.MiddleWindow && middleWindow.transform.localScale == Vector3.one)
        {
            UIAnimCenter.StartAnim(GetInstanceID(), middleWindow.transform, Vector3.one, new Vector3(0f, 1f, 1f), CurveMethod.Scale_EastIn, animationTime, DisableSmallWindow);
        }
    }

    /// <summary>
    /// 缩小动画结束回调
    /// </summary>
    private void DisableSmallWindow()
    {
    }

    /// <summary>
    /// 状态为BigWindow时刷新界面
    /// </summary>
    public void RefreshBigWindow()
    {
        // Asks for fresh role data so that OnReceiveRoleInfo can update the mute flag before the
        // next send.
        GetRoleForbidInfoFromServer();
        List<WorldOut> tempList = new List<WorldOut>();
        // Tabs 0 and 1 also set the input limit, while tabs 2 and 3 leave maxWordNum at its
        // previous value. AddRange copies the entries into a new list, so the grid receives a
        // snapshot.
        if (curTabIndex == 0)
        {
            tempList.AddRange(SystemDataCenter.worldChatList);
            maxWordNum = StaticDataCenter.GetConstVO().worldoutmax;
        }
        else if (curTabIndex == 1)
        {
            tempList.AddRange(SystemDataCenter.clubChatList);
            // Viewing the club tab clears the new club message flag.
            SystemDataCenter.hasNewClubMsg = false;
            maxWordNum = StaticDataCenter.GetConstVO().cluboutmax;
        }
        else if (curTabIndex == 2)
        {
            tempList.AddRange(SystemDataCenter.redPacketList);
        }
        else if (curTabIndex == 3)
        {
            tempList.AddRange(SystemDataCenter.teamChatList);
        }
        StartCoroutine(RefreshGrid(tempList));
    }

    /// <summary>
    /// 刷新聊天框
    /// </summary>
    /// <param name="chatList"></param>
    /// <returns></returns>
    IEnumerator RefreshGrid(List<WorldOut> chatList)
    {
        // Waits for the end of the frame before filling the grid, then selects the last item,
        // which is the newest message.
        yield return new WaitForEndOfFrame();
        grid.gameObject.SetActive(true);
        grid.SetInfoList<WorldOut>(chatList, itemPerfab);
        if (grid.itemInfoCount > 0)
        {
            grid.SelectItem(grid.itemInfoCount - 1);
        }
    }

    /// <summary>
    /// 禁言倒计时结束
    /// </summary>
    private void ForbidCountDownOver()
    {
        GetRoleForbidInfoFromServer();
    }

    /// <summary>
    /// Tab改变调用
    /// </summary>
    /// <param name="selectId">选中的Tab</param>
    public void OnTabSelected(int selectId)
    {
        if (selectId == curTabIndex)
        {
            return;
        }
        else
        {
            curTabIndex = selectId;
        }
        // In other states only the index is stored; the big window reads it the next time it
        // refreshes.
        if (curStatus == TabStatus.BigWindow)
        {
            RefreshBigWindow();
        }
    }

    /// <summary>
    /// 收到聊天数据回调
    /// </summary>
    /// <param name="paras"></param>
    public void OnReceiveWorldOut(params object[] paras)
    {
        RefreshPanel();
    }

    /// <summary>
    /// 收到角色数据回调
    /// </summary>
    /// <param name="paras"></param>
    private void OnReceiveRoleInfo(params object[] paras)
    {
        // 公会聊天不用判断禁言
        if (curTabIndex == 1)
        {
            return;
        }
        // A lastShieldTime of 1 or more marks the role as muted, and 0 or less clears the flag; on
        // the club tab the flag keeps its old value.
        long shield = RoleDataCenter.roleInfoData.roleInfoBean.lastShieldTime;
        if (shield < 1)
        {
            isForbid = false;
        }
        else
        {
            isForbid = true;
        }
    }

    /// <summary>
    /// 请求角色数据
    /// </summary>
    private void GetRoleForbidInfoFromServer()
    {
        RoleCGMessage.CG_Update_Role();
    }

    /// <summary>
    /// 裁剪聊天文本
    /// </summary>
    public void TruncateChatInput()
    {
        // Newlines become spaces and the ends are trimmed only for the length check. The field is
        // rewritten only when the cleaned text exceeds maxWordNum, as counted by
        // MUtils.GetCharactorCount.
        string tempStr = inputWords.value;
        tempStr = tempStr.Replace('\n', ' ');
        tempStr = tempStr.Trim();
        if (MUtils.GetCharactorCount(tempStr) > maxWordNum)
        {
            inputWords.value = MUtils.TruncateString(tempStr, maxWordNum, string.Empty);
        }
    }

    /// <summary>
    /// 点击发送
    /// </summary>
    public void OnItemClick()
    {
        // Text made only of whitespace is not empty here, so it passes this check.
        if (string.IsNullOrEmpty(inputWords.value))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_EmptyTips"), true);
        }
        else
        {
            // The mute flag blocks every tab except the club tab, which matches OnReceiveRoleInfo
            // ignoring the club tab.
            if (isForbid && curTabIndex != 1)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_ForbidTips"), true);
                return;
            }
            SystemCGMessage.CG_Send_WorldOut(0, inputWords.value);
            inputWords.value = string.Empty;
        }
    }

    /// <summary>
    /// 点击背景
    /// </summary>
    public void OnBgClick()
    {
        switch (curStatus)
        {
            // Any state other than BigWindow opens the big window, and the big window collapses.
            case TabStatus.MiddleWindow:
                SpreadOut();
                break;
            case TabStatus.SmallWindow:
                SpreadOut();
                break;
            case TabStatus.BigWindow:
                SpreadIn();
                break;
            case TabStatus.SmallToMiddleWindow:
                SpreadOut();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 从小窗状态缩放到大窗状态
    /// </summary>
    private void SpreadOut()
    {
        middleWindow.SetActive(false);
        bigWindow.SetActive(true);
        curStatus = TabStatus.BigWindow;
        // The grid stays hidden during the slide. The RefreshPanel callback then runs
        // RefreshBigWindow, whose coroutine shows the grid again.
        grid.gameObject.SetActive(false);
        SpredWindowAnim(bigWindowStartPos, bigWidowEndPos, RefreshPanel);
        bigGrayMask.SetActive(true);
    }

    /// <summary>
    /// 从大窗状态缩放到小窗状态
    /// </summary>
    private void SpreadIn()
    {
        // The state changes before the slide, so the RefreshPanel callback takes the SmallWindow
        // branch and hides the big and middle windows once the slide finishes.
        curStatus = TabStatus.SmallWindow;
        bigGrayMask.SetActive(false);
        SpredWindowAnim(bigWidowEndPos, bigWindowStartPos, RefreshPanel);
    }

    /// <summary>
    /// 大窗大小变换
    /// </summary>
    /// <param name="tempFrom">起始</param>
    /// <param name="tempTo">结束</param>
    /// <param name="tempCallBack">动画回调</param>
    private void SpredWindowAnim(Vector3 tempFrom, Vector3 tempTo, VoidDelegate tempCallBack)
    {
        // Every tween started in this component uses its instance id as the key.
        UIAnimCenter.StartAnim(GetInstanceID(), bigWindow.transform, tempFrom, tempTo, CurveMethod.Pos_EaseIn, animationTime, tempCallBack);
    }

    /// <summary>
    /// 守护物体失活时调用
    /// </summary>
    private void OnDisable()
    {
        // Stops any tween keyed by this instance, then collapses to SmallWindow so that the gray
        // mask is hidden.
        UIAnimCenter.StopAnim(GetInstanceID());
        SpreadIn();
    }
}
