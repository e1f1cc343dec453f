/*
 * Runs the roulette wheel screen. RouletteLogic keeps static state shared with the panel: slot
 * data, personal and server logs, the latest spin results and the score. On open the panel
 * registers show and play callbacks and requests show data, which fills the wheel icons, costs,
 * timers and logs. A play response either opens the result panel at once or starts a spin, which
 * Update drives through RotateReward. A scale tween on the winning icon then leads to the result
 * panel, whose SureCallBack returns PlayState to 0 and enables the back button again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RouletteLogic
{
    /// <summary>
    /// True only between the panel's _OnOpen and _OnClose.
    /// </summary>
    public static bool isRouletteUIShow = false;
    public static List<TurnTableRewardData> personAwardLogs = new List<TurnTableRewardData>();
    public static List<TurnTableRewardData> allAwardLogs = new List<TurnTableRewardData>();
    public static List<RewardItemData> roulettleDatas = new List<RewardItemData>();
    /// <summary>
    /// Results of the latest play; null when none is pending, and cleared once ShowResultPanel
    /// opens the result panel.
    /// </summary>
    public static List<RewardItemData> playRewardDatas = null;
    /// <summary>
    /// 玩家自己拥有的积分
    /// </summary>
    public static int myOwnScore = 0;

    /// <summary>
    /// Returns the first slot matching item, roulettleDatas.Count when none matches, and -1 for a
    /// null item or a zero total. Diamond slots store a share of total in ten-thousandths: a total
    /// of 50000 with share 1500 gives 7500, so a won count from 7498 to 7502 matches. Other kinds
    /// need id, count and kind all equal.
    /// </summary>
    public static int GetIndex(RewardItemData item, int total)
    {
        if (item == null || total == 0)
        {
            return -1;
        }
        int index = 0;
        foreach (var v in roulettleDatas)
        {
            bool isMatch = false;
            //允许误差2
            if (v.rewardKind == (int)EItemType.Diamond && item.rewardKind == (int)EItemType.Diamond)
            {
                int vNum = total * v.rewardCount / 10000;
                if (vNum + 2 >= item.rewardCount && vNum - 2 <= item.rewardCount)
                {
                    isMatch = true;
                }
            }
            else
            {
                isMatch = item.rewardId == v.rewardId && item.rewardCount == v.rewardCount && item.rewardKind == v.rewardKind;
            }
            if (isMatch)
            {
                break;
            }
            index++;
        }
        return index;
    }

    /// <summary>
    /// 是否有元宝
    /// </summary>
    /// <returns></returns>
    public static bool isPlayYuanBaoAni()
    {
        // True when any pending result is of Diamond kind; false when there are no results.
        if (playRewardDatas == null) return false;
        foreach (var item in playRewardDatas)
        {
            if (item.rewardKind == (int)EItemType.Diamond)
            {
                return true;
            }
        }
        return false;
    }
}

public class RoulettePanel : UIPanelCtrlBase
{
    public UICountDownTimer countDownTimer, oneTimeCountTimer;
    public UILabel lblLeftReward, lblMaxGet;
    public UISuperGrid allLogGrid, personLogGrid;
    public GameObject allLogItem, personLogItem;
    public Transform rouletteBg;
    public UIPanel rewardParent;
    /// <summary>
    /// Seconds elapsed in the current spin; RotateReward picks its phase from this value and resets
    /// it to 0 at the end.
    /// </summary>
    private float mTime;
    public UIIconCtrl[] rewardIcons;
    public GameObject destBlueBg;
    public Transform tureRotateParent;
    public UILabel oneTimeFree, oneTimeMoney;
    private int oneTimePaste;
    public UILabel tenTimesMoney, rightTips, lblExchangeValue;
    public UISprite[] sprLights;
    /// <summary>
    /// 0 is idle with blinking lights, -2 is spinning and -1 is stopping; PlayRotation sets it
    /// negative and SureCallBack sets it back to 0.
    /// </summary>
    private int PlayState;
    public UISprite btnTipsHight1, btnTipsHight2;
    public UIButton3 btnBack;
    public UIToggle tgSkipAnim;
    private bool isSkipAnim;
    private bool isGoBackFromShop;
    /// <summary>
    /// When set, RotateReward runs every frame regardless of the play state.
    /// </summary>
    public bool isTestRotate;
    private int temI;

    /// <summary>
    /// Pool value before and after the latest message; a spin matches diamond shares against the
    /// pool from before it.
    /// </summary>
    private int lastPoolDiamond, nowPoolDiamond;

    private float virtualRotateValue;
    private bool isInitVirtual;


    /// <summary>
    /// Degrees turned per frame during the fast spin phases.
    /// </summary>
    float m = 10;
    bool isPause = true;
    /// <summary>
    /// Winning slot index; -1 means there is no target, and Update only spins while it is 0 or more
    /// and isPause is false.
    /// </summary>
    int desIndex = -1;

    bool isOneTimeFree = true;
    /// <summary>
    /// Score gained by the latest play: 120 before and 150 after gives 30, which is passed to the
    /// result panel.
    /// </summary>
    int curOp = 1;

    void Update()
    {
        if (!isPause && desIndex >= 0)
        {
            RotateReward();
        }
        if (isTestRotate)
        {
            RotateReward();
        }
    }

    /// <summary>
    /// 光效闪烁
    /// </summary>
    void UpdateLight()
    {
        //-2没有显示结果之前
        //-1结束了
        if (PlayState == 0)// 0状态一直闪
        {
            // Called once a second through InvokeRepeating. In state 0, temI alternates between
            // ShowLight(0) and ShowLight(1), so even and odd lights swap each second; other states
            // turn all lights on or off.
            ShowLight(temI % 2);
            temI++;
        }
        else
        {
            ShowLight(PlayState);
            temI = 0;
        }

    }

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.TURNTABLE_PLAY, OnShowPlayTurnTable, true);
        DynamicDataCenter.RequestData(EmDataType.TURNTABLE_SHOW, OnShowTurnTable, true);
        SetAwardEffectState(true);
        TurntableCGMessage.CG_Show_TurnTable();

        // The score stays 0 until the show message supplies it.
        RouletteLogic.myOwnScore = 0;
        RouletteLogic.isRouletteUIShow = true;


        InvokeRepeating("UpdateLight", 0f, 1f);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        SetAwardEffectState(false);
        destBlueBg.SetActive(false);
        CancelInvoke("UpdateLight");
        DynamicDataCenter.RemoveCallBack(EmDataType.TURNTABLE_PLAY, OnShowPlayTurnTable);
        DynamicDataCenter.RemoveCallBack(EmDataType.TURNTABLE_SHOW, OnShowTurnTable);
        // Static data is cleared so that the next opening starts with empty logs and slots.
        RouletteLogic.personAwardLogs.Clear();
        RouletteLogic.allAwardLogs.Clear();
        RouletteLogic.roulettleDatas.Clear();
        RouletteLogic.playRewardDatas = null;
        RouletteLogic.isRouletteUIShow = false;
        RouletteLogic.myOwnScore = 0;
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // The score is read again from role data only after a return from the exchange shop, which
        // ClickExchangeShop flags.
        if (lblExchangeValue != null && isGoBackFromShop)
        {
            isGoBackFromShop = false;
            lblExchangeValue.text = RoleDataCenter.roleInfoData.roleResBean.turntableEssence.ToString();
            RouletteLogic.myOwnScore = RoleDataCenter.roleInfoData.roleResBean.turntableEssence;
        }
    }

    protected override void _OnPause()
    {
        SetAwardEffectState(false);
    }

    void SetAwardEffectState(bool isActive)
    {
        foreach (var item in rewardIcons)
        {
            item.GetComponent<AwardCtrl>().ImportantEffect.gameObject.SetActive(isActive);
        }
    }

    #region 数据处理
    public void OnShowTurnTable(params object[] param)
    {
        if (param.Length <= 0)
        {
            return;
        }
        GC_Show_TurnTable_Msg item = (GC_Show_TurnTable_Msg)param[0];

        // The old value is shifted before the new pool is stored, so lastPoolDiamond holds the
        // previous message's pool.
        lastPoolDiamond = nowPoolDiamond;
        nowPoolDiamond = item.poolDiamond;

        lblLeftReward.text = item.poolDiamond.ToString();
        OneTimeBtnState(item.remainFreeTime);
        oneTimeMoney.text = item.oneTurnCost.ToString();
        // Stored cost of one spin; ClickTenTimes checks ten times this value.
        oneTimePaste = item.oneTurnCost;
        tenTimesMoney.text = item.tenTurnCost.ToString();
        rightTips.text = string.Format(StormLocalization.Get("Roulette_Descript"), item.oneTurnScore, item.oneTurnGivePool);
        RouletteLogic.myOwnScore = item.trurnTableScore;
        lblExchangeValue.text = RouletteLogic.myOwnScore.ToString();
        //time
        countDownTimer.StartCountDown(item.freeTime, gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
        countDownTimer.SetShowTimeFunc(ShowTimeFunc);

        // These fields take the message's own list objects, which _OnClose later clears.
        RouletteLogic.personAwardLogs = item.personRecordList;
        RouletteLogic.allAwardLogs = item.serverRecordList;
        RouletteLogic.roulettleDatas = item.rewardItemDataList;

        ShowLogs(true);
        ShowRotateDatas();
    }

    void ShowTimeFunc(long time, UILabel timeLabel)
    {
        // Splits milliseconds: 90061000 gives 1 day and 01:01:01, with the day on its own line;
        // under a day only hh:mm:ss is shown.
        long day = time / 86400000L;
        long hour = time % 86400000L / 3600000L;
        long min = time % 3600000L / 60000L;
        long sec = time % 60000L / 1000L;
        if (day > 0)
        {
            timeLabel.text = day + StormLocalization.Get("Id_General_Day") + "\n" + string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
        }
        else
        {
            timeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
        }
    }

    public void OnShowPlayTurnTable(params object[] param)
    {
        if (param.Length <= 0)
        {
            return;
        }
        GC_Play_TurnTable_Msg item = (GC_Play_TurnTable_Msg)param[0];
        countDownTimer.StartCountDown(item.freeTime, gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
        // Only a single spin updates the free-spin state; a ten-spin result leaves it as it was.
        if (item.rewardItemDataList.Count == 1)//单抽
        {
            OneTimeBtnState(item.remainFreeTime);
        }

        lastPoolDiamond = nowPoolDiamond;
        nowPoolDiamond = item.poolDiamond;
        lblLeftReward.text = item.poolDiamond.ToString();
        RouletteLogic.personAwardLogs = item.personRecordList;
        RouletteLogic.allAwardLogs = item.serverRecordList;
        RouletteLogic.playRewardDatas = item.rewardItemDataList;
        // Computed before myOwnScore is overwritten, so it holds the gain from this play.
        curOp = item.trurnTableScore - RouletteLogic.myOwnScore;
        RouletteLogic.myOwnScore = item.trurnTableScore;
        lblExchangeValue.text = RouletteLogic.myOwnScore.ToString();
        // The back button stays disabled until SureCallBack runs after the result panel closes.
        btnBack.isEnabled = false;
        ShowLogs(true);
        // With the skip toggle on, no spin or tween runs and PlayState is left unchanged.
        if (isSkipAnim)
        {
            ShowResultPanel();
        }
        else
        {
            PlayRotation();
        }
    }

    /// <summary>
    /// 显示结果
    /// </summary>
    void ShowPlayTurnTableResult()
    {
        tureRotateParent.gameObject.SetActive(false);
        destBlueBg.gameObject.SetActive(true);
        rouletteBg.gameObject.SetActive(true);


        // Plays a quick 0.05 s scale-up on the winning icon; TweenFinished then runs the reverse.
        TweenScale ts = rewardIcons[desIndex].GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.eventReceiver = gameObject;
            ts.callWhenFinished = "TweenFinished";
            ts.duration = 0.05f;
            ts.PlayForward();
        }

    }

    void TweenFinished()
    {
        TweenScale ts = rewardIcons[desIndex].GetComponent<TweenScale>();
		if (ts != null)
        {
			// After the forward pass it schedules the 0.8 s reverse; when the reverse ends it
			// opens the result panel 0.5 s later, unless the results were already used.
			if (ts.direction == AnimationOrTween.Direction.Reverse) 
			{
            	if(RouletteLogic.playRewardDatas == null)
				{
					return;
				}
				Invoke("ShowResultPanel", 0.5f);
			} else {
				ts.eventReceiver = gameObject;
            	ts.callWhenFinished = "TweenFinished";
            	ts.duration = 0.8f;
				ts.delay = 0.05f;
            	ts.PlayReverse();
			}
        }		
    }

    void ShowResultPanel()
    {
        // SureCallBack is named as the callback on this gameObject; clearing the results
        // afterwards stops TweenFinished from opening the panel a second time.
        UIPanelManagerLocal.instance.OpenPanel("City/RoulettleRewardPanel", RouletteLogic.playRewardDatas, curOp, gameObject, "SureCallBack");
        RouletteLogic.playRewardDatas = null;
    }

    void SureCallBack()
    {
        destBlueBg.SetActive(false);
        PlayState = 0;
        btnBack.isEnabled = true;
    }
    #endregion

    #region 界面操作
    void OneTimeBtnState(int time)
    {
        // A remaining time of 0 or less makes the single spin free; otherwise the cost and a
        // count-down to OneTimeOver are shown.
        isOneTimeFree = time <= 0 ? true : false;
        oneTimeFree.gameObject.SetActive(isOneTimeFree);
        oneTimeMoney.gameObject.SetActive(!isOneTimeFree);
        oneTimeCountTimer.gameObject.SetActive(!isOneTimeFree);
        if (!isOneTimeFree)
        {
            oneTimeCountTimer.StartCountDown(time, gameObject, "OneTimeOver", UICountDownTimer.TimerType.SystemTime);
        }
    }

    void OneTimeOver()
    {
        isOneTimeFree = true;
        oneTimeFree.gameObject.SetActive(true);
        oneTimeMoney.gameObject.SetActive(false);
        oneTimeCountTimer.gameObject.SetActive(false);
    }
    /// <summary>
    /// The count-down target named in OnShowTurnTable and OnShowPlayTurnTable; it does nothing.
    /// </summary>
    void TimeOver()
    {
    }
    void ShowRotateDatas()
    {
        int maxDiamond = 0;
        // rewardIcons needs at least as many entries as there are slots. A diamond slot shows its
        // share as a percent, so 1500 becomes 15%, and the largest share feeds lblMaxGet the same
        // way.
        for (int i = 0, count = RouletteLogic.roulettleDatas.Count; i < count; i++)
        {
            RewardItemData item = RouletteLogic.roulettleDatas[i];
            rewardIcons[i].SetInfo(item.rewardId, item.rewardKind, item.rewardCount);
            if (item.rewardKind == (int)EItemType.Diamond)
            {
                if (item.rewardCount > maxDiamond)
                {
                    maxDiamond = item.rewardCount;
                }
                rewardIcons[i].lblNumber.text = string.Format("{0}%", item.rewardCount / 100f);
            }
            AwardCtrl ac = rewardIcons[i].gameObject.GetComponent<AwardCtrl>();
            if (ac != null && ac.ImportantEffect != null)
            {
                // A flicker value of 1 plays the icon's highlight effect and scales its first
                // child to 0.67; other values stop it.
                if (item.flicker == 1)
                {
                    ac.ImportantEffect.Play();
                    ac.ImportantEffect.transform.GetChild(0).transform.localScale = new Vector3(.67f,.67f,.67f);
                }
                else
                {
                    ac.ImportantEffect.Stop(false);
                }
            }
        }
        lblMaxGet.text = string.Format(StormLocalization.Get("Roulette_Total_Max"), maxDiamond / 100f);
    }

    void ShowLogs(bool isPerson)
    {

        allLogGrid.gameObject.SetActive(!isPerson);
        personLogGrid.gameObject.SetActive(isPerson);

        // The templates are active only while the grid builds from them and are hidden again
        // afterwards.
        allLogItem.SetActive(true);
        personLogItem.SetActive(true);

        if (isPerson)
        {
            personLogGrid.ClearObjList();
            personLogGrid.SetInfoList<TurnTableRewardData>(RouletteLogic.personAwardLogs, personLogItem, false);
        }
        else
        {
            allLogGrid.ClearObjList();
            allLogGrid.SetInfoList<TurnTableRewardData>(RouletteLogic.allAwardLogs, allLogItem, false);
        }
        allLogItem.SetActive(false);
        personLogItem.SetActive(false);

        LogBtnState(isPerson);
    }
    #endregion

    #region 动画 、效果 光效
    void PlayRotation()
    {
        PlayState = -2;
        // A play that arrives while a spin is running starts no new spin.
        if (isPause)
        {
            RewardItemData item = null;
            if (RouletteLogic.playRewardDatas != null && RouletteLogic.playRewardDatas.Count > 0)
            {
                desIndex = 0;
                // The wheel stops on the last result, so a ten-spin play shows the tenth.
                item = RouletteLogic.playRewardDatas[RouletteLogic.playRewardDatas.Count - 1];
            }
            if (item == null)
            {
                isPause = true;
                desIndex = -1;
                return;
            }

            // When nothing matches, GetIndex returns roulettleDatas.Count, which falls back to the
            // nearest diamond share.
            desIndex = RouletteLogic.GetIndex(item, lastPoolDiamond);
            if (desIndex >= RouletteLogic.roulettleDatas.Count)
            {
                desIndex = GetNearestPoolIndex(item, lastPoolDiamond);
            }

            isPause = false;
            foreach (var its in rewardIcons)
            {
                its.GetComponent<AwardCtrl>().ImportantEffect.gameObject.SetActive(false);
                // Each icon is turned -36 degrees per slot index, so slot 3 gives -108.
                its.transform.localEulerAngles = new Vector3(0, 0, -desIndex * 36);
            }
            // Starts fading the background out while the top layer takes over.
            StartCoroutine(HideOrShow(false));
            tureRotateParent.gameObject.SetActive(true);
            destBlueBg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Picks the pool-share slot whose share of the given pool is closest to the won count, or
    /// slot 0 if there is none.
    /// </summary>
    private int GetNearestPoolIndex(RewardItemData item, int total)
    {
        int best = 0;
        long bestDiff = long.MaxValue;
        for (int i = 0; i < RouletteLogic.roulettleDatas.Count; i++)
        {
            RewardItemData v = RouletteLogic.roulettleDatas[i];
            if (v.rewardKind != (int)EItemType.Diamond || item.rewardKind != (int)EItemType.Diamond)
            {
                continue;
            }
            // The long cast keeps total times share within range; a pool of 50000, share 1500 and
            // 7400 won gives a difference of 100.
            long diff = System.Math.Abs((long)total * v.rewardCount / 10000 - item.rewardCount);
            if (diff < bestDiff)
            {
                bestDiff = diff;
                best = i;
            }
        }
        return best;
    }

    void RotateReward()
    {
        mTime += Time.deltaTime;
        // Phases: up to 1 s both layers spin by m each frame; up to 2 s only the top layer spins
        // while the background is set to 36 degrees per slot index; up to 3 s the top layer eases
        // toward a target; after 3 s the lights go on, and at 3.2 s the spin ends.
        if (mTime <= 3f)
        {
            if (mTime <= 1f)
            {
                tureRotateParent.Rotate(Vector3.forward, -1 * m);
                rouletteBg.Rotate(Vector3.forward, -1 * m);
            }
            else if (mTime <= 2f)
            {
                tureRotateParent.Rotate(Vector3.forward, -1 * m);
                rouletteBg.transform.localRotation = Quaternion.Euler(0, 0, desIndex * 36);
            }
            else
            {
                Quaternion quat = tureRotateParent.transform.localRotation;
                // On the first frame of the easing phase the background starts fading in and the
                // target is fixed 72 degrees behind the current angle; Lerp by deltaTime then
                // closes part of the gap each frame.
                if (!isInitVirtual)
                {
                    StartCoroutine(HideOrShow(true));
                    isInitVirtual = true;
                    virtualRotateValue = quat.eulerAngles.z - 72;
                }
                tureRotateParent.transform.localRotation = Quaternion.Lerp(quat, Quaternion.Euler(0, 0, virtualRotateValue), Time.deltaTime);
            }
        }
        else
        {
            isInitVirtual = false;
            PlayState = -1;
            if (mTime >= 3.2f)
            {
                isPause = true;
                // Moves the background angle one degree further from zero before the result is
                // shown.
                float eulerZ = rouletteBg.transform.localEulerAngles.z;
                if (eulerZ < 0)
                {
                    eulerZ--;
                }
                else if (eulerZ > 0)
                {
                    eulerZ++;
                }
                rouletteBg.transform.localEulerAngles = new Vector3(0, 0, eulerZ);

                foreach (var its in rewardIcons)
                {
                    its.GetComponent<AwardCtrl>().ImportantEffect.gameObject.SetActive(true);
                }
                // mTime is reset so the next spin starts from its first phase.
                mTime = 0;
                ShowPlayTurnTableResult();
            }
        }
    }

    IEnumerator HideOrShow(bool isShow)
    {
        if (isShow)
        {
            // Fading in raises alpha by 0.02 over 50 steps of 0.02 s, about one second in total;
            // fading out lowers it by 0.05 over 20 steps, about 0.4 s.
            for (int i = 0; i < 50; i++)
            {
                yield return new WaitForSeconds(0.02f);
                rouletteBg.GetComponent<UISprite>().alpha += 0.02f;
            }
        }
        else
        {
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.02f);
                rouletteBg.GetComponent<UISprite>().alpha -= 0.05f;
            }
        }
    }

    void ShowLight(int index)
    {
        // -1 lights every sprite and -2 darkens every one; 0 lights even indexes, and any other
        // value lights the odd ones.
        if (index == -1 || index == -2)
        {
            for (int i = 0, count = sprLights.Length; i < count; i++)
            {
                if (index == -1)
                {
                    sprLights[i].alpha = 1f;
                }
                else
                {
                    sprLights[i].alpha = 0f;
                }
            }
        }
        else
        {
            for (int i = 0, count = sprLights.Length; i < count; i++)
            {
                if (index == 0)
                {
                    if (i % 2 == 0)
                    {
                        sprLights[i].alpha = 1f;
                    }
                    else
                    {
                        sprLights[i].alpha = 0f;
                    }
                }
                else
                {
                    if (i % 2 == 0)
                    {
                        sprLights[i].alpha = 0;
                    }
                    else
                    {
                        sprLights[i].alpha = 1;
                    }
                }
            }
        }
    }
    #endregion

    #region 点击事件
    public void ClickOneTime()
    {
        // PlayState is negative from PlayRotation until SureCallBack, and clicks are ignored
        // during that time.
        if (PlayState < 0)
        {
            return;
        }
        if (isOneTimeFree)
        {
            TurntableCGMessage.CG_Play_TurnTable(1);
        }
        else
        {
            // A paid spin goes ahead when the cost is at most the diamonds owned; otherwise
            // MaterialOriginPanel opens for diamonds.
            if (oneTimePaste <= ShopUtil.GetCostOwnNum(EItemType.Diamond, 0))
            {
                TurntableCGMessage.CG_Play_TurnTable(1);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            }
        }
    }
    public void ClickTenTimes()
    {
        if (PlayState < 0)
        {
            return;
        }
        // Ten spins are always paid and need ten times the single cost: a cost of 20 needs 200
        // diamonds.
        if (oneTimePaste * 10 <= ShopUtil.GetCostOwnNum(EItemType.Diamond, 0))
        {
            TurntableCGMessage.CG_Play_TurnTable(10);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
        }
    }

    public void ClickExchangeShop()
    {
        if (PlayState < 0)
        {
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.ROULETTESHOP);
        // Flags the return so that _OnResume reads the score again.
        isGoBackFromShop = true;

    }
    public void ClickPersonLog()
    {
        ShowLogs(true);
    }
    public void ClickAllLog()
    {
        ShowLogs(false);
    }

    public void ClickBtnHelp()
    {
        if (PlayState < 0)
        {
            return;
        }
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Roulette_help"));
    }

    void LogBtnState(bool isShowPerson)
    {
        // Highlight 2 marks the personal log and highlight 1 marks the server log.
        btnTipsHight1.gameObject.SetActive(!isShowPerson);
        btnTipsHight2.gameObject.SetActive(isShowPerson);
    }

    public void OnSkipAnimCheck()
    {
        // Read at each play response to choose between the spin and the immediate result panel.
        isSkipAnim = tgSkipAnim.value;
    }
    #endregion
}
