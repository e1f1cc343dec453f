/*
 * Runs the idle (hang-up) wave screen of one level. It shows the current idle wave's centre
 * buttons, sweep and challenge counts, star-reward progress and idle resource fill, and it
 * switches between the level's wave map and the chapter map. _OnOpen stores the level ID, enters
 * the level and subscribes SetLevelInfo, SetWaveInfoPart2, OnStrengthEnergyUpdate and
 * RefreshHangUp to DynamicDataCenter pushes; _OnClose removes the same callbacks. SetLevelInfo is
 * the hub: it finds curWaveTmpl from HangUpDataCenter's waveId, then calls SetBtnCenter,
 * SetWaveInfoPart2 (which calls OnStrengthEnergyUpdate) and UpdateAllStarInfo. UpdateAllStarInfo
 * and Update share MUtils.starNumBefore and starNumAfter so that stars won in a battle are counted
 * up one at a time on the label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class FbWaveDetailPanel : UIPanelCtrlBase
{
	/// <summary>
	/// Set in _OnOpen and cleared in _OnClose, so static callers such as PlayResGainEffect do
	/// nothing while the panel is closed.
	/// </summary>
	public static FbWaveDetailPanel instance = null;

	// part 1
	public GameObject objPTNotPVP;
	public GameObject objPTPVP;
	public UIButton3 btnSaoDangTimes;
	public UIButton3 btnSaoDang5Times;
	public UILabel lblBtnSaoDangTimes;
	public GameObject objConsumeTili;
	public UILabel lblName;
	public UILabel lblResumeTili;
	public UILabel lblCanFightTimes;
	public FbStarAwardsCtrl starAwardCtrl;
	public AwardGridCtrl awardGrid;
	public UIScrollView awardScrollView;
	public UIButton3 ptChallengeBtn;	// Pt战斗按钮
	public GameObject btnPTReset;	// 重置按钮

	// part 2
	public UISuperGrid waveListGrid;
	public GameObject waveListItemPreafab;
	public FbGetMoreStarAnimation getMoreStarAnima;

	//part 3
	public UIButton3 alreadyPassBtn;
	public UIButton3 enterBattleBtn;
	public UISlider scanProgress;	// 进度条
	public UILabel scanProgressLabel;
	public UIParticleEffect scanOverEffect;

	//part 4
	public UILabel curStartNum;
	public GameObject starNum;
	public GameObject starReward;
	public UIParticleEffect starEffect;
	public GameObject btnCenterGroup;
	public Animation downMapAnim;
	public GameObject mapUp;
	public GameObject mapDown;
	public GameObject idleUp;
	public GameObject idleDown;
	public UILabel noSelectDes;
	public UILabel selectDes;
	public UIButton3 enterBtn;
	public UIButton nextChapterBtn;
	public UIButton preChapterBtn;
	public UIParticleEffect returnMapEffect;
	public UIParticleEffect alwaysEffect;
	public UIParticleEffect returnMapEffect2;
	public TweenPosition returnMapTweenPos;
	public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
	public UIParticleEffect[] awardEffectArray = new UIParticleEffect[3];
	/// <summary>
	/// Rest position written back to returnMapTweenPos's transform whenever SetLevelInfo switches
	/// the return-to-map tween off, so the marker does not stay where the tween left it.
	/// </summary>
	private Vector3 earthOriginPos = new Vector3(-15, -45, 0);
	public GameObject FbIdleBattlePrefab;
	public GameObject mask;
	public UIParticleEffect allStarEffect;
	public UIParticleEffect allStarEffect2;
	public TweenPosition allStarTweenPos;
	public UISprite allStarImg;
	public UILabel allStarNum;
	public UIParticleEffect starGainEffect;
	public UIParticleEffect starGainEffect1;
	public UIParticleEffect starGainEffect2;
	/// <summary>
	/// Rest position for allStarTweenPos, restored by UpdateAllStarInfo when the star target is not
	/// yet reached.
	/// </summary>
	private Vector3 allStarOriginPos = new Vector3(-20, -80, 0);
	/// <summary>
	/// State of the star count-up run by Update. playGainEffect turns it on, and gainNum is the
	/// number of steps still to show. gainTimer waits 2 seconds before the first step, then 0.3
	/// seconds between steps, and is reset to 2 when the run ends.
	/// </summary>
	private bool playGainEffect = false;
	private int gainNum = 0;
	private float gainTimer = 2.0f;
	/// <summary>
	/// Appended to lastedData.starGiftIcon to pick the sprite used once the star target has been
	/// reached.
	/// </summary>
	private string starIconTail = "_o";

	// 章节信息
	public GameObject chapterObj;
	public UILabel chapterName;
	public UILabel chapterStarNum;

	// 关卡信息
	public GameObject levelObj;
	public UILabel levelName;
	public UILabel levelStarNum;

	// 进度奖励
	public AwardCtrl starAward;
    public Transform[] _levelLock;
    public Transform _idleBoat;


    public UIParticleEffect idleWater;
    public UIParticleEffect idleWater2;
    public UIParticleEffect idleFullWater;
    public UIParticleEffect idleFullWater2;
    /// <summary>
    /// RefreshHangUp interpolates the water's Y between these two values by
    /// HangUpDataCenter.CurrentPercent, e.g. 0.5 gives -140 + (-28 - -140) * 0.5 = -84.
    /// </summary>
    private int idleWaterFullY = -28; // idle水面最上面距离
    private int idleWaterEmptyY = -140;  // idle水面最低位置

    /// <summary>
    /// Compared with the wave's ID in SetBtnCenter; when they are equal, only the progress bar is
    /// shown in the centre group.
    /// </summary>
    int scaningWave;		// 扫荡中，保存正在扫荡的关卡
	// 挂机的波次数据
	WaveInfo waveStateData;
	// 当前的关卡数据
	BattleLevelInfoVO curLevelTmpl;
	// 当前的波数数据
	BattleNormalSetVO curWaveTmpl;
    List<BattleSpoilsTemplateVO> battleSpoilsDataList = null;

	// 波次上级关卡的资源
	UISliderEx[] resSlider;
	bool isPVP = false;		// 是否可以PvP战斗
    private int curlevelID; // 当前玩家所处的关卡ID
    bool isInOnOpen = false;
    private bool hasSetLevelInfo;
	private FbWaveListItemCtrl selectedItem;
	private int selectedItemIndex = -1;
	private bool playScanOverEffect = false;
	private FbLevelItemMark selectedMark = null;

    // 开启后不弹出挂机界面
    private bool NotPopIdleUIWhenOpen = false;
	/// <summary>
	/// Optional second open argument, reset to -1 by _OnOpen and by OnEnterLevel.
	/// </summary>
	private int showOnOpenWaveID = -1;		// 开启后弹dialog的waveID


    /// <summary>
    /// Star-reward row from MUtils.GetLastestFBStarIcon; its chapterGiftSet1 is the denominator
    /// shown on allStarNum, both in UpdateAllStarInfo and in the count-up in Update.
    /// </summary>
    private BattleStarRewardTemplateVO lastedData;
    private int saoDangTimes;
    /// <summary>
    /// Setting the property also rewrites the sweep button label through the localized format, so
    /// the label always matches the stored count. OnStrengthEnergyUpdate keeps the value in the
    /// range 0 to 5.
    /// </summary>
    private int SaoDangTimes
    {
        get { return saoDangTimes; }
        set
        {
            saoDangTimes = value;
            lblBtnSaoDangTimes.text = string.Format(StormLocalization.Get("Fb_SaoDangTimes"), value.ToString());
        }
    }
	/// <summary>
	/// 打开副本波次界面
	/// </summary>
	/// <param name="obj"></param>
	protected override void _OnOpen(params object[] obj)
	{
        base._OnOpen();
        instance = this;
        CommonFormation.LoadFormation("HangUpDataCenter");

        btnCenterGroup.SetActive(false);

        // obj[0] must be a boxed int level ID; the unboxing cast throws for any other type. obj[1]
        // is optional.
        curlevelID = (int)obj[0];
        NotPopIdleUIWhenOpen = true;

		// 数据初始化
		waveStateData = null;
		curLevelTmpl = null;
		curWaveTmpl = null;
        selectedItem = null;
        selectedItemIndex = -1;

        // Hands the chapter arrow buttons to UIFbLevelPanel's difficulty handler and routes mask
        // events to its camera control, so UIFbLevelPanel.instance must exist before this panel
        // opens.
        UIFbLevelPanel.instance.curDifficultyHandler.RegistBtn(nextChapterBtn, preChapterBtn);
        UIFbLevelPanel.instance.cameraControl.evtReceiver = mask;
        mask.GetComponent<UICustomEventTriger>().msgReceiver = UIFbLevelPanel.instance.cameraControl.gameObject;
		showOnOpenWaveID = -1;
		if (obj.Length > 1)
		{
			showOnOpenWaveID = (int)obj[1];
		}

        // A level counts as unlocked once maxWave reaches level * 100, e.g. level 105 needs
        // maxWave >= 10500. If it is locked, the method returns before any data callback is
        // registered, so the panel gets no data pushes.
        if (RoleDataCenter.roleInfoData.roleWarBean.maxWave < (curlevelID * 100))
        {
            Debug.LogError("Level is not open");
            return;
        }

        OnEnterLevel(curlevelID);

        // PLAYERINFO is subscribed twice with two different handlers; _OnClose removes each one
        // with a newly built delegate, which matches because C# delegates compare equal by target
        // and method.
        DynamicDataCenter.RequestData(
            EmDataType.BATTLE_FIELD_LEVEL_INFO, new DynamicDataCenter.DataReceiveDelegate(SetLevelInfo), true);
        DynamicDataCenter.RequestData(
            EmDataType.PLAYER_STRENGTH_ENERY, new DynamicDataCenter.DataReceiveDelegate(OnStrengthEnergyUpdate), true);
        DynamicDataCenter.RequestData(
            EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(SetWaveInfoPart2), true);
        DynamicDataCenter.RequestData(
        EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(SetLevelInfo), true);

        DynamicDataCenter.RequestData(EmDataType.HangUpWaveUpdate, new DynamicDataCenter.DataReceiveDelegate(SetLevelInfo), true);
        DynamicDataCenter.RequestData(EmDataType.HangUpRefresh, new DynamicDataCenter.DataReceiveDelegate(RefreshHangUp), true);
        // 战斗挂机信息
        WarCGMessage.CG_On_Hook_Info(true);

        isInOnOpen = false;
    }
	protected override void _OnResume()
	{
		base._OnResume();
        DisplayModelManager.ShowModel(0, false, EmModelDisplayType.FbGuajiDisplayInfo);
	}
    protected override void _OnClose()
    {
        base._OnClose();

        instance = null;

        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, new DynamicDataCenter.DataReceiveDelegate(SetLevelInfo));
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, new DynamicDataCenter.DataReceiveDelegate(OnStrengthEnergyUpdate));
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(SetWaveInfoPart2));
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(SetLevelInfo));
        DynamicDataCenter.RemoveCallBack(EmDataType.HangUpWaveUpdate, new DynamicDataCenter.DataReceiveDelegate(SetLevelInfo));
        DynamicDataCenter.RemoveCallBack(EmDataType.HangUpRefresh, new DynamicDataCenter.DataReceiveDelegate(RefreshHangUp));
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }

    // 设置关卡信息
    public void SetLevelInfo(params object[] objs)
    {
        // Wave IDs are level * 100 + index. Up to 50 templates are read, starting at index 1 and
        // stopping at the first missing one, so a gap hides every later wave.
        int currentWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
        curLevelTmpl = BattleLevelInfoVODataCenter.GetTemplateVO(curlevelID, true);
        List<BattleNormalSetVO> allWaves = new List<BattleNormalSetVO>();
        BattleNormalSetVO waveTmpl = null;
        for (int i = 1; i < 51; i++)
        {
            int waveId = i + curlevelID * 100;
            waveTmpl = BattleNormalSetVODataCenter.GetTemplateVO(waveId, false);
            if (waveTmpl != null)
                allWaves.Add(waveTmpl);
            else
                break;
        }
        int currentOnholkWave = RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId;
        bool returnMove = false;
        // returnMove is true when the furthest wave lies in a later chapter (ID / 10000) or a
        // later level (ID / 100) than the furthest idle wave. For example, maxWave 10305 and
        // maxOnHookWaveId 10210 are both in chapter 1, but level 103 > 102, so it is true. The
        // effect and tween run only when an idle wave exists (nonzero).
        if (currentWaveID / 10000 > currentOnholkWave / 10000)
        {
            returnMove = true;
        }
        else if (currentWaveID / 10000 == currentOnholkWave / 10000)
        {
            if (currentWaveID / 100 > currentOnholkWave / 100)
                returnMove = true;
        }
        if (currentOnholkWave != 0 && returnMove)
        {
            returnMapEffect.Play();
            returnMapEffect2.Play();
            returnMapTweenPos.enabled = true;
        }
        else
        {
            returnMapEffect.Stop();
            returnMapEffect2.Stop();
            returnMapTweenPos.enabled = false;
            returnMapTweenPos.transform.localPosition = earthOriginPos;
        }
        // If no listed wave matches the idle waveId, curWaveTmpl keeps its previous value, which
        // is null right after _OnOpen; SetBtnCenter then hides the centre buttons.
        for (int i = 0; i < allWaves.Count; i++)
        {
            if (allWaves[i].waveID == HangUpDataCenter.getInstance().waveId)
            {
                curWaveTmpl = allWaves[i];
                break;
            }
        }
        SetBtnCenter(curWaveTmpl);
        SetWaveInfoPart2();

        // Scans the star-reward rows in order and stops at the first threshold above the current
        // star total, so the rows must be sorted by chapterGiftSet1 in ascending order. Example:
        // with 25 stars and thresholds 10, 20, 30, where 10 is claimed and 20 is not, the effect
        // plays.
        int starSum = BattleFieldDataCenter.GetNormalStarTotalNumber();
        int needStarNum = 0;
        bool findOne = false;
        for (int i = 0, count = BattleStarRewardTemplateVODataCenter.instance.array.Length; i < count; i++)
        {
            needStarNum = BattleStarRewardTemplateVODataCenter.instance.array[i].chapterGiftSet1;
            if (starSum >= needStarNum)
            {
                if (!BattleFieldDataCenter.starRewardGotIds.Contains(BattleStarRewardTemplateVODataCenter.instance.array[i].ID))
                {
                    findOne = true;
                    break;
                }
            }
            else 
                break;
        }
        if (findOne)
            starEffect.Play();
        else
            starEffect.Stop();
        

        // One-shot static flag set from outside; it is cleared here so the animation plays only
        // once per request.
        if (showGetMoreStarAnima)
        {
            getMoreStarAnima.Play(null);
            showGetMoreStarAnima = false;
        }
        UpdateAllStarInfo();
    }

	/// <summary>设置关卡详细信息栏</summary>
	private void SetWaveInfoPart1(BattleNormalSetVO tmpl)
	{
        // Skips one call while isInOnOpen is set. Selecting the current idle wave opens nothing;
        // any other wave opens its drop panel with the template.
        if (isInOnOpen)
        {
            isInOnOpen = false;
            return;
        }
        if (tmpl.waveID == HangUpDataCenter.getInstance().waveId)
        {
            // 已经过通的不显示掉落
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailAwardpanel", tmpl);
	}

	/// <summary>设置关卡详细信息栏</summary>
	private void SetWaveInfoPart2(params object[] objs)
	{
		// Returns silently until both the idle wave template and its state data exist, so this
		// waits for later PLAYERINFO pushes.
		if (null == curWaveTmpl)
			return;
        waveStateData = BattleFieldDataCenter.GetWaveStateInfo(curlevelID, curWaveTmpl.waveID);
        if (null == waveStateData)
            return;
        
		BattlePvPCheckTemplateVO battlePvPCheckTmpl =
			BattlePvPCheckTemplateVODataCenter.GetTemplateVO(curWaveTmpl.waveID, false);
		// PvP is blocked only when a PvP check row exists for the wave and the wave state's isPvp
		// is not 1. objPTPVP is shown for gameMode 4 waves or when PvP is blocked.
		bool isCanPvP = true;
		if (waveStateData.isPvp != 1 && battlePvPCheckTmpl != null)
			isCanPvP = false;

		isPVP = curWaveTmpl.gameMode == 4;
		objPTPVP.SetActive(isPVP || (!isCanPvP));
		objPTNotPVP.SetActive(false);
		// 不可执行pvp相关
		int total = curWaveTmpl.rePlayTimes;
		// Remaining tries are rePlayTimes minus tries used, e.g. 5 allowed and 3 used shows "2/5"
		// with the challenge and sweep buttons. At 0 or below, those buttons hide and the reset
		// button appears.
		int remainder = total - waveStateData.num;
		ptChallengeBtn.gameObject.SetActive(remainder > 0);
		lblCanFightTimes.text = string.Format("{0}/{1}", remainder, total);
		btnSaoDangTimes.gameObject.SetActive(remainder > 0 && RoleDataCenter.IsFunctionOpened((int)EmFunctionID.SweepInstance));
        // hideInReview hides the five-times sweep button whatever the remaining count is.
        if (FunctionOpenMgr.hideInReview)
        {
            btnSaoDang5Times.gameObject.SetActive(false);
        }
        else
        {
            btnSaoDang5Times.gameObject.SetActive(remainder > 0 && RoleDataCenter.IsFunctionOpened((int)EmFunctionID.SweepInstance));
        }
        btnPTReset.SetActive(remainder <= 0);
        OnStrengthEnergyUpdate();
	}

	void Update()
	{
		// Count-up of gained stars. For gainNum 3 the label shows before+1, then before+2, then
		// before+3, 0.3 seconds apart, and finally starNumAfter, which then becomes the new
		// starNumBefore baseline. Each step bounces the label and plays one of the three gain
		// effects.
		if (playGainEffect)
		{
			gainTimer -= Time.deltaTime;
			if (gainTimer <= 0)
			{
				UIAnimCenter.ResetAnim(allStarNum.GetInstanceID());
				if (gainNum == 3)
				{
					UIAnimCenter.StartAnim(allStarNum.GetInstanceID(), allStarNum.transform, CurveMethod.Scale_Bounce, 0.2f, null);
					starGainEffect.Play();
                    if (lastedData != null)
                    {
                        allStarNum.text = string.Format("{0}/{1}", MUtils.starNumBefore + 1, lastedData.chapterGiftSet1);
                    }
				}
				else if (gainNum == 2)
				{
					UIAnimCenter.StartAnim(allStarNum.GetInstanceID(), allStarNum.transform, CurveMethod.Scale_Bounce, 0.2f, null);
					starGainEffect1.Play();
                    allStarNum.text = string.Format("{0}/{1}", MUtils.starNumBefore + 2, lastedData.chapterGiftSet1);
				}
				else if (gainNum == 1)
				{
					UIAnimCenter.StartAnim(allStarNum.GetInstanceID(), allStarNum.transform, CurveMethod.Scale_Bounce, 0.2f, null);
					starGainEffect2.Play();
                    allStarNum.text = string.Format("{0}/{1}", MUtils.starNumBefore + 3, lastedData.chapterGiftSet1);
				}
				gainTimer = 0.3f;
				gainNum--;
				if (gainNum <= 0)
				{
					gainTimer = 2.0f;
					playGainEffect = false;
					MUtils.starNumBefore = MUtils.starNumAfter;
					allStarNum.text = string.Format("{0}/{1}", MUtils.starNumAfter, lastedData.chapterGiftSet1);
				}
			}
		}
	}

    public void ShowLevelInfo(bool state)
    {
        TweenAlpha tween;
        // The alpha is forced back to 0 so that showing always fades in from transparent. With
        // state false the object is deactivated at once.
        tween = TweenAlpha.Begin(levelObj, 0.5f, state ? 1 : 0);
        tween.value = 0;
        levelObj.SetActive(state);
    }

    public void UpdateLevelInfo(int levelID)
    {
        // Returns without touching the labels when the level has no template; otherwise it shows
        // "earned/total" stars for the level.
        BattleLevelInfoVO template = BattleLevelInfoVODataCenter.GetTemplateVO(levelID, true);
        if (template == null)
        {
            return;
        }
        levelName.text = StormLocalization.Get(template.levelInfoName);
        levelStarNum.text = string.Format("{0}/{1}", BattleFieldDataCenter.GetNormalLevelStar(levelID), BattleFieldDataCenter.GetNormalLevelTotalStar(levelID));
    }
    public void ShowChapterInfo(bool state)
    {
        TweenAlpha tween;
        tween = TweenAlpha.Begin(chapterObj, 0.5f, state ? 1 : 0);
        tween.value = 0;
        chapterObj.SetActive(state);
        // The next-chapter arrow blinks (its TweenAlpha is on) only when the furthest idle chapter
        // is below the last chapter and the viewed chapter is not the last one. Otherwise it is
        // set to full alpha with the tween off. Visibility is decided separately from the viewed
        // chapter.
        int currentOnholkWave = RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId;
        int maxChapterID = currentOnholkWave / 10000;
        tween = nextChapterBtn.GetComponent<TweenAlpha>();
        if (maxChapterID < UIFbLevelPanel.maxChapterID)
        {
            if (UIFbLevelPanel.curChapterID != UIFbLevelPanel.maxChapterID)
            {
                tween.enabled = true;
            }
            else
            {
                UISprite icon = nextChapterBtn.GetComponent<UISprite>();
                if (icon != null)
                {
                    icon.alpha = 1;
                }
                tween.enabled = false;
            }
        }
        else
        {
            UISprite icon = nextChapterBtn.GetComponent<UISprite>();
            if (icon != null)
            {
                icon.alpha = 1;
            }
            tween.enabled = false;
        }
        nextChapterBtn.gameObject.SetActive(UIFbLevelPanel.curChapterID < UIFbLevelPanel.maxChapterID);
        preChapterBtn.gameObject.SetActive(UIFbLevelPanel.curChapterID > 1);
    }
    public void UpdateChapterInfo()
    {
        // Expects a chapter template for UIFbLevelPanel.curChapterID; the label shows the
        // chapter's earned stars over its total.
        BattleChapterTemplateVO template = BattleChapterTemplateVODataCenter.GetTemplateVO(UIFbLevelPanel.curChapterID, true);
        chapterName.text = StormLocalization.Get(template.chapterInfoName);
        chapterStarNum.text = string.Format("{0}/{1}", BattleFieldDataCenter.GetNormalStarTotalNumberByChapterID(UIFbLevelPanel.curChapterID), BattleFieldDataCenter.GetTotalChapterStarNum(UIFbLevelPanel.curChapterID));
    }

    /// <summary>
    /// Recomputes the sweep count as remaining replays, capped at 5: 7 left gives 5, 2 left gives
    /// 2, 0 left gives 0. It returns until both curWaveTmpl and waveStateData are set.
    /// </summary>
    public void OnStrengthEnergyUpdate(params object[] paras)
    {
        if (curWaveTmpl == null)
            return;
        if (waveStateData == null)
            return;
        int btnSaoDangTimeVal = 0;
        btnSaoDangTimeVal = curWaveTmpl.rePlayTimes - waveStateData.num;
        SaoDangTimes = btnSaoDangTimeVal > 5 ? 5 : btnSaoDangTimeVal;
    }

    /// <summary>
    /// Builds up to three rewards in a fixed order and skips any that are zero: silver = money,
    /// hero exp = role level * powerCast, mineral = material * role level. Example: money 0, level
    /// 20, powerCast 6, material 3 puts exp 120 in slot 0 and mineral 60 in slot 1, and hides slot
    /// 2. The last loop expects awardCtrlArray to hold at least three entries.
    /// </summary>
    public void ShowAwardCtrlArray(BattleNormalSetVO battleNormalSet)
    {
        bool[] showArray = new bool[3];
        List<RewardData> tmpList = new List<RewardData>();
        RewardData tmpData = null;
        if (battleNormalSet.money != 0)
        {
            tmpData = new RewardData();
            tmpData.rewardKind = (int)EItemType.Silver;
            tmpData.rewardCount = battleNormalSet.money;
            tmpList.Add(tmpData);
        }
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv * battleNormalSet.powerCast != 0)
        {
            tmpData = new RewardData();
            tmpData.rewardKind = (int)EItemType.HeroExp;
            tmpData.rewardCount = RoleDataCenter.roleInfoData.roleInfoBean.lv * battleNormalSet.powerCast;
            tmpList.Add(tmpData);
        }
        if (battleNormalSet.material != 0)
        {
            tmpData = new RewardData();
            tmpData.rewardKind = (int)EItemType.Mineral;
            tmpData.rewardCount = battleNormalSet.material * RoleDataCenter.roleInfoData.roleInfoBean.lv;
            tmpList.Add(tmpData);
        }
        for (int i = 0; i < tmpList.Count && i < awardCtrlArray.Length; i++)
        {
            RewardData tmpData1 = tmpList[i];
            awardCtrlArray[i].gameObject.SetActive(true);
            awardCtrlArray[i].SetInfo(tmpData1.rewardId, tmpData1.rewardKind, tmpData1.rewardCount);
            showArray[i] = true;
        }
        for (int i = 0; i < showArray.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(showArray[i]);
        }
    }

    public static void PlayResGainEffect()
    {
        if (instance == null)
            return;
        // Only index 0 is restarted, because the loop breaks at i > 0; Stop before Play makes a
        // running effect start again from the beginning.
        for (int i = 0; i < instance.awardEffectArray.Length; i++)
        {
            if (i > 0)
            {
                break;
            }
            if (instance.awardEffectArray[i] != null)
            {
                instance.awardEffectArray[i].Stop();
                instance.awardEffectArray[i].Play();
            }
        }
    }
    /// <summary>
    /// Merges a reward into the list by matching kind and ID. Adding kind K, id 0, count 100 twice
    /// leaves one entry with count 200 instead of two entries.
    /// </summary>
    private void BuildRewardList(List<RewardData> rewardList, int itemType, int itemID, int itemCount)
    {
        RewardData existRewardData = null;
        bool existORNot = false;
        for (int i = 0; i < rewardList.Count; i++)
        {
            existRewardData = rewardList[i];
            if (existRewardData.rewardKind == itemType && existRewardData.rewardId == itemID)
            {
                existORNot = true;
                break;
            }
        }
        if (existORNot)
        {
            existRewardData.rewardCount += itemCount;
        }
        else
        {
            existRewardData = new RewardData();
            existRewardData.rewardId = itemID;
            existRewardData.rewardKind = itemType;
            existRewardData.rewardCount = itemCount;
            rewardList.Add(existRewardData);
        }
    }

    /// <summary>扫荡按钮按下</summary>
    public void OnBtnSaoDangClicked()
    {
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.SweepInstance))
        {
            return;
        }
        // Sweep checks run in this order: a normal wave with state data, 3 stars (0 stars asks the
        // player to clear the wave first, 1 to 2 stars says 3 stars are needed), replays left,
        // then stamina. If powerCast is above current physical stamina, the stamina purchase panel
        // opens instead of sending the sweep.
        if (curWaveTmpl != null && waveStateData != null && EnumCollection.IsNormal(curWaveTmpl))
        {
            if (waveStateData.star < 3)
            {
                if (waveStateData.star == 0)
                {
                    MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty);
                }
                else
                {
                    MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty);
                }
                return;
            }
            if (curWaveTmpl.rePlayTimes > waveStateData.num)
            {
                if (curWaveTmpl.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
                }
                else
                {
                    WarCGMessage.CG_War_Start(1, curWaveTmpl.waveID, 1);
                    // Flagged after sending the request, presumably so the sweep result panel
                    // knows a sweep was started from here.
                    FbSaoDangResultpanel.isOpened = true;
                }
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
            }
        }
    }

    /// <summary>5连扫荡</summary>
    public void OnBtnSaoDang5TimesClicked()
    {
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunctionID.SweepInstance))
        {
            NewFunctionTemplateVO functionTips = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunctionID.SweepInstance, true);
            MUtils.ShowNotice(StormLocalization.Get(functionTips.clickTips), null, null);
            return;
        }
        // The five-times sweep unlock is read from the VIP privilege row at vipLv + 1. A missing
        // row, or vip5Sao other than 1, only shows the unlock tip.
        VipPrivilegeTemplateVO vipPrivilege = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1, false);
        if (vipPrivilege != null && vipPrivilege.vip5Sao == 1)
        {
            if (curWaveTmpl != null && waveStateData != null && EnumCollection.IsNormal(curWaveTmpl))
            {
                if (waveStateData.star < 3)
                {
                    if (waveStateData.star == 0)
                    {
                        MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"),gameObject, string.Empty, string.Empty);
                    }
                    else
                    {
                        MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty);
                    }
                    return;
                }
                if (curWaveTmpl.rePlayTimes > waveStateData.num)
                {
                    // The sweep count and the stamina cost both use the capped count, e.g.
                    // powerCast 6 with 4 replays left needs 24 stamina. A count of 0 gives the
                    // not-enough-tries tip.
                    if (SaoDangTimes != 0)
                    {
                        if (curWaveTmpl.powerCast * saoDangTimes> RoleDataCenter.strengthEnergyInfo.physical)
                        {
                            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
                        }
                        else
                        {
                            WarCGMessage.CG_War_Sweeps(1, curWaveTmpl.waveID, SaoDangTimes, true);
                            FbSaoDangResultpanel.isOpened = true;
                        }
                    }
                    else
                    {
                        UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                    }
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                }
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("FB_SD5_OPEN"), true, "ffffff");
        }
    }

    public void OnBtnFightClicked()
    {
        if (curWaveTmpl == null)
        {
            return;
        }
        // The stamina check comes first, so a wave the player cannot afford opens the purchase
        // panel and never reaches the formation screen.
        if (curWaveTmpl.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
            return;
        }
		if(isPVP)
		{
			PvpDataCenter.pvpType = EmPVPType.PVE;
			Main.waveID = curWaveTmpl.waveID;
		}
        // Records the star total before the battle; the UpdateAllStarInfo call that follows the
        // battle compares against it to start the count-up in Update.
        MUtils.starNumBefore = BattleFieldDataCenter.GetNormalStarTotalNumber();
        // The battle start is sent only when the formation panel confirms; the lambda reads
        // curWaveTmpl at that moment, so a wave change in between changes which wave starts.
        UIPanelManagerGlobal.instance.OpenPanel("City/CommonFormationPanel", "NormalBattle", new System.Action(() =>
        {
            WarCGMessage.CG_War_Start(0, curWaveTmpl.waveID, 1);
        }), curWaveTmpl.waveID);
    }

    /// <summary>WaveListItem点击事件</summary>
    public void OnWaveItemClicked(UISuperGridItemCtrl ctrl)
	{
		FbWaveListItemCtrl waveListItem = ctrl as FbWaveListItemCtrl;
        // Clicking the current idle wave does nothing.
        if (waveListItem.waveTmpl.waveID == HangUpDataCenter.getInstance().waveId)
        {
            return;
        }

		string levelNeedStr =  string.Format(StormLocalization.Get("FB_WaveActiveLv"), waveListItem.waveTmpl.activeLevel);
        string waveNeedStr = StormLocalization.Get("FB_PreWaveNotPass");
        string powerLimitStr = string.Format(StormLocalization.Get("FB_WaveActivePower"), CommonFormation.GetFormationPower("HangUpDataCenter"), waveListItem.waveTmpl.powerLimit);

        bool hasUnmetRequirement = false;
		// When some requirement is unmet, a tips panel lists them with the failing lines in red
		// instead of selecting the wave.
		if(waveListItem.waveTmpl.activeLevel > RoleDataCenter.roleInfoData.roleInfoBean.lv)
		{
			// NGUI colour markup: [ff0000] starts red and [-] restores the previous colour.
			levelNeedStr = "[ff0000]" + levelNeedStr + "[-]";
            hasUnmetRequirement = true;
		}
		if(waveListItem.waveTmpl.waveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave)
		{
			waveNeedStr = "[ff0000]" + waveNeedStr + "[-]";
            hasUnmetRequirement = true;
		}
        // The power requirement applies only to waves beyond the furthest idle wave, so waves
        // already reached can be selected with a weaker formation.
        if (waveListItem.waveTmpl.waveID > RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId &&
            waveListItem.waveTmpl.powerLimit > CommonFormation.GetFormationPower("HangUpDataCenter"))
        {
            powerLimitStr = "[ff0000]" + powerLimitStr + "[-]";
            hasUnmetRequirement = true;
        }
        if (hasUnmetRequirement)
        {
           UIFBTipsPanel tipsPanel = UIPanelManagerGlobal.instance.OpenPanel("City/ItemDetailTipsPanel_FB") as UIFBTipsPanel;
		   tipsPanel.SetContent(StormLocalization.Get("FBLimitTitle"),levelNeedStr,waveNeedStr,powerLimitStr, ctrl.transform);

        }
        else
        {
            // If the stored item control still shows the remembered data index, its selected look
            // is cleared directly; otherwise only the grid's itemInfoList flag for that index is
            // cleared.
            if (selectedItem != null)
            {
                if (selectedItem.nDataIndex == selectedItemIndex)
                {
                    selectedItem.SetSelectedState(false);
                }
                else
                {
                    waveListGrid.itemInfoList[selectedItemIndex].bSelectedState = false;
                }
            }
            selectedItemIndex = waveListItem.nDataIndex;
            selectedItem = waveListItem;
            selectedItem.SetSelectedState(true);
            SetWaveInfoPart1(waveListItem.waveTmpl);
        }
	}
    /// <summary>设置挂机场景中间按钮</summary>
    public void SetBtnCenter(BattleNormalSetVO waveTmpl)
    {
        // A null wave hides the three centre widgets but leaves btnCenterGroup as it was.
        if (waveTmpl == null)
        {
            alreadyPassBtn.gameObject.SetActive(false);
            enterBattleBtn.gameObject.SetActive(false);
            scanProgress.gameObject.SetActive(false);
            return;
        }
        bool curScaning = waveTmpl == null ? false : scaningWave == waveTmpl.waveID;
        if (curScaning)
        {
            btnCenterGroup.SetActive(true);
            alreadyPassBtn.gameObject.SetActive(false);
            enterBattleBtn.gameObject.SetActive(false);
            scanProgress.gameObject.SetActive(true);

            return;
        }
        btnCenterGroup.SetActive(true);
        alreadyPassBtn.gameObject.SetActive(false);
        enterBattleBtn.gameObject.SetActive(false);
        scanProgress.gameObject.SetActive(false);

        // Without state data both buttons stay hidden. At 3 stars, a wave whose isReBattle is not
        // 1 shows the already-passed button; every other case shows the enter-battle button.
        WaveInfo waveState = BattleFieldDataCenter.GetWaveStateInfo(waveTmpl.levelID, waveTmpl.waveID);
        if (waveState != null)
        {
            if (waveState.star >= 3 && waveTmpl.isReBattle != 1)
            {
                alreadyPassBtn.gameObject.SetActive(true);
                enterBattleBtn.gameObject.SetActive(false);
            }
            else
            {
                alreadyPassBtn.gameObject.SetActive(false);
                enterBattleBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            alreadyPassBtn.gameObject.SetActive(false);
            enterBattleBtn.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Only replaces curWaveTmpl; no widget is refreshed here.
    /// </summary>
    public void ChangeHangUpWave(BattleNormalSetVO newTmpl)
    {
        curWaveTmpl = newTmpl;
    }

    public void UpdateAllStarInfo(params object[] pars)
    {
        // Does nothing when there is no star-reward row, leaving the star widgets as they were.
        lastedData = MUtils.GetLastestFBStarIcon();
        if (lastedData != null)
        {
            allStarImg.gameObject.SetActive(true);
            int nowTotalStars = BattleFieldDataCenter.GetNormalStarTotalNumber();
            int allChapterTotalStars = lastedData.chapterGiftSet1;
            allStarNum.text = string.Format("{0}/{1}", nowTotalStars, allChapterTotalStars);
            string[] tmpStrArray = allStarNum.text.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
            int nowStarCount = 0;
            int allStarCount = 0;
            // Shifts the label right by a quarter of the font size for each extra digit: 2 for a
            // three-digit count, 1 for a two-digit count, and 1 more for a total of 100 or above.
            // Example: fontSize 20 and "45/120" give x = 20 + 20 * 0.25 * (1 + 1) = 30.
            if (tmpStrArray.Length == 2)
            {
                nowStarCount = int.Parse(tmpStrArray[0]);
                nowStarCount = nowStarCount / 100 > 0 ? 2 : nowStarCount / 10 > 0 ? 1 : 0;
                allStarCount = int.Parse(tmpStrArray[1]);
                allStarCount = allStarCount / 100 > 0 ? 1 : 0;
            }
            Vector3 pos = allStarNum.transform.localPosition;
            allStarNum.transform.localPosition = new Vector3(allStarNum.fontSize + allStarNum.fontSize * 0.25f * (nowStarCount + allStarCount), pos.y, pos.z);
            allStarTweenPos.enabled = nowTotalStars >= allChapterTotalStars;
            if (!allStarTweenPos.enabled)
            {
                allStarTweenPos.transform.localPosition = allStarOriginPos;
            }
            allStarImg.MakePixelPerfect();
                // A starNumBefore above -1 means a baseline was recorded before a battle. The gain
                // is after minus before, and the label is put back to the old count so Update can
                // count up, e.g. 40 before and 43 after gives gainNum 3 and "40/60".
                MUtils.starNumAfter = BattleFieldDataCenter.GetNormalStarTotalNumber();
                if (MUtils.starNumBefore > -1)
                {
                    gainNum = MUtils.starNumAfter - MUtils.starNumBefore;
                    allStarNum.text = string.Format("{0}/{1}", MUtils.starNumBefore, allChapterTotalStars);
                    if (gainNum > 0 && !playGainEffect)
                    {
                        playGainEffect = true;
                    }
                }
            // Reaching the target plays both all-star effects and switches to the sprite with
            // starIconTail appended.
            if (nowTotalStars >= allChapterTotalStars)
            {
                allStarEffect.Play();
                allStarEffect2.Play();
                allStarImg.spriteName = lastedData.starGiftIcon + starIconTail;
            }
            else
            {
                allStarEffect.Stop();
                allStarEffect2.Stop();
                allStarImg.spriteName = lastedData.starGiftIcon;
            }

        }
    }

    public void RefreshHangUp(params object[] pars)
    {
        // Fills award slots from the idle rewards but does not hide slots beyond the list's
        // length, so they keep whatever they showed before.
        List<RewardData> tmpList = HangUpDataCenter.getInstance().awardRes;
        for (int i = 0; i < tmpList.Count && i < awardCtrlArray.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(true);
            awardCtrlArray[i].SetInfo(tmpList[i].rewardId, tmpList[i].rewardKind, tmpList[i].rewardCount);
        }
        // Tweens the water over 1 second to the Y for the current fill percent (see
        // idleWaterEmptyY).
        Vector3 newPos = new Vector3(idleWater.transform.localPosition.x, idleWaterEmptyY + (idleWaterFullY - idleWaterEmptyY) * HangUpDataCenter.CurrentPercent, idleWater.transform.localPosition.z);
        TweenPosition tweenPosWater1 = TweenPosition.Begin(idleWater.gameObject, 1f, newPos);

        // A full store (percent >= 1) swaps the normal water effects for the full ones. Below
        // full, the normal water plays only when an idle wave is set (waveId != 0).
        if (HangUpDataCenter.CurrentPercent >= 1)
        {
            idleWater.Stop();
            idleWater2.Stop();
            idleFullWater.Play();
            idleFullWater2.Play();
            idleFullWater.SetParent(idleWater.transform);
        }
        else
        {
            if (HangUpDataCenter.getInstance().waveId != 0)
            {
                idleWater.Play();
                idleWater2.Play();
            }
            else
            {
                idleWater.Stop();
                idleWater2.Stop();
            }
            

            idleFullWater.Stop();
            idleFullWater2.Stop();
        }
    }


    public void OnPTResetBtnClicked()
    {
        // Requires curWaveTmpl to be set; it passes the level, the wave and 1 to the reset panel.
        UIPanelManagerLocal.instance.OpenPanel("City/FbResetUIPanel", this.curlevelID, this.curWaveTmpl.waveID, 1);
    }
    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaLineUpPanel");
    }

    public void OnGetMoreStarAnimaPlayEnd()
    {
        // Acts only when the next wave belongs to a different level (ID / 100 differs). Level 101
        // and not-yet-unlocked next waves stop here. Example: 10250 with next 10301 and maxWave >=
        // 10301 closes this panel and opens the level panel at 10301.
        BattleNormalSetVO tmpTemplate = BattleNormalSetVODataCenter.GetTemplateVO(BattleFieldDataCenter.getMoreStarWaveID, true);
        int nextWaveID = tmpTemplate.nextWaveID;
        if (nextWaveID / 100 != tmpTemplate.waveID / 100)
        {
            if (tmpTemplate.waveID / 100 == 101)
            {
                return;
            }
            if (nextWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave)
            {
				Debug.Log("next wave is not open");
                return;
            }
            UIPanelManagerLocal.instance.ClosePanel("City/FbWaveDetailPanel",false);
            UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel", nextWaveID, nextWaveID, true);
        }
    }

    public void OnHeroBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/HeroPanel");
    }
    public void OnFormationClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/FbFomationPanel", "HangUpDataCenter");
    }

    public void OnGetHangAward()
    {
        HangUpDataCenter.GetRes();
    }

    public void OnItemAward()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FbIdleAwardPanel");
    }

    public void OnStarAward()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FbAllStarAwardPanel");
    }

    public void SetMask(bool show)
    {
        mask.SetActive(show);
    }

    public void TweenMask(float to)
    {
        TweenAlpha.Begin(mask, 0.5f, to);
    }
    public void OnReturnMap()
    {
        // Ignored while UIFbLevelPanel has a nonzero scanWaveID.
        if (UIFbLevelPanel.instance.scanWaveID != 0)
        {
            return;
        }
        OpenWaveMap(false);
    }

	public void OnSelectLevel(FbLevelItemMark levelMark)
	{
		// Tapping the already selected mark does nothing; tapping a different one deselects the
		// previous mark's item first.
		if(selectedMark != null)
		{
			if(selectedMark != levelMark)
			{
				selectedMark.item.BeSelected(false);
			}
			else
			{
				return;
			}
		}
		selectedMark = levelMark;
		noSelectDes.gameObject.SetActive(false);
		selectDes.gameObject.SetActive(true);
		BattleLevelInfoVO battleLevelInfo = BattleLevelInfoVODataCenter.GetTemplateVO(levelMark.waveOrLevelID, true);
        selectDes.text = string.Format(StormLocalization.Get("FbWaveDetailPanel_map_tip01"), StormLocalization.Get(battleLevelInfo.levelInfoName));
        enterBtn.gameObject.SetActive(true);
	}

	public void OnEnterMap()
	{
		if(selectedMark != null)
		{
            // Targets the level's first wave (level * 100 + 1). For another level, the idle wave
            // is switched through HangUpDataCenter; for the current level, the panel is only
            // refreshed with SetLevelInfo. The selection is cleared in both cases.
            int waveId = selectedMark.waveOrLevelID * 100 + 1;
			if(selectedMark.waveOrLevelID != curlevelID)
            {
                OnEnterLevel(selectedMark.waveOrLevelID);
                HangUpDataCenter.ChangeHangId(waveId);
            }
            else
            {
                OnEnterLevel(selectedMark.waveOrLevelID);
                SetLevelInfo();
            }
			selectedMark.item.BeSelected(false);
		}
		selectedMark = null;
    }
    public void OnEnterLevel(int levelId)
    {
        // Switches to the wave map first. curlevelID is updated even when the level turns out to
        // be locked; the lock check only skips the level info request.
        OpenWaveMap(true);
        this.curlevelID = levelId;
        NotPopIdleUIWhenOpen = true;

        // 数据初始化
        waveStateData = null;
        selectedItem = null;
        selectedItemIndex = -1;
		showOnOpenWaveID = -1;


		if (RoleDataCenter.roleInfoData.roleWarBean.maxWave < (curlevelID * 100))
		{
			Debug.LogError("Level is not open");
			return;
		}

		BattleFieldDataCenter.IsExistLevelInfo (curlevelID);
		isInOnOpen = false;
	}

    public void ResetLevelLockState()
    {
        for (int i = 0; i < _levelLock.Length; i++)
        {
            _levelLock[i].gameObject.SetActive(false);
        }
    }

    public void ResetIdleBoatState() 
    {
        _idleBoat.gameObject.SetActive(false);
    }

    public void OnNextChapterClick()
    {
        UIFbLevelPanel.instance.OnBtnNextUnitClicked();
        ShowLevelInfo(true);
        ShowChapterInfo(true);
    }

    public void OnPreChapterClick()
    {
        UIFbLevelPanel.instance.OnBtnPreUnitClicked();
        ShowLevelInfo(true);
        ShowChapterInfo(true);
    }

	private void PlayAnim(bool obverse)
	{
		// Ignored while any clip on downMapAnim is playing. Reverse play sets speed to -1 and
		// starts from the clip's end.
		if(downMapAnim.isPlaying)
			return;
		AnimationState downAnimClip = downMapAnim["FbWaveDetailPanel"];
		if(downAnimClip != null)
		{
			if(obverse)
			{
				downMapAnim.Play(downAnimClip.name);
				downAnimClip.speed = 1;
				downAnimClip.time = 0;
			}
			else
			{
				downMapAnim.Play(downAnimClip.name);
				downAnimClip.speed = -1;
				downAnimClip.time = downAnimClip.length;
			}
		}
	}

	public void OpenWaveMap(bool state)
	{
        // state true shows the level's wave map; false shows the chapter map with chapter info,
        // chapter balls, level list and mask.
        ResetIdleBoatState();
        ResetLevelLockState();
        ShowLevelInfo(false);
        ShowChapterInfo(!state);
        UIFbLevelPanel.instance.curLevelMap.gameObject.SetActive(state);


        int currentOnholkWave = RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId;
        int maxChapterID = currentOnholkWave / 10000;
        // Same arrow blink rule as ShowChapterInfo, but here both arrows are also hidden on the
        // wave map and whenever there is only one chapter.
        if (maxChapterID < UIFbLevelPanel.maxChapterID)
        {
            TweenAlpha tween = nextChapterBtn.GetComponent<TweenAlpha>();
            if (UIFbLevelPanel.curChapterID != UIFbLevelPanel.maxChapterID)
            {
                tween.enabled = true;

            }
            else
            {
                UISprite icon = nextChapterBtn.GetComponent<UISprite>();
                if (icon != null)
                {
                    icon.alpha = 1;
                }
                tween.enabled = false;
            }
        }
        nextChapterBtn.gameObject.SetActive(UIFbLevelPanel.curChapterID < UIFbLevelPanel.maxChapterID && UIFbLevelPanel.maxChapterID != 1 && !state);
        preChapterBtn.gameObject.SetActive(UIFbLevelPanel.curChapterID > 1 && UIFbLevelPanel.maxChapterID != 1 && !state);

        UIFbLevelPanel.instance.ChapterBallVisable = !state;
        UpdateChapterInfo();
		UIFbLevelPanel.instance.LevelListVisable = !state;
		SetMask(!state);
		if(state)
			TweenMask(1);

		// The money bar is shown on the wave map and hidden on the chapter map.
		if(state)
			UIMoneyPanel.ShowMoney(this, EItemType.None);
		else
			UIMoneyPanel.HideMoney();
    }

    public void SetWaveMap(int levelID)
    {
        // Swaps UIFbLevelPanel's map before entering the level, then refreshes the panel with
        // SetLevelInfo.
        UIFbLevelPanel.instance.ChangeWaveMap(levelID);
        OnEnterLevel(levelID);
        this.SetLevelInfo();
    }

    
    /// <summary>
    /// Set from outside to request the get-more-star animation; SetLevelInfo plays it once and
    /// clears the flag.
    /// </summary>
    public static bool showGetMoreStarAnima = false;
}
