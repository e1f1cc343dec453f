/*
 * Drives one recruit entry that offers a single draw and a ten-draw. SetData reads both templates
 * and the player's recruit info. For each draw it decides between item and diamond payment, then
 * fills the cost, discount and progress widgets, greys buttons by VIP privilege and starts the
 * free-draw countdown that Update refreshes each second. A button click goes through
 * RecruitDataCenter.PlayRecruit, which receives MakeSureRecruitOne and MakeSureRecruitTen as
 * callbacks. After that, SendToServer registers RecruitHero for the result and sends the request.
 * RecruitHero asks the owning UIRecruitPanel to play effects and opens the result panel 1.5
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIRecruitItemCtrl : MonoBehaviour
{
    public EmRecruitType recruitOnceID = EmRecruitType.LimitRecruitOne;
    public EmRecruitType recruitTenTimesID = EmRecruitType.LimitRecruitTen;
    public UIRecruitPanel recruitPanel;
    public UIIconCtrl consumeItem;
    public UIIconCtrl onceConsumeItem;   //单抽显示的消耗
    public UIIconCtrl tenTimesConsumeItem;  //十连抽显示的消耗
    public GameObject onceConsumeFree;  //展示免费的那个合体
    public UIIconCtrl discountItem; //折扣部分
    public GameObject countdownGroup;//倒计时
    public UILabel countdownLable;//倒计时
    public UILabel progressOfSurpise;//惊喜进度
    public GameObject oneTimesBtnGray;
    public GameObject tenTimesBtnGray;
    public UILabel vipTip;
    public GameObject effect;
    public GameObject firstTenDiaTips;

    /// <summary>
    /// Free-draw countdown in milliseconds, measured from RecruitDataCenter.dataReceiveTime. Update
    /// only runs it while the value is positive.
    /// </summary>
    private long cdTime;
    /// <summary>
    /// Unscaled seconds since the last countdown refresh. SetData sets it to 1 so the first Update
    /// refreshes at once.
    /// </summary>
    private float timer;
    private int curRecruitId;
    /// <summary>
    /// Owned count of the single-draw template's item. It stays -1 until SetData reads it.
    /// </summary>
    private long itemOwnCount = -1;

    //是否可是使用道具
    private bool isOnceUseItem = true;
    /// <summary>
    /// These flags record item payment (true) or diamond payment (false). The button handlers turn
    /// them into useItemOrDiamond 0 or 1.
    /// </summary>
    private bool isTenthUseItem = true;

    /// <summary>
    /// Passed by ref to PlayRecruit, then sent with the server request.
    /// </summary>
    private int isFree;

    //是否提示过一次了
    private bool isTenTimesTiped;


    void Update()
    {
        if (cdTime > 0)
        {
            timer += Time.unscaledDeltaTime;

            // The refresh runs once per unscaled second. ToFileTime counts 100-nanosecond ticks,
            // so dividing the difference by 10000 gives milliseconds: 2.5 s is 25,000,000 ticks,
            // or 2500 ms taken off cdTime.
            if (timer >= 1f)
            {
                // 本地经过的时间
                long localUsedTime = (System.DateTime.Now.ToFileTime() - RecruitDataCenter.dataReceiveTime) / 10000;

                // 计算剩余时间
                long remainTime = cdTime - localUsedTime;

                // Once the remainder drops below zero the countdown stops. SetCountdownTime then
                // switches to the free display.
                if (remainTime < 0)
                {
                    cdTime = 0;
                    timer = 0;
                }

                SetCountdownTime(remainTime);
                timer = 0;
            }
        }
    }

    public void SetData()
    {
        // If either template is missing, the method returns and leaves every widget unchanged.
        PubFreeTemplateVO onceRecruitTemplate = PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitOnceID, true);
        if (onceRecruitTemplate == null)
            return;

        PubFreeTemplateVO tenTimesRecruitTemplate = PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitTenTimesID, true);
        if (tenTimesRecruitTemplate == null)
            return;

        //免费和折扣的消耗品
        CommonItemInfoBundle costFreeInfo = MaterialOriginPanel.GetCommonItemInfo(onceRecruitTemplate.itmeType, onceRecruitTemplate.itmeID,
            true);
        // consumeItem shows how many of the single-draw template's item the player owns.
        consumeItem.SetInfo(
                        null,
                        costFreeInfo.ownCount,
                        costFreeInfo.iconID, -1
                        );
        int iconId = costFreeInfo.iconID;
        itemOwnCount = costFreeInfo.ownCount;

        //可免费寻将的时间 and //免费次数
        RecruitInfo recruitInfoCtrl = RecruitDataCenter.GetRecruitInfo((int)recruitOnceID);
        if (recruitInfoCtrl == null)
            return;

        //物品or钻石消耗的单次免费
        CommonItemInfoBundle crystalInfo = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.Diamond, 0, false);

        //显示抽奖消耗和符合消耗的一个设置
        if (onceRecruitTemplate.itmeNum > itemOwnCount && onceRecruitTemplate.useDiamond > 0)
        {
            // Diamonds are used only when the player owns fewer items than itmeNum and the
            // template has a diamond price. With itmeNum 1, owned 0 and useDiamond 200, the cost
            // shown is 200 diamonds.
            isOnceUseItem = false;
            onceConsumeItem.SetInfo(
                    null,
                    onceRecruitTemplate.useDiamond,
                    crystalInfo.iconID, -1
            );
        }
        else
        {
            isOnceUseItem = true;
            onceConsumeItem.SetInfo(
                    null,
                    onceRecruitTemplate.itmeNum,
                    iconId, -1
            );
        }


        // A free draw is due when the template has a free cooldown and no countdown remains. The
        // draw then counts as item-paid, so 0 is sent even if diamonds were chosen above.
        bool isFreeTime = onceRecruitTemplate.freeCD > 0
            && RecruitDataCenter.GetFreeCountdown(recruitInfoCtrl) == 0;
        if (isFreeTime)
        {
            isOnceUseItem = true;
        }

        // The ten-draw makes the same item-or-diamond choice against the same owned count, but it
        // has no free override.
        if (tenTimesRecruitTemplate.itmeNum > itemOwnCount && tenTimesRecruitTemplate.useDiamond > 0)
        {
            isTenthUseItem = false;
            tenTimesConsumeItem.SetInfo(
                        null,
                        tenTimesRecruitTemplate.useDiamond,
                        crystalInfo.iconID, -1
                        );

            if (discountItem != null)//折扣减去的部分
            {
                // The discount is ten single prices minus the ten-draw price: 10 × 200 − 1800
                // gives 200 diamonds.
                discountItem.SetInfo(
                    null,
                    onceRecruitTemplate.useDiamond * 10 - tenTimesRecruitTemplate.useDiamond,
                    crystalInfo.iconID, -1
                    );
            }
        }
        else
        {
            isTenthUseItem = true;
            tenTimesConsumeItem.SetInfo(
                        null,
                        tenTimesRecruitTemplate.itmeNum,
                        iconId, -1
                        );

            if (discountItem != null)//折扣减去的部分
            {
                // The item discount is worked out the same way, so 10 × 1 − 9 gives 1 item.
                discountItem.SetInfo(
                    null,
                    onceRecruitTemplate.itmeNum * 10 - tenTimesRecruitTemplate.itmeNum,
                    iconId, -1
                   );
            }
        }

        cdTime = -1;  // 用于判断本地需要计算剩余时间
        if (countdownGroup != null)//可免费寻将那个页面有
        {
            if (onceRecruitTemplate.freeCD != 0)
            {
                // A positive freeCdTime starts the countdown, and timer = 1 makes the next Update
                // draw the label immediately. Otherwise the free display is shown right away.
                if (recruitInfoCtrl.freeCdTime > 0)
                {
                    cdTime = recruitInfoCtrl.freeCdTime;


                    timer = 1f;
                }
                else
                {
                    SetCountdownTime(0);  //是免费的
                }
            }
            else
            {
                // Entries whose template has no free cooldown hide the countdown group.
                countdownGroup.gameObject.SetActive(false);
            }
        }

        //进度
        if (recruitInfoCtrl.recruitInfoId > 0 && progressOfSurpise != null)//保底次数
        {
            // The progress text comes from the cycle template of recruitInfoId. If that template
            // is missing, the previous text stays.
            RecruitycleTemplateVO tmpl = RecruitycleTemplateVODataCenter.GetTemplateVO(recruitInfoCtrl.recruitInfoId, true);
            if (tmpl != null)
            {
                progressOfSurpise.text = StormLocalization.Get(tmpl.willBe);
            }
        }


        bool useOnce = false;
        bool usetenth = false;

        // A button is greyed when the VIP privilege for its payment kind is zero. Item-paid draws
        // check pubRecruitItem and diamond-paid draws check pubRecruitDiamond.
        bool isNormal = RoleDataCenter.GetVipPrivilegeTemplateVo().pubRecruitItem > 0;
        bool isDiamond = RoleDataCenter.GetVipPrivilegeTemplateVo().pubRecruitDiamond > 0;
        if (isOnceUseItem)
        {
            useOnce = isNormal;
        }
        else
        {
            useOnce = isDiamond;
        }

        if (isTenthUseItem)
        {
            usetenth = isNormal;
        }
        else
        {
            usetenth = isDiamond;
        }

        //按钮置灰
        if (oneTimesBtnGray != null)
        {
            oneTimesBtnGray.SetActive(!useOnce);
        }

        if (tenTimesBtnGray != null)
        {
            tenTimesBtnGray.SetActive(!usetenth);
        }

        //vip特权提示
        if (vipTip != null)
        {
            //使用vip特权的部分没有消耗，也不需要显示消耗
            vipTip.text = string.Empty;
        }

        //十连抽`首抽显示钻石提示
        recruitInfoCtrl = RecruitDataCenter.GetRecruitInfo((int)recruitTenTimesID);
        // recruitInfoCtrl now holds the ten-draw's info, and the first-ten tip shows only while
        // its recruitCount is 0.
        if (recruitInfoCtrl != null && firstTenDiaTips != null)
        {
            firstTenDiaTips.SetActive(recruitInfoCtrl.recruitCount == 0);
        }
    }


    private void SetCountdownTime(long remainTime)
    {
        // Zero or negative time hides the countdown and the item cost, and shows the free marker
        // instead.
        if (remainTime <= 0)
        {
            countdownGroup.SetActive(false);
            onceConsumeFree.gameObject.SetActive(true);
            onceConsumeItem.gameObject.SetActive(false);
            return;
        }

        // Splits milliseconds into hours, minutes and seconds. 3,725,000 ms gives 1 h, 2 min and 5
        // s, shown as 01:02:05.
        long remainHour = remainTime / (1000 * 60 * 60);
        long remainMin = (remainTime % (1000 * 60 * 60)) / (1000 * 60);
        long remainSec = (remainTime % (1000 * 60)) / 1000;

        // The activeSelf checks skip repeated SetActive calls on each per-second refresh.
        if (!countdownGroup.activeSelf)
        {
            countdownGroup.SetActive(true);
        }

        if (onceConsumeFree.activeSelf)
        {
            onceConsumeFree.gameObject.SetActive(false);
        }

        if (!onceConsumeItem.gameObject.activeSelf)
        {
            onceConsumeItem.gameObject.SetActive(true);
        }

        countdownLable.text = string.Format("{0:00}:{1:00}:{2:00}", remainHour, remainMin, remainSec);
    }

    public void OnPlayOnceBtnClicked()
    {
        curRecruitId = (int)recruitOnceID;


        // Item-paid draws pass 0 and diamond-paid draws pass 1.
        MakeSureRecruitOne(isOnceUseItem ? 0 : 1);

        //标记改为服务器发来的红点状态
        var redControl = GetComponent<UIRedPointServerDetail>();
        // Hides this entry's red point after a single-draw click, but only if the entry has a
        // UIRedPointServerDetail.
        if (redControl != null)
        {
            redControl.redPointImage.SetActive(false);
        }
    }

    private void MakeSureRecruitOne(int useItemOrDiamond)
    {
        // PlayRecruit also receives both MakeSure methods and both recruit ids. If it returns
        // false, nothing is sent.
        if (!RecruitDataCenter.PlayRecruit((int)recruitOnceID, ref isFree,useItemOrDiamond,
            MakeSureRecruitOne, MakeSureRecruitTen, (int)recruitOnceID, (int)recruitTenTimesID))
            return;

        // Nothing is sent without a linked UIRecruitPanel, because RecruitHero calls into it for
        // the effects.
        if (recruitPanel == null)
            return;

        curRecruitId = (int)recruitOnceID;
        SendToServer(useItemOrDiamond);
    }

    private void MakeSureRecruitTen(int useItemOrDiamond)
    {
        //回调函数设置
        Action<int> usedOne=null;
        Action<int> usedTenth=null;
        // For recruit ids 1 and 4, both callbacks are passed. For any other id, MakeSureRecruitTen
        // goes in the first slot and the second slot is null.
        if (curRecruitId==1||curRecruitId==4)
        {
            usedOne =  MakeSureRecruitOne;
            usedTenth = MakeSureRecruitTen;
        }
        else
        {
            usedOne = MakeSureRecruitTen;
        }


        if (!RecruitDataCenter.PlayRecruit((int)recruitTenTimesID, ref isFree, useItemOrDiamond,
            usedOne,usedTenth, (int)recruitOnceID, (int)recruitTenTimesID))
            return;

        if (recruitPanel == null)
            return;

        // Set here so that SendToServer looks up the ten-draw template.
        curRecruitId = (int)recruitTenTimesID;

        //本次不提示 && 第一次寻将 && 不为初级寻将
        if (!RecruitDataCenter.tenTimesTipIsClose && 
            !isTenTimesTiped &&
            recruitTenTimesID != EmRecruitType.Junior10)//初级招募
        {
            //设置寻将回调
            ShowRecruitTenTimeTip((int)recruitTenTimesID, delegate
            {
                  // This request goes out from the notice's callback rather than immediately.
                  SendToServer(useItemOrDiamond);
            }
                    );
        }
        else
        {
            // The request is sent directly when the tip is closed in RecruitDataCenter, has
            // already been shown for this click, or the entry is Junior10.
            SendToServer(useItemOrDiamond);
        }
    }


    private void SendToServer(int useItemOrDiamond)
    {
        // Closes any open result panel and drops earlier RECRUIT_HERO data and callbacks, so
        // RecruitHero reacts only to this request's result.
        CheckCloseRectuitRestltPanel();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RECRUIT_HERO);

        // 寻将
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_HERO, RecruitHero, true);

        //请求服务器对话
        PubFreeTemplateVO tmpl = PubFreeTemplateVODataCenter.GetTemplateVO(curRecruitId, true);

        if (tmpl == null)
            return;

        RecruitCGMessage.CG_Hero_Recruit(curRecruitId, tmpl.systemType, isFree, useItemOrDiamond, true);
    }

    public void OnPlayTenTimesBtnClicked()
    {
        curRecruitId = (int)recruitTenTimesID;
        // Clearing the flag lets the ten-draw tip show again on each new click.
        isTenTimesTiped = false;
        MakeSureRecruitTen(isTenthUseItem ? 0 : 1);
    }

    //十连抽提示---提示了直接联动去请求服务器了
    void ShowRecruitTenTimeTip(int key, Action handleFunc)
    {
        MUtils.ShowNotice(
            StormLocalization.Get("RecruitTenTimeTip"),            
            handleFunc,
            null, LogPanelType.type_02, true, "City/RecruitUIpanel");
        // Marks the tip as shown, so a later pass through MakeSureRecruitTen in the same click
        // sends without asking again.
        isTenTimesTiped = true;

    }

    //属性点剩余几个钻石
    bool ShowRemainDiamondTip(int key, Action handleFunc)
    {
        return false;
    }

    public void RecruitHero(params object[] paras)
    {
        // Empty results are ignored, and the callback stays registered.
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        // Dropping the data and callback keeps later RECRUIT_HERO updates from replaying the
        // effect.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RECRUIT_HERO);

        // 特效
        recruitPanel.PlayRecruitEffect(effect);

        // 展示获得结果
        StartCoroutine(DelayShow(paras));
    }


    System.Collections.IEnumerator DelayShow(params object[] paras)
    {
        // The result panel opens 1.5 s after the effect starts and receives the same parameters.
        yield return new WaitForSeconds(1.5f);

        UIPanelManagerLocal.instance.OpenPanel("City/RecruitResultUIpanel", paras);
    }

    void CheckCloseRectuitRestltPanel()
    {
        UIPanelManagerLocal.instance.ClosePanel("City/RecruitResultUIpanel", false);
    }
}
