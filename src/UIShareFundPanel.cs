/*
 * Shows the share-reward list. Each grid cell renders one Share with up to three rewards and a
 * state marker, and its buttons send the share or claim request for that entry. The panel
 * registers four DynamicDataCenter callbacks while open and removes the same ones on close. Each
 * callback rebuilds the grid from the already sorted ShareDataCenter.shareList, so message
 * contents are not read here. SetData must run before the click handlers, since they read the
 * template it stores.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShareFundItem : UISuperGridItemCtrl {
    public List<AwardCtrl> shareRewards;
    public GameObject unreachObj, shareObj, rewardObj, GainObj;
    public UILabel prompt;
    private ShareTemplateVO tmpl;

    public UIShareFundItem() {
    }

    public void SetData(Share share) {
        // If the shareid has no template, the method returns before touching any widget, so the
        // cell keeps what it showed before.
        tmpl = ShareTemplateVODataCenter.GetTemplateVO(share.shareid, true);
        if (tmpl == null) {
            return;
        }

        prompt.text = StormLocalization.Get(tmpl.shareName);
        RewardData data1 = new RewardData();
        data1.rewardKind = tmpl.itemRewardType1;
        data1.rewardId = tmpl.itemRewardID1;
        data1.rewardCount = tmpl.itemRewardAmount1;
        RewardData data2 = new RewardData();
        data2.rewardKind = tmpl.itemRewardType2;
        data2.rewardId = tmpl.itemRewardID2;
        data2.rewardCount = tmpl.itemRewardAmount2;
        RewardData data3 = new RewardData();
        data3.rewardKind = tmpl.itemRewardType3;
        data3.rewardId = tmpl.itemRewardID3;
        data3.rewardCount = tmpl.itemRewardAmount3;
        // A reward kind of 0 hides that slot, but its data is still passed to the slot.
        shareRewards[0].gameObject.SetActive(data1.rewardKind != 0);
        shareRewards[1].gameObject.SetActive(data2.rewardKind != 0);
        shareRewards[2].gameObject.SetActive(data3.rewardKind != 0);
        shareRewards[0].SetRewardData(data1);
        shareRewards[1].SetRewardData(data2);
        shareRewards[2].SetRewardData(data3);

        // All four state markers are hidden first, so exactly one is visible for a known status
        // and none for any other value.
        unreachObj.SetActive(false);
        shareObj.gameObject.SetActive(false);
        rewardObj.gameObject.SetActive(false);
        GainObj.gameObject.SetActive(false);
        switch ((ShareStatu)share.status) {
            case ShareStatu.UNREACH:
                unreachObj.SetActive(true);
                break;
            case ShareStatu.SHARE:
                shareObj.gameObject.SetActive(true);
                break;
            case ShareStatu.REWARD:
                rewardObj.gameObject.SetActive(true);
                break;
            case ShareStatu.GAIN:
                GainObj.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    public override void SetInfo(UISuperGridItemInfo data) {
        // Grid entries that are not Share objects are ignored.
        Share share = data.mDataBase as Share;
        if (share == null) {
            return;
        }
        SetData(share);
    }

    public void ShareClick() {
        // The package download URL is preferred; the template's localized link is used only when
        // that URL is null or empty.
        string downUrl = UpdateVersionManager.downloadPackageUrl;
        if (string.IsNullOrEmpty(downUrl)) {
            downUrl = StormLocalization.Get(tmpl.sharelink);
        }
        // The same localized text is used as both title and description, and the post targets the
        // WeChat timeline. The CG_Share request with taskID is sent from the callback given to
        // SendLinkMessage.
        WeiXinUtil.GetInstance().SendLinkMessage(StormLocalization.Get(tmpl.shareDes), StormLocalization.Get(tmpl.shareDes),
                                             downUrl, WeiXinUtil.SceneType.WXSceneTimeline, () => { ShareCGMessage.CG_Share(tmpl.taskID, true); });
    }

    public void RewardClick() {
        ShareCGMessage.CG_Give_ShareReward(tmpl.taskID, true);
    }
}

//分享有礼界面
public class UIShareFundPanel : UIPanelCtrlBase {
    public UISuperGrid grid;
    public GameObject itemPerfab;

    public UIShareFundPanel() {
    }

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);

        // Each registration here must stay paired with the RemoveCallBack for the same type and
        // handler in _OnClose.
        DynamicDataCenter.RequestData(EmDataType.ShareList, ShareList, true);
        DynamicDataCenter.RequestData(EmDataType.UpdateShare, UpdateShare, true);
        DynamicDataCenter.RequestData(EmDataType.ShareReturn, ShareReturn, true);
        DynamicDataCenter.RequestData(EmDataType.GiveShareReward, GiveShareReward, true);
    }

    protected override void _OnClose() {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.ShareList, ShareList);
        DynamicDataCenter.RemoveCallBack(EmDataType.UpdateShare, UpdateShare);
        DynamicDataCenter.RemoveCallBack(EmDataType.ShareReturn, ShareReturn);
        DynamicDataCenter.RemoveCallBack(EmDataType.GiveShareReward, GiveShareReward);
    }

    #region 数据接收动态监听
    public void ShareList(params object[] paras) {
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void UpdateShare(params object[] paras) {
        // Empty calls are ignored; otherwise the payload is not used and the whole grid is
        // rebuilt.
        if (paras.Length <= 0) {
            return;
        }
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void ShareReturn(params object[] paras) {
        if (paras.Length <= 0) {
            return;
        }
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void GiveShareReward(params object[] paras) {
        if (paras.Length <= 0) {
            return;
        }
        RefreshGrid(ShareDataCenter.shareList);
    }
    #endregion

    /// <summary>
    /// 刷新Grid
    /// </summary>
    private void RefreshGrid(List<Share> shareList) {
        grid.SetInfoList<Share>(shareList, itemPerfab, false, false);
    }

}
