/*
 * Shows the detail view of one mine and lets the player occupy, grab, help or give up on it.
 * _OnOpen reads the mine id and a picture id, fills the static cost fields, and registers
 * callbacks. Mine and kick/occupy/help/give-up events all lead to a fresh server request, and the
 * server's answer arrives in RefreshOneMineInfo. RefreshOneMineInfo rebuilds the labels, sets the
 * player's status (none, owner or helper) and chooses the buttons. While the mine has an owner,
 * Update advances the held time locally each second and re-requests the mine every 60 counted
 * seconds. Button handlers check costs and mine limits before they send the matching request.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrabMineDetailPanel : UIPanelCtrlBase
{
	public UILabel TitleLabel;
	public UILabel NameLabel;
	public UILabel VipLabel;
	public UILabel FightLabel;
	public UILabel ContinueTimeLabel;
	public UILabel RewardLabel;
	public UILabel RewardDescLabel;
	public UILabel NowRewardLabel;
	public UILabel CanGrabRewardLabel;
	public UILabel GrabRewardRateLabel;
    public UILabel TiedLabel;
    public GameObject SelfMark;
	public GameObject HelperContainer;
	public GameObject EmptyHelperSign;
	public UILabel Btn_grabCostLabel;
	public UILabel Btn_grabCostLabel2;
	public UIImageCtrl Btn_grabImg;
    public GameObject btnGrabBoth;
    public GameObject btnGrabEmpty;
    public GameObject btnGrabOnly;
	public UILabel Btn_grab2CostLabel;
	public UIImageCtrl Btn_grab2Img;
	public UIImageCtrl Btn_OnlyGrabImg;
    public GameObject grabHelpBtn;
    public GameObject cancelBtn;
	public GameObject Btn_cancelLb1;
    public GameObject Btn_cancelLb2;
	public UIParticleEffect successEffect;
	public List<SingleHelperInfo> grabHelperList = new List<SingleHelperInfo>();

    public UILabel helperDesc;
    public UILabel wholeDesc;

    public GameObject resultLogPanel;
    public UILabel resultNowReward;
    public UILabel resultHelpReward;
    public UILabel resultNotice;
    public Transform resultLogAnimTrans;

    private int currentMineId;
    /// <summary>
    /// Last mine message received. It is null until the server answers, and uid 0 marks a mine with
    /// no owner.
    /// </summary>
    private GC_Mine_Data_Msg CurrentMsg;
    private mineTemplateVO Currentmt;
    /// <summary>
    /// Rebuilt on each refresh: set to owner when the role key equals the mine uid, and to helper
    /// when it equals a helper uid.
    /// </summary>
    private PlayerStatus CurrentPlayerStatus;
    public enum PlayerStatus
    {
        None,
        MineOwner,
        MineHelper
    }
    /// <summary>
    /// Seconds gathered toward the next one-second tick in Update.
    /// </summary>
    private float timer = 0.0f;

    /// <summary>
    /// Picture id taken from the second open argument and passed on to the set-time panel.
    /// </summary>
    private int setTimePicID;

    private static GrabMineDetailPanel _instance;
    public static GrabMineDetailPanel GetInstance() { return _instance; }

	void Start () 
	{
		// The static instance is only set here and is never cleared on close.
		_instance = this;

        //提示文字
        mineTemplateVO mine_VO = StaticDataCenter.GetTemplateVOByAreaId(1);
        // The cost shown in this tip is always taken from the area-1 template, not from the opened
        // mine.
        wholeDesc.text = string.Format(StormLocalization.Get("GrabMineDetail_Tips_GrabCostAndGet"), mine_VO.costnum,string.Empty);
        // helpproduce is divided by 100 with integer division before "%" is appended, so a value
        // of 1050 shows as "10%".
        helperDesc.text = string.Format(StormLocalization.Get("GrabMineDetail_Tips_helperDesc"), StaticDataCenter.GetConstVO().helpproduce / 100 + "%");
        EmptyHelperSign.SetActive(true);
    }

    void Update()
    {
        if(null != CurrentMsg && CurrentMsg.uid > 0)
        {
            // Each frame adds at most 0.04 s. After a long frame stall the clock falls behind real
            // time until the next server refresh corrects it.
            float time = 0.04f;
            if(UnityEngine.Time.deltaTime < 0.04f)
            {
                time = UnityEngine.Time.deltaTime;
            }
            this.timer += time;
            if(this.timer >= 1f)
            {
                this.timer = 0f;
                this.CurrentMsg.time++;
                this.ContinueTimeLabel.text = 
                    MUtils.GetTimeString(this.CurrentMsg.time);

                // Held time is kept in whole seconds, so this asks the server again once per
                // counted minute, for example at 120 and at 180.
                if(this.CurrentMsg.time % 60 == 0)
                {
                    this.RefreshMine_Player();
                }
            }
        }
    }

    #region UIPanelCtrlBase 虚方法
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // obj[0] is the mine id and obj[1] the set-time picture id. Both are cast straight to int.
        if (obj.Length > 0)
        {
            currentMineId = (int)obj[0];
        }

        if (obj.Length > 1)
        {
            this.setTimePicID = (int)obj[1];
        }

        resultLogPanel.SetActive(false);
        resultNotice.text = StormLocalization.Get("GrabMineDetail_IsConfirmToGiveUp");

        //refresh data
        Currentmt = StaticDataCenter.GetMineDataByID(currentMineId);
        coinTemplateVO coin_vo = coinTemplateVODataCenter.GetTemplateVO(Currentmt.costtype);
        Btn_grabCostLabel.text = Currentmt.costnum.ToString();
        Btn_grabCostLabel2.text = Currentmt.costnum.ToString();
        Btn_grabImg.SetImage(coin_vo.piture);
        Btn_grab2CostLabel.text = Currentmt.costnum.ToString();
        Btn_grab2Img.SetImage(coin_vo.piture);
        Btn_OnlyGrabImg.SetImage(coin_vo.piture);


        // Called with no arguments, this shows the blank state (no message, all buttons hidden)
        // until the server replies.
        RefreshOneMineInfo();

		//request data
		DynamicDataCenter.RequestData(EmDataType.GetOneMine_Data, RefreshOneMineInfo);
		// Every event below only triggers a new server request. The redrawing happens when
		// GetOneMine_Data comes back.
		DynamicDataCenter.RequestData(EmDataType.Mine_KickPlayer, RefreshMine_Player);
		DynamicDataCenter.RequestData(EmDataType.OccupyMineSuccess, RefreshMine_Player);
		DynamicDataCenter.RequestData(EmDataType.HelpMineSuccess, RefreshMine_Player);
        DynamicDataCenter.RequestData(EmDataType.GiveUpMine, RefreshMine_Player);
		DynamicDataCenter.RequestData(EmDataType.HelperGiveUpMine, RefreshMine_Player);
		DynamicDataCenter.RequestData(EmDataType.GrabMineSettime, RefreshMine_Player);
		// OccupyMineSuccess has two handlers: one re-requests the mine and one plays the success
		// effect.
		DynamicDataCenter.RequestData(EmDataType.OccupyMineSuccess, occupyMineSuccess);
        RefreshMine_Player();
	}
    private void occupyMineSuccess(params object[] paras)
	{
		// The effect plays only after a successful grab fight. The flag is reset here so the
		// effect plays once.
		if(!GrabMineDataCenter.IsGrabPvpSuccess)
		{
			return;
		}
		GrabMineDataCenter.IsGrabPvpSuccess = false;
		this.successEffect.Play();
	}

	public void RefreshMine_Player(params object[] paras)
	{
		// Fires a server request for this mine. The answer is delivered through the
		// GetOneMine_Data callback.
		GrabMineDataCenter.GetSingleMineDataFromServer(currentMineId);
	}

	void RefreshOneMineInfo(params object[] paras)
	{
		CurrentPlayerStatus = PlayerStatus.None;
		// Status is reset before parsing, so a message from another player never keeps the old
		// owner or helper buttons.
		CurrentMsg = paras == null || paras.Length == 0 ? null : (GC_Mine_Data_Msg)paras[0];
		// A null message hides every button. uid 0 shows an empty mine with the occupy button, or
		// the grab-only button when all three helper slots are taken.
		if (CurrentMsg == null || CurrentMsg.uid == 0)
		{
			//empty mine
			SelfMark.SetActive(false);
			NameLabel.text = StormLocalization.Get("role_no_club");

			VipLabel.gameObject.SetActive(false);
            VipLabel.text = string.Format("V{0}", 0);
			FightLabel.text = string.Empty;
			TiedLabel.text = string.Empty;
            TiedLabel.gameObject.SetActive(false);
			ContinueTimeLabel.text = "00:00:00";
			
            produceTemplateVO pt = StaticDataCenter.GetProduceDataByID(1);
            // The ratio is scaled by 10000. With produceunittimenum 60 and ratio 15000 the rate is
            // 60*15000/10000 = 90 per minute.
            int produceNum = pt.produceunittimenum * Currentmt.ratio / 10000;
            RewardLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_RewardPerMinute"), produceNum);

			NowRewardLabel.text = string.Empty;
			CanGrabRewardLabel.text = string.Empty;
			GrabRewardRateLabel.text = string.Empty;
			RewardDescLabel.text = string.Empty;

			for (int i = 0; i < grabHelperList.Count; i++)
			{
				grabHelperList[i].gameObject.SetActive(false);
			}

			//button showing
			if (CurrentMsg == null)
			{
				this.SetButtonShow(true);
			}
			else
			{
				this.SetButtonShow(false, true);
			}
			return;
		}

        NameLabel.text = SystemDataCenter.CombineClubAndName(CurrentMsg.name, CurrentMsg.clubFlag);
		SelfMark.SetActive(false);
		if (RoleDataCenter.roleInfoData.roleInfoBean.roleKey == CurrentMsg.uid)
		{
			CurrentPlayerStatus = PlayerStatus.MineOwner;
			SelfMark.SetActive(true);
		}
		if (CurrentMsg.viplvl > 0)
		{
			VipLabel.gameObject.SetActive(true);
            VipLabel.text = string.Format("V{0}", CurrentMsg.viplvl);
		}
		else
		{
			VipLabel.gameObject.SetActive(false);
            VipLabel.text = string.Format("V{0}", CurrentMsg.viplvl);
		}
		// time is in seconds and is turned into hours to pick the produce row. 5400 s gives 1.5 h,
		// which rounds up to row 2, and 0 s uses row 1.
		float time = CurrentMsg.time / 3600f;
		time = time > 0 ? time : 1;//持续时间加成最少1小时
		produceTemplateVO produce_data = StaticDataCenter.GetProduceDataByID(Mathf.CeilToInt(time));
		if (produce_data.fatigue > 0)
		{
			// fatigue is stored as hundredths of a percent. 2000 gives curr 20, so a fight power
			// of 1000 is shown as 800.
			float curr = produce_data.fatigue / 100f;
			int TrueFightPower = (int)(CurrentMsg.fightPower * (1 - curr / 100));
			FightLabel.text = string.Format("{0}", TrueFightPower);
            TiedLabel.gameObject.SetActive(true);
            TiedLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_FightLabel"), curr);
		}
		else
		{
			FightLabel.text = CurrentMsg.fightPower.ToString();
			TiedLabel.text = string.Empty;
		}
		this.SetProduceInfo(produce_data);


		// The grab rate shows 0 when nothing has been produced yet, and otherwise rob/100.
		int nowRewardRate = CurrentMsg.outPut == 0 ? 0 : produce_data.rob / 100;
		NowRewardLabel.text = CurrentMsg.outPut.ToString();
        resultNowReward.text = CurrentMsg.outPut.ToString();

		// Only the helper row that matches the local role sets resultHelpReward, which the give-up
		// dialog shows to helpers.
		for (int i = 0; i < grabHelperList.Count; i++)
		{
			if (CurrentMsg.helperList.Count > i)
			{
				HelperData hd = CurrentMsg.helperList[i];
                if (RoleDataCenter.roleInfoData.roleInfoBean.roleKey == hd.uid)
                {
                    resultHelpReward.text = hd.outPut.ToString();
                }
			}

		}

		CanGrabRewardLabel.text = CurrentMsg.caRob.ToString();
		GrabRewardRateLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_NowRewardLabel"), nowRewardRate);

		// SetHelperInfo can change CurrentPlayerStatus to helper, so it has to run before
		// SetButtonShow.
		this.SetHelperInfo();
		EmptyHelperSign.SetActive(CurrentMsg.helperList.Count == 0);

		ContinueTimeLabel.text = MUtils.GetTimeString(CurrentMsg.time);//转换成01:01:51样式
		this.SetButtonShow();
	}
    
	/// <summary>
	/// All buttons are hidden first, and at most one group is turned on. HideButtom leaves them all
	/// hidden, and isEmptyMine matters only for players who are neither owner nor helper.
	/// </summary>
	void SetButtonShow(bool HideButtom = false, bool isEmptyMine = false)
	{
		btnGrabBoth.SetActive(false);
		btnGrabEmpty.SetActive(false);
		grabHelpBtn.SetActive(false);
		btnGrabOnly.SetActive(false);
		cancelBtn.SetActive(false);

		if (HideButtom)
		{
			return;
		}

		switch (CurrentPlayerStatus)
		{
			case PlayerStatus.None:
				//3个帮手位都满
				if (CurrentMsg.helperList.Count == 3)
				{
					btnGrabOnly.SetActive(true);
				}
				else if(isEmptyMine)
				{
					btnGrabEmpty.SetActive(true);
				}
				else
				{
					btnGrabBoth.SetActive(true);
					grabHelpBtn.SetActive(true);
				}
				break;
			// Owner and helper share the cancel button. Only its label object differs, and later
			// confirmation sends give-up or helper give-up.
			case PlayerStatus.MineOwner:
				cancelBtn.SetActive(true);
				Btn_cancelLb1.SetActive(true);
                Btn_cancelLb2.gameObject.SetActive(false);
				break;
			case PlayerStatus.MineHelper:
				cancelBtn.gameObject.SetActive(true);
                Btn_cancelLb2.SetActive(true);
				Btn_cancelLb1.SetActive(false);
				break;
			default:
				break;
		}
    }
    #endregion

    #region 窗口交互逻辑
    /// <summary>
    /// Returns false and opens the purchase or recharge panel when the mine's cost exceeds the
    /// player's stock. Cost type 5 is checked against physical energy and type 2 against diamonds.
    /// Other cost types skip the stock check, and every type is still blocked by an existing mine
    /// in the same area.
    /// </summary>
    private bool OccupyMineAction()
    {
        if (Currentmt.costtype == 5)//体力
        {
            if (RoleDataCenter.strengthEnergyInfo.physical < Currentmt.costnum)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
                return false;
            }
        }
        else if (Currentmt.costtype == 2)//钻石
        {
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < Currentmt.costnum)
            {
                // If recharge is not unlocked, no panel opens and the action just stops.
                if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.Recharge, false))
                {
                    return false;
                }
                UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
                return false;
            }
        }

        //check if player already have same area mine
        if (this.IsHaveSameTypeMine())
        {
            return false;
        }

        return true;
    }

	private void EmptyMineSend()
	{
		MineCGMessage.CG_Mine_Occupy(CurrentMsg.mineId);
	}

	//抢矿请求
	private void GrabMineSend()
	{
		GrabMineDataCenter.IsGrabPvpSuccess = false;
		MineCGMessage.CG_Mine_Loot(CurrentMsg.mineId);
	}

	/// <summary>
	/// Only the first two entries of the player's own mine list are checked. Either one being in
	/// this mine's area blocks the action and shows a tip naming the area.
	/// </summary>
	private bool IsHaveSameTypeMine()
	{
		bool haveSameTypeMine = false;
		List<MyMineInfo> minelist = new List<MyMineInfo>();
		if (GrabMineDataCenter.CurrentMineMsg != null)
		{
			minelist = GrabMineDataCenter.CurrentMineMsg.infoList;
		}

		int firstMineId = 0;
		if (minelist.Count > 0)
		{
			firstMineId = minelist[0].mineId;
		}
		if (firstMineId > 0)
		{
            mineTemplateVO vo = StaticDataCenter.GetMineDataByID(firstMineId);
			if (vo.areaid == Currentmt.areaid)
			{
				haveSameTypeMine = true;
			}
		}
		int secondMineId = 0;
		if (minelist.Count > 1)
		{
			secondMineId = minelist[1].mineId;
		}
		if (secondMineId > 0)
		{
            mineTemplateVO vo = StaticDataCenter.GetMineDataByID(secondMineId);
			if (vo.areaid == Currentmt.areaid)
			{
				haveSameTypeMine = true;
			}
		}
		if (haveSameTypeMine)
		{
			// Area names are stored zero-based, so areaid 1 reads MineAreaNameList[0].
			UIPopTipsManager.PopText(string.Format(StormLocalization.Get("GrabMineDetail_ShowTips_HaveOwnMine"), GrabMineDataCenter.MineAreaNameList[Currentmt.areaid - 1]));
		}

		return haveSameTypeMine;
	}

    /// <summary>
    /// 刷新图腾信息
    /// </summary>
	private void SetProduceInfo(produceTemplateVO pt)
	{
		// The time bonus only adds text to the description and never enters the reward formula.
		int timeAddition = CurrentMsg.timeAddition;//持续时间加成
		// Each helper adds 10% to the text value and 0.1 to the multiplier further down.
		float helpAddition = 10 * CurrentMsg.helperList.Count;	//自己每有 1 个星耀度加成
		int MineAddition = GrabMineDataCenter.MineAddition;//矿脉加成

		// With no time, helper or mine bonus, this is the base per-minute rate with any club
		// bonus. timeAddition only adds text and never enters the formula below.
		if (timeAddition == 0 && helpAddition == 0f && MineAddition == 0)
		{
			// The club bonus is looked up only when the player's mine message exists, and
			// otherwise counts as zero.
			int clubAdd = GrabMineDataCenter.CurrentMineMsg == null ? 0 : CheckClubUpCondition(GrabMineDataCenter.CurrentMineMsg.clubMemberNum);
			int RewardMinute = (int)(pt.produceunittimenum * Currentmt.ratio * (1f + clubAdd * 0.0001f) / 10000f);
			RewardLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_RewardPerMinute"), RewardMinute);
			RewardDescLabel.text = string.Empty;
		}
		else
		{
            //时间加成"(持续时间加成+{0}%"    
			string time_add_str = string.Empty;
                //自己的帮助加成"，自己的帮助加成+{0}%" 
			string helper_add_str = string.Empty;
                //矿的加成"，矿的加成+{0}%"
            string mineAddition_add_str = string.Empty;

				if (timeAddition > 0)
				{
					time_add_str = string.Format(StormLocalization.Get("GrabMineDetail_time_addition"), timeAddition);
				}
				if (helpAddition > 0f)
				{
                helper_add_str = string.Format(StormLocalization.Get("GrabMineDetail_Ownhelper_addition"), helpAddition);
				}
			// Separators are added only between parts that are present, so a lone part gets no
			// leading comma.
			if (!string.IsNullOrEmpty(time_add_str) && !string.IsNullOrEmpty(helper_add_str))
			{
				helper_add_str = " , " + helper_add_str;
			}
				if (MineAddition > 0)
				{					
                    mineAddition_add_str = string.Format(StormLocalization.Get("GrabMineDetail_OperateActivity_addition"), (MineAddition/100));
				}
			if (!string.IsNullOrEmpty(time_add_str) || !string.IsNullOrEmpty(helper_add_str))
			{
				if (!string.IsNullOrEmpty(mineAddition_add_str))
				{					
					mineAddition_add_str = " , " + mineAddition_add_str;
				}
			}
			//额外奖励
			float resultRatio = 1f + CurrentMsg.helperList.Count * 0.1f;
			float MineAdd = 1f + MineAddition * 0.0001f;
            // Unlike the branch above, this one reads GrabMineDataCenter.CurrentMineMsg without a
            // null check.
            float clubMemberRatio = 1f + CheckClubUpCondition(GrabMineDataCenter.CurrentMineMsg.clubMemberNum) * 0.0001f;
			int MinuteRatio = (int)(pt.produceunittimenum * Currentmt.ratio * resultRatio * MineAdd * clubMemberRatio / 10000f);
			RewardLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_RewardPerMinute"), MinuteRatio);

			RewardDescLabel.text = string.Format("（{0} {1} {2}）", time_add_str, helper_add_str, mineAddition_add_str);
		}
	}

    /// <summary>
    /// 计算军团人数加成
    /// </summary>
	private int CheckClubUpCondition(int curCount)
	{
		// Needs an exact member count. A club size that matches no row gets no bonus, and the
		// first matching row wins.
		for (int i = 0; i < mineClubAddTemplateVODataCenter.instance.array.Length; i++)//参考人数等级
		{
            mineClubAddTemplateVO mine = mineClubAddTemplateVODataCenter.instance.array[i];
			if (mine.num == curCount)
			{
				return mine.add;
			}
		}
		return 0;
	}

    /// <summary>
    /// 刷新祈福信息
    /// </summary>
	private void SetHelperInfo()
	{
		// Status is taken again from the message alone, so the helper check below starts from
		// owner or none.
		if (RoleDataCenter.roleInfoData.roleInfoBean.roleKey == CurrentMsg.uid)
		{
			CurrentPlayerStatus = PlayerStatus.MineOwner;
		}
		else
		{
			CurrentPlayerStatus = PlayerStatus.None;
		}

		bool findHelpSelf = false;
		for (int i = 0; i < grabHelperList.Count; i++)
		{
			// Each slot is hidden first and turned back on only through SetHelpInfo when helper
			// data exists for that index.
			grabHelperList[i].gameObject.SetActive(false);
            //帮助者数据
			if (CurrentMsg.helperList.Count > i)
			{
				HelperData hd = CurrentMsg.helperList[i];
				findHelpSelf = RoleDataCenter.roleInfoData.roleInfoBean.roleKey == hd.uid;
				if (findHelpSelf)
				{
					// Once set to helper, the status stays so for the rest of the loop, and later
					// rows receive it as well.
					CurrentPlayerStatus = PlayerStatus.MineHelper;
				}	
				grabHelperList[i].SetHelpInfo(hd,CurrentMsg, CurrentPlayerStatus);
			}
		}
	}

	protected override void _OnClose()
	{
        base._OnClose();

		// Removes each callback registered in _OnOpen, so a closed panel no longer reacts to mine
		// events.
		DynamicDataCenter.RemoveCallBack(EmDataType.GetOneMine_Data, RefreshOneMineInfo);
		DynamicDataCenter.RemoveCallBack(EmDataType.Mine_KickPlayer, RefreshMine_Player);
		DynamicDataCenter.RemoveCallBack(EmDataType.OccupyMineSuccess, RefreshMine_Player);
		DynamicDataCenter.RemoveCallBack(EmDataType.HelpMineSuccess, RefreshMine_Player);
		DynamicDataCenter.RemoveCallBack(EmDataType.GiveUpMine, RefreshMine_Player);
		DynamicDataCenter.RemoveCallBack(EmDataType.GrabMineSettime, RefreshMine_Player);
		DynamicDataCenter.RemoveCallBack(EmDataType.HelperGiveUpMine, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.OccupyMineSuccess, occupyMineSuccess);
        CurrentPlayerStatus = PlayerStatus.None;
    }
    #endregion

    #region 窗口按钮交互
    /// <summary>
    /// 设置时间
    /// </summary>
    public void OnTimeSetBtnClick()
	{
		// Setting the time needs a loaded message, and only the owner may do it.
		if (CurrentMsg == null)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("GrabMineDetail_Tips_SetTimeWithEmpty"));
			return;
		}
		if (CurrentPlayerStatus != PlayerStatus.MineOwner)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("GrabMineDetail_Tips_SetTimeWithOwner"));
			return;
		}

        UIPanelManagerLocal.instance.OpenPanel("City/GrabMineSetTimePanel", CurrentMsg, setTimePicID);
    }

    /// <summary>
    /// 抢夺
    /// </summary>
    public void OnGrabBtnClick()
	{
		if (this.OccupyMineAction())
		{
			GrabMineSend();
		}
	}
	public void OnGragEmptyClick()
	{
		if (this.OccupyMineAction())
		{
			EmptyMineSend();
		}
	}

    /// <summary>
    /// 清除玩家祈福矿辐般
    /// </summary>
    public void OnCancelBtnClick()
    {
        // The give-up dialog shows the owner's output to an owner and the player's own helper
        // output to a helper.
        switch (CurrentPlayerStatus)
        {
            case PlayerStatus.MineHelper:
                this.resultNowReward.gameObject.SetActive(false);
                this.resultHelpReward.gameObject.SetActive(true);
                break;
            case PlayerStatus.MineOwner:
                this.resultNowReward.gameObject.SetActive(true);
                this.resultHelpReward.gameObject.SetActive(false);
                break;
        }
        this.resultLogPanel.SetActive(true);
        UIBlackPanel.Show(this.resultLogPanel.transform);
    }

    /// <summary>
    /// 祈福
    /// </summary>
    public void OnHelpMineActionClick()
	{
		// No cost check here, only the three-helper limit and the same-area rule.
		if (CurrentMsg.helperList.Count == 3)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("GrabMineDetail_ShowTips_helpersIsFull"));
			return;
		}

		if (IsHaveSameTypeMine())
		{
			return;
		}

		//发送祈求协议		
		MineCGMessage.CG_Mine_Help(CurrentMsg.mineId);
    }

    public void OnResultLogCancelBtnClick()
    {
        // The dialog shrinks to zero over 0.2 s, and CloseObj hides it and restores its scale so
        // it opens at full size next time.
        UIAnimCenter.StartAnim(GetInstanceID(), this.resultLogAnimTrans, Vector3.one, Vector3.zero, CurveMethod.Scale_Linear, 0.2f, CloseObj);
    }
    private void CloseObj()
    {
        UIBlackPanel.Hide();
        this.resultLogPanel.SetActive(false);
        this.resultLogAnimTrans.localScale = Vector3.one;
    }

    /// <summary>
    /// The closing animation starts first, and then the give-up request matching the current status
    /// is sent. A player who is neither owner nor helper sends nothing.
    /// </summary>
    public void OnResultLogSureBtnClick()
    {
        OnResultLogCancelBtnClick();
        switch(CurrentPlayerStatus)
        {
            case PlayerStatus.MineOwner:
                MineCGMessage.CG_Mine_GiveUp(CurrentMsg.mineId);
                break;
            case PlayerStatus.MineHelper:
                MineCGMessage.CG_Mine_Helper_GiveUp(CurrentMsg.mineId);
                break;
        }
    }
    #endregion


}
