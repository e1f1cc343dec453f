/*
 * Caches the share-reward list and a queue of shares that just became shareable, both filled from
 * server messages. The list is kept sorted by CompareShare. Each handler updates the static lists
 * first and then forwards the message through DynamicDataCenter, so listeners read data that is
 * already sorted.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//分享有礼数据
public class ShareDataCenter {
    public static List<Share> shareList = new List<Share>();
    private static List<Share> promptShareList = new List<Share>();

    public ShareDataCenter() {
    }

    //comparison
    private static int CompareShare(Share leftObj, Share rightObj) {
        //status==3领取奖励在最后
        if (leftObj.status == rightObj.status) {
            return leftObj.shareid.CompareTo(rightObj.shareid);//shareid小的在上
        } else {
            // Different statuses sort by descending status, with GAIN mapped to -1 so it goes
            // after any non-negative status. For example, statuses 2 and 1 put 2 first.
            int leftStatus = leftObj.status;
            if (leftStatus == (int)ShareStatu.GAIN) {
                leftStatus = -1;
            }
            int rightStatus = rightObj.status;
            if (rightStatus == (int)ShareStatu.GAIN) {
                rightStatus = -1;
            }
            return -leftStatus.CompareTo(rightStatus);
        }
    }

    #region 注册的回调方法
    //收到服务器的消息
    //分享有礼信息列表
    public static void GetShareList(GC_Get_ShareList_Msg msg) {
        shareList = msg.shareList;
        shareList.Sort(CompareShare);
        DynamicDataCenter.ReceiveData(EmDataType.ShareList, new object[] { msg });
    }

    //更新状态
    public static void UpdateShare(GC_Update_Share_Msg msg) {
        // Only the first entry with the same shareid is updated. An unknown shareid changes
        // nothing in the list but is still queued below if its status is SHARE.
        foreach (Share tmpShare in shareList) {
            if (tmpShare.shareid == msg.share.shareid) {
                tmpShare.status = msg.share.status;
                break;
            }
        }

        if (msg.share.status == (int)ShareStatu.SHARE) {
            promptShareList.Add(msg.share);
        }
        shareList.Sort(CompareShare);
        DynamicDataCenter.ReceiveData(EmDataType.UpdateShare, new object[] { msg });
    }

    //分享有礼的返回协议
    public static void ShareReturn(GC_Share_Msg msg) {
        DynamicDataCenter.ReceiveData(EmDataType.ShareReturn, new object[] { msg });
    }

    //领取有礼奖励的返回协议
    public static void GiveShareReward(GC_Give_ShareReward_Msg msg) {
        DynamicDataCenter.ReceiveData(EmDataType.GiveShareReward, new object[] { msg });
    }

    #endregion

    //可以请求跳板分享界面的数据(按规定的顺序)
    public static List<Share> GetSharePromptList() {
        List<Share> tmpList = new List<Share>();
        // Returns a copy and empties the queue, so each queued share is handed out only once.
        tmpList.AddRange(promptShareList);
        promptShareList.Clear();
        return tmpList;
    }

    //请求显示分享界面
    public static void ShowShareJumpPanel() {
    }

    #region 清空相关数据
    //清除全部数据
    public static void RemoveAllDatas() {
        shareList.Clear();
        promptShareList.Clear();
    }
    #endregion
}
