/*
 * Renders one row of the player's own mine log and handles the row's two buttons. SetInfo stores
 * the MineLogData it is given. It picks a localized message by status, and for status 4 also by
 * type and result, then fills the format arguments from the mine template, the area name list and
 * the log fields. The stored log is read later by OnViewVideoBtnClicked, which requests a battle
 * report. It is also read by OnFightBtnClicked, which checks cost and area before sending a
 * beat-back request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GrabMineMessageMyItem : UISuperGridItemCtrl {

    /// <summary>
    /// Status codes compared with MineLogData.status; the title label also uses the raw status
    /// number as a suffix of its localization key.
    /// </summary>
    public const int STATUES_PICK_OTHERS = 0;
    public const int STATUES_PICK_EMPTY = 1;
    public const int STATUES_PICK_GIVEUP = 2;
    public const int STATUES_PICK_ABANDON_OTHERS = 3;
    public const int STATUES_PICK_BE_PICKED = 4;

    /// <summary>
    /// Values of MineLogData.type. TYPE_HELPER selects helper wording, and any other value is
    /// handled as the owner case.
    /// </summary>
    public const int TYPE_HELPER = 0;
    public const int TYPE_OWNER = 1;

    public UILabel lblTime;
    public UILabel lblTitle;
    public UILabel lblContent;
    public GameObject fightBtn;
    public GameObject viewBtn;

    /// <summary>
    /// Log entry set by SetInfo. Both click handlers read it, so they rely on SetInfo having run
    /// first.
    /// </summary>
    private MineLogData mineLogDataBean;

    public override void SetInfo(UISuperGridItemInfo data) {
        // The grid item carries its data as an object, so it must be a MineLogData or this cast
        // throws.
        mineLogDataBean = (MineLogData) data.mDataBase;

        mineTemplateVO template = mineTemplateVODataCenter.GetTemplateVO(mineLogDataBean.mineId);
        // A log whose mine has no template hides the whole row and returns before any label or
        // button is touched.
        if (template == null) {
            gameObject.SetActive(false);
            return;
        }

        // The resource name shown with income and loot comes from this produce record. A
        // produceunittimeid of 0 means produceunittimetype is a coin template id; any other value
        // means it is an item template id.
        produceTemplateVO templateProduce = StaticDataCenter.GetProduceDataByID(1);
        string strNameKey = string.Empty;

        // Both buttons start hidden so that a row set again for another entry keeps no button from
        // the earlier one; each branch below turns on only what it needs.
        viewBtn.SetActive(false);
        fightBtn.SetActive(false);

        // Compared as a string with handelUid in the give-up case to tell whether the handler is
        // the current player.
        string roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();

        if (templateProduce.produceunittimeid == 0) {
            coinTemplateVO coinVo = coinTemplateVODataCenter.GetTemplateVO(templateProduce.produceunittimetype);
            strNameKey = coinVo.nameID;
        } else {
            ItemTemplateVO itemVo = ItemTemplateVODataCenter.GetTemplateVO(templateProduce.produceunittimetype);
            strNameKey = itemVo.nameID;
        }
        lblTime.text = MUtils.GetTimeDesc(mineLogDataBean.createTime);
        // The key is built from the status number; for example, status 2 gives
        // GrabMain_Mail_Status2.
        lblTitle.text = StormLocalization.Get("GrabMain_Mail_Status" + mineLogDataBean.status);
        string strName = StormLocalization.Get(template.name);
        if (mineLogDataBean.status == GrabMineMessageMyItem.STATUES_PICK_BE_PICKED) {
            string strTemp = string.Empty;
            if (mineLogDataBean.type == GrabMineMessageMyItem.TYPE_HELPER) {
                fightBtn.SetActive(false);
                // Area names are indexed from zero while areaid is used from 1, so areaid 3 reads
                // MineAreaNameList[2].
                strTemp = string.Format(StormLocalization.Get("GrabMain_Mail_Helper_Pick_Others"), GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName, mineLogDataBean.handelName, mineLogDataBean.income, StormLocalization.Get(strNameKey));
                lblContent.text = strTemp;
                viewBtn.SetActive(mineLogDataBean.videoId > 0);
            } else {
                // A result of 0 uses the failure text with no fight button. Any other result shows
                // the fight button and reports both loot and income.
                if (mineLogDataBean.result == 0) {
                    fightBtn.SetActive(false);
                    strTemp = string.Format(StormLocalization.Get("GrabMain_Mail_Pick_Others_fail"), mineLogDataBean.handelName, GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName);
                    lblContent.text = strTemp;
                    viewBtn.SetActive(mineLogDataBean.videoId > 0);
                } else {
                    fightBtn.SetActive(true);

                    // A positive oneHour appends an extra localized sentence after the formatted
                    // text; otherwise nothing is added.
                    string strAdd = mineLogDataBean.oneHour > 0 ? StormLocalization.Get("GrabMain_Mail_Pick_Others_lessIncome") : string.Empty;
                    // The resource name is passed twice because the format string names it once
                    // after the loot and once after the income.
                    strTemp = string.Format(StormLocalization.Get("GrabMain_Mail_Owner_Pick_Others"), GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName, mineLogDataBean.handelName, mineLogDataBean.loot, StormLocalization.Get(strNameKey), mineLogDataBean.income, StormLocalization.Get(strNameKey)) + strAdd;
                    lblContent.text = strTemp;
                    viewBtn.gameObject.SetActive(mineLogDataBean.videoId > 0);
                }
            }
        } else {
            string strContent = string.Empty;
            // A status not matched below leaves strContent empty, so the content label is cleared
            // while the title still uses the status key.
            if (mineLogDataBean.status == GrabMineMessageMyItem.STATUES_PICK_OTHERS) {
                fightBtn.SetActive(false);
                strContent = string.Format(StormLocalization.Get("GrabMain_Mail_Pick_Others"), mineLogDataBean.eventName, GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName, mineLogDataBean.income, StormLocalization.Get(strNameKey));
            } else if (mineLogDataBean.status == GrabMineMessageMyItem.STATUES_PICK_EMPTY) {
                strContent = string.Format(StormLocalization.Get("GrabMain_Mail_Pick_Empty"), GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName);
            } else if (mineLogDataBean.status == GrabMineMessageMyItem.STATUES_PICK_GIVEUP) {
                if (mineLogDataBean.type == GrabMineMessageMyItem.TYPE_HELPER) {
                    // A helper log whose handler id equals the current role key gets the owner
                    // wording, the same as an owner-type log.
                    if (mineLogDataBean.handelUid.ToString().Equals(roleKey)) {
                        strContent = string.Format(StormLocalization.Get("GrabMain_Mail_GiveUp_Owner"), GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName, mineLogDataBean.income, StormLocalization.Get(strNameKey));
                    } else {
                        strContent = string.Format(StormLocalization.Get("GrabMain_Mail_GiveUp_Helper"), GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName, mineLogDataBean.handelName, mineLogDataBean.income, StormLocalization.Get(strNameKey));
                    }
                } else {
                    strContent = string.Format(StormLocalization.Get("GrabMain_Mail_GiveUp_Owner"), GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, strName, mineLogDataBean.income, StormLocalization.Get(strNameKey));
                }
            } else if (mineLogDataBean.status == GrabMineMessageMyItem.STATUES_PICK_ABANDON_OTHERS) {
                strContent = string.Format(StormLocalization.Get("GrabMain_Mail_Abandon_Others"), GrabMineDataCenter.MineAreaNameList[template.areaid - 1], template.tab, mineLogDataBean.handelName, mineLogDataBean.income, StormLocalization.Get(strNameKey));
            }
            lblContent.text = strContent;
            // For every status except 4, the video button is decided here; status 4 sets it inside
            // each of its branches.
            viewBtn.gameObject.SetActive(mineLogDataBean.videoId > 0);
        }
    }

    public void OnViewVideoBtnClicked() {
        // A zero video id means there is no recording to request, and SetInfo has hidden the
        // button in that case.
        if (mineLogDataBean.videoId == 0) {
            return;
        }
        GrabMineDataCenter.IsWatchGrabPvpReport = true;
        PvpCGMessage.CG_PVP_Battle_Report(mineLogDataBean.videoId);
    }

    public void OnFightBtnClicked() {
        bool canBeatBack = true;
        // Beat-back is refused when either of the first two mines in the current mine message is
        // in the same area as this log's mine. Example: holding mines in areas 2 and 3, a log mine
        // in area 3 sets canBeatBack to false. With no current mine message, the check is skipped
        // and beat-back stays allowed.
        if (GrabMineDataCenter.CurrentMineMsg != null) {
            mineTemplateVO mineTemplate = StaticDataCenter.GetMineDataByID(mineLogDataBean.mineId);
            List<MyMineInfo> mineInfoList = GrabMineDataCenter.CurrentMineMsg.infoList;
            // An id stays 0 when the list has fewer entries, and a 0 id skips its template lookup
            // below.
            int myMineOneId = 0;
            if (mineInfoList.Count > 0) {
                myMineOneId = mineInfoList[0].mineId;
            }
            int myMineTwoId = 0;
            if (mineInfoList.Count > 1) {
                myMineTwoId = mineInfoList[1].mineId;
            }
            if (myMineOneId > 0) {
                mineTemplateVO mineOneTemplate = StaticDataCenter.GetMineDataByID(myMineOneId);
                if (mineOneTemplate.areaid == mineTemplate.areaid) {
                    canBeatBack = false;
                }
            }
            if (myMineTwoId > 0 && canBeatBack) {
                mineTemplateVO mineTwoTemplate = StaticDataCenter.GetMineDataByID(myMineTwoId);
                if (mineTwoTemplate.areaid == mineTemplate.areaid) {
                    canBeatBack = false;
                }
            }
        }

        // The cost check runs before canBeatBack is used, so a player short on stamina or diamonds
        // is sent to the buy or recharge panel even when beat-back would be refused.
        mineTemplateVO mineData = StaticDataCenter.GetMineDataByID(mineLogDataBean.mineId);
        if (mineData.costtype == 5) {
            //扣消耗体力
            if (RoleDataCenter.strengthEnergyInfo.physical < mineData.costnum) {
                UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
                return;
            }
        } else if (mineData.costtype == 2) {
            //扣消耗钻石
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < mineData.costnum) {
                // When recharge is not open, the call shows its own tip and nothing more happens.
                if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.Recharge)) {
                    return;
                }
                UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
                return;
            }
        }
        if (canBeatBack) {
            // Cleared before the request. GrabMinePanle plays its success effect on open only when
            // this flag is true, and then clears it.
            GrabMineDataCenter.IsGrabPvpSuccess = false;
            MineCGMessage.CG_Mine_BeatBack(mineLogDataBean.mineId, mineLogDataBean.handelUid);
        } else {
            // A refused beat-back only shows a localized tip; no request is sent.
            UIPopTipsManager.PopText(StormLocalization.Get("GrabMain_Mail_FightBack_Tips"));
        }
    }
}
