/*
 * Runs the club management screens: join conditions, the club declaration, and rows for applicants
 * and members. ClubJoinSettingPanel._OnOpen loads the stored join limits into
 * ClubJoinSettingCtrl.SetData. The ctrl's buttons then change its public limitType, limitLevel and
 * limitVip fields. OnOkBtnClicked compares those fields with ClubDataCenter's stored values and
 * either sends a modify request or closes. The grid item controllers receive their row data
 * through SetInfo and read the player's job permissions from ClubDataCenter to decide which
 * actions to show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ClubJoinSettingCtrl : MonoBehaviour {

    public UILabel labelLimitVip;
    public UILabel labelLimitType;
    public UILabel labelLimitLv;
	/// <summary>
	/// 多少级可以加入(玩家等级)
	/// </summary>
	[HideInInspector]
	public int limitLevel;
    /// <summary>
    /// 多少级可以加入(玩家Vip)
    /// </summary>
    [HideInInspector]
    public int limitVip;
	/// <summary>
	/// 人数审核
	/// </summary>
	[HideInInspector]
	public int limitType = 1;

    /// <summary>
    /// Replaced by the playerEnd constant in SetData; until SetData runs, the range is 0 to 50.
    /// </summary>
    private int limitMaxLevel = 50;
    private int limitMinLevel;

    private bool isAddLvBtnPressed = false;
    private bool isDecrLvBtnPressed = false;
    private float timer = 0f;

    /// <summary>
    /// While a level button is held, this steps the level by 10 each time more than about 0.333 s
    /// passes. Each Press handler clears the other button's flag and resets timer, so only one
    /// direction repeats, and the first repeat comes about a third of a second after pressing.
    /// </summary>
    void Update() {
        if ( !isAddLvBtnPressed && !isDecrLvBtnPressed ) {
            return;
        }
        timer += Time.deltaTime;
        if ( timer > 0.3333f ) {
            if ( isAddLvBtnPressed ) {
                OnAddLvBtnPressHolding();
            } else {
                OnDecrLvBtnPressHolding();
            }
            timer = 0f;
        }
    }

	/// <summary>
	/// -1 means the minimum level and -2 the maximum. Any other value below the open level of
	/// function template 47 is raised to that level, but values above the maximum are kept. Example
	/// with min 20 and max 80: -1 gives 20, -2 gives 80, 5 gives 20 and 90 stays 90.
	/// </summary>
	public void SetData(int _limitType, int _limitLv, int _limitVIp)
	{
        limitMaxLevel = StaticDataCenter.GetConstVO().playerEnd;
        limitMinLevel = NewFunctionTemplateVODataCenter.GetTemplateVO(47).openLv;
        if (_limitLv == -1) {
            _limitLv = limitMinLevel;
        } else if (_limitLv == -2) {
            _limitLv = limitMaxLevel;
        } else if (_limitLv < limitMinLevel) {
            _limitLv = limitMinLevel;
        }
		limitType = _limitType;
		limitLevel = _limitLv;
        limitVip = _limitVIp;
        SetData();
	}

    private void SetData() {
        // Indexed by limitType - 1, so limitType must be 1, 2 or 3. The type buttons keep it in
        // that range, but the public SetData stores _limitType unchecked.
        string[] typeTempIDArr = new string[] { "ClubJoinSetting_Everybody", "ClubJoinSetting_Check", "ClubJoinSetting_Nobody" }; 
        labelLimitType.text = StormLocalization.Get( typeTempIDArr[limitType - 1] );
        labelLimitLv.text = string.Format( "Lv.{0}{1}", limitLevel, StormLocalization.Get( "ID_General_AtLeast" ) );
        labelLimitVip.text = string.Format("V{0}{1}", limitVip, StormLocalization.Get("ID_General_AtLeast"));
    }

    public void OnPreVipLvBtnClicked() {
        // Wraps around: stepping down from 0 jumps to the VIP maximum constant.
        limitVip = limitVip > 0 ? limitVip - 1 : StaticDataCenter.GetConstVO().vip;
        SetData();
    }

    public void OnNextVipLvBtnClicked() {
        // Wraps around: stepping up from the VIP maximum returns to 0.
        limitVip = limitVip < StaticDataCenter.GetConstVO().vip ? limitVip + 1 : 0;
        SetData();
    }

    public void OnPreTypeBtnClicked() {
        // Cycles 3, 2, 1, then back to 3; OnNextTypeBtnClicked goes the other way.
        limitType = limitType > 1 ? limitType - 1 : 3;
        SetData();
    }

    public void OnNextTypeBtnClicked() {
        limitType = limitType < 3 ? limitType + 1 : 1;
        SetData();
    }

    /// <summary>
    /// Only arms the hold repeat in Update and restarts its timer; the single step of 1 comes from
    /// OnDecrLvBtnClicked.
    /// </summary>
    public void OnDecrLvBtnPress() {
        isAddLvBtnPressed = false;
        isDecrLvBtnPressed = true;
        timer = 0f;
    }

    public void OnDecrLvBtnClicked() {
        DecrLv( 1 );
    }

    /// <summary>
    /// Stops the Update repeat; timer is not cleared here because the next Press resets it.
    /// </summary>
    public void OnDecrLvBtnRelease() {
        isDecrLvBtnPressed = false;
    }

    public void OnDecrLvBtnPressHolding() {
        DecrLv( 10 );
    }

    public void OnAddLvBtnPress() {
        isAddLvBtnPressed = true;
        isDecrLvBtnPressed = false;
        timer = 0f;
    }

    public void OnAddLvBtnClicked() {
        AddLv( 1 );
    }

    public void OnAddLvBtnRelease() {
        isAddLvBtnPressed = false;
    }

    public void OnAddLvBtnPressHolding() {
        AddLv( 10 );
    }

    /// <summary>
    /// Does nothing when limitType is 3, the type whose label key is ClubJoinSetting_Nobody. At the
    /// maximum it wraps to the minimum, and within n of the maximum it clamps to the maximum.
    /// Example with min 20, max 80 and n 10: 60 gives 70, 75 gives 80, and 80 gives 20.
    /// </summary>
    private void AddLv( int n ) {
        if (limitType == 3)
            return;
        if (limitLevel >= limitMaxLevel) {
            limitLevel = limitMinLevel;
        }else if ( limitLevel >= limitMaxLevel - n ) {
            limitLevel = limitMaxLevel;
        } else {
            limitLevel += n;
        }
        SetData();
    }

    /// <summary>
    /// Mirror of AddLv. Example with min 20, max 80 and n 10: 40 gives 30, 25 gives 20, and 20
    /// wraps to 80.
    /// </summary>
    private void DecrLv( int n ) {
        if (limitType == 3)
            return;
        if (limitLevel <= limitMinLevel) {
            limitLevel = limitMaxLevel;
        } else if ( limitLevel <= limitMinLevel + n ) {
            limitLevel = limitMinLevel;
        } else {
            limitLevel -= n;
        }
        SetData();
    }
}

public class ClubJoinSettingPanel : UIPanelCtrlBase {

    public ClubJoinSettingCtrl settingCtrl;
	public UIInput inputDeclaration;
    public GameObject inputTip;

    protected override void _OnOpen( params object[] obj ) {
        // An empty stored notice shows the localized default text, which is also copied into
        // defaultText.
        inputDeclaration.value = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.notice) ? StormLocalization.Get("ClubNotice_Default") : ClubDataCenter.noticeInfo.notice;
        inputDeclaration.defaultText = inputDeclaration.value;
        // The input can only be clicked, and the tip only shows, when the player's job has
        // declaration set to 1.
        inputDeclaration.GetComponent<BoxCollider>().enabled = ClubDataCenter.myJobTempData.declaration == 1;
        inputTip.SetActive(ClubDataCenter.myJobTempData.declaration == 1);
        settingCtrl.SetData( ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond, ClubDataCenter.clubInfo.clubLimitJoinBean.limitLv, ClubDataCenter.clubInfo.clubLimitJoinBean.limitVip );
	}

	protected override void _OnClose()
	{
	}

	public void OnOkBtnClicked()
	{
        // If nothing changed, the panel just closes. Otherwise it sends the request and does not
        // close here.
        if ( ( settingCtrl.limitType != ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond ) || 
            ( settingCtrl.limitLevel != ClubDataCenter.clubInfo.clubLimitJoinBean.limitLv ) || 
            ( settingCtrl.limitVip != ClubDataCenter.clubInfo.clubLimitJoinBean.limitVip ) ) {
            ClubCGMessage.CG_Modify_Club_Apply(settingCtrl.limitType, settingCtrl.limitLevel, RoleDataCenter.roleInfoData.roleInfoBean.clubId, settingCtrl.limitVip, true);
        }else {
            CloseClick();
        }
	}

	public void OnDeclarationModified()
	{
		string newDeclaration = inputDeclaration.value;
		// Newlines become spaces before validation, so the declaration is sent as one line. The
		// checks run in order: empty, unchanged (shows the success tip without sending), then
		// length against declarationCount as counted by MUtils.GetCharactorCount.
		newDeclaration = newDeclaration.Replace ('\n', ' ');
		if (string.IsNullOrEmpty (newDeclaration)) {
			UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InputCannotBeEmpty"));
			return;
		}
		if (ClubDataCenter.noticeInfo.notice == newDeclaration) {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"));
            return;
		}
		if (MUtils.GetCharactorCount (newDeclaration) > StaticDataCenter.GetClubConstVO ().declarationCount) {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubNotice_MaxWords"));
            return;
		}
        ClubCGMessage.CG_Modify_Club_Notice ( newDeclaration, ClubDataCenter.clubInfo.id, true );
	}

    public void OnClick() {
        CloseClick();
    }
}

public class ClubMemberCheckItemCtrl : UISuperGridItemCtrl {
    public UIImageCtrl imgHead;
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblFightVal;
    public UIVIPCtrl vipCtrl;
    public UIBlueDiamondCtrl bluevipCtrl;
    public UIButton3 btnRefuse;
    public UIButton3 btnAgreen;

    [HideInInspector]
    public ApplyMemberInfoBean clubMemberInfo; 

    public override void SetInfo( UISuperGridItemInfo data ) {
        // The cast requires the grid to supply an ApplyMemberInfoBean in mDataBase.
        clubMemberInfo = (ApplyMemberInfoBean)data.mDataBase;
        imgHead.SetImage( clubMemberInfo.headIcon );
        lblName.text = clubMemberInfo.roleName.ToString();
        lblLevel.text = string.Format("Lv.{0}", clubMemberInfo.roleLv );
        lblFightVal.text = clubMemberInfo.fightPower.ToString();
        // Accept and reject buttons each appear only when the player's job flag for that action is
        // 1.
        btnAgreen.gameObject.SetActive( ClubDataCenter.myJobTempData.agree == 1 );
        btnRefuse.gameObject.SetActive( ClubDataCenter.myJobTempData.refuse == 1 );
        vipCtrl.SetVIP( clubMemberInfo.vipLv );
        bluevipCtrl.SetBlueVipInfo (clubMemberInfo.showBuleVipLevel, clubMemberInfo.showBuleVipState, clubMemberInfo.showYellowVipLevel, clubMemberInfo.showYellowVipState);
    }

    public void OnRefuseApplyBtnClicked() {
        // Reject takes a list, so the single applicant's uid is wrapped in one; accept takes the
        // uid directly.
        List<long> _uidList = new List<long>();
        _uidList.Add(clubMemberInfo.uid);
        ClubCGMessage.CG_Reject_Apply( _uidList, RoleDataCenter.roleInfoData.roleInfoBean.clubId, true );
    }

    public void OnAgreenApplyBtnClicked() {
        ClubCGMessage.CG_Accept_Apply( clubMemberInfo.uid, RoleDataCenter.roleInfoData.roleInfoBean.clubId, true );
    }
}

public class ClubMemberItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl      imgHead;
    public UILabel          lblName;
    public UILabel          lblLevel;
    public UILabel          lblJob;
    public UILabel          lblGX;
    public UILabel          lblYesterdayAttribution;
    public UILabel          lblTodayAttribution;
    public UILabel          lblLastLogin;
    public UILabel          lblDunation;
    public UIVIPCtrl        vipCtrl;
    public GameObject       selfMarkGo;
    public UIBlueDiamondCtrl bluevipCtrl;

    [HideInInspector]
    public ClubMemberInfoBean clubMemberInfo;
    private JobTemplateVO           jobTempData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubMemberInfo = (ClubMemberInfoBean)data.mDataBase;
        // If no job template matches, lblJob is left unchanged.
        jobTempData = JobTemplateVODataCenter.GetTemplateVO(clubMemberInfo.title);
        if (jobTempData != null)
        {
            lblJob.text = StormLocalization.Get(jobTempData.nameID);
        }

        // Marks the row whose uid equals the local player's roleKey.
        selfMarkGo.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.roleKey == clubMemberInfo.uid);
        imgHead.SetImage(clubMemberInfo.headIcon);
        lblName.text = clubMemberInfo.roleName.ToString();
        bluevipCtrl.SetBlueVipInfo (clubMemberInfo.showBuleVipLevel, clubMemberInfo.showBuleVipState, clubMemberInfo.showYellowVipLevel, clubMemberInfo.showYellowVipState);
        lblLevel.text = string.Format("Lv.{0}", clubMemberInfo.roleLv);
        lblGX.text = clubMemberInfo.totalContribute.ToString();
        lblYesterdayAttribution.text = clubMemberInfo.yestContribute.ToString();
        lblTodayAttribution.text = clubMemberInfo.todayContribute.ToString();
        vipCtrl.SetVIP(clubMemberInfo.vipLv);
        lblDunation.text = clubMemberInfo.donateIntegral.ToString();
        if ( clubMemberInfo.isOnline == 1 ) {
            lblLastLogin.text = StormLocalization.Get("Club_Member_Online");
        } else {
            // The first positive unit among days, hours and minutes is shown. If all three are 0,
            // lblLastLogin is left unchanged.
            int days = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.DAY);
            int hours = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.HOUR);
            int minutes = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.MINUTE);
            if (days > 0) {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}days_Before"), days);
            } else if (hours > 0) {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}hours_Before"), hours);
            } else if (minutes > 0) {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}minutes_Before"), minutes);
            }
        }
    }

    public override void OnClick()
    {
        // Forwards the click to the method named clickFunctionName on handleObject, passing this
        // item. DontRequireReceiver means no error is raised if that method is missing.
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
