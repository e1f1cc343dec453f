using UnityEngine;

public class FunctionBtnCtrl : MonoBehaviour
{
    public int functionID;
    public EmFunctionBtnName btnName;
    public bool isAlwaysShow; // 一直显示的
    public bool isFunctionEnabled; // 功能开启
    public bool isShowed;
    public FunctionBtnGroupCtrl group;
    public EventDelegate clickHandle;

    //////////////////////////////////////////////////////////////////////////
    // for fly
    public const float flyDuration = 0.5f;
    public Vector3 flyTarget;
    public float flyStartTime;
    public bool flying;

    private bool visibleAtEnd;

    //////////////////////////////////////////////////////////////////////////
    void Start()
    {
        if (group == null)
        {
            group = this.transform.parent.GetComponentInParent<FunctionBtnGroupCtrl>();
        }
        if (this.gameObject.GetComponent<UIButton>() != null)
        {
            Debug.LogError(this.gameObject.name + " has UIButton");
        }
    }

    //////////////////////////////////////////////////////////////////////////
    void FixedUpdate()
    {
        if (flying)
        {
            Fly();
        }
    }

    ///////////////////////////////////////////////////////////////////////////////////////////
    public bool IsEnabled()
    {
        bool flag = true;
        bool ret = false;

        switch ((EmFunctionID)functionID)
        {
            case EmFunctionID.FisrtRecharge:
                if (RoleDataCenter.IsFunctionOpened(functionID))
                {
                    switch (ChargeDataCenter.GetFirstChargeStatus())
                    {
                        case 2:
                            ret = false;
                            break;
                        default:
                            ret = true;
                            break;
                    }
                }
                else
                {
                    ret = false;
                }
                break;
            case EmFunctionID.Recharge:
                switch (ChargeDataCenter.GetFirstChargeStatus())
                {
                    case 2:
                        ret = true;
                        break;
                    default:
                        ret = false;
                        break;
                }
                break;
            case EmFunctionID.VIP:
                ret = ChargeDataCenter.GetFirstChargeStatus() == 2 && this.GetComponent<VipButtonCtrl>().SetIcon() == flag;
                break;
            case EmFunctionID.OperationActivity:
                ret = OperationActivityDataCenter.IsOperationVisiable();
                break;
            case EmFunctionID.instanceMaterialExhange:
                // 7天活动兑换时间
                ret = ActivitydataCenter.instanceMaterialExchangeRemianTime > 0;
                break;
            case EmFunctionID.PreferentialRewards:
                ret = ChargeDataCenter.IsFitToShowBestSellOpen();
                break;
            case EmFunctionID.DiamondClone:
            case EmFunctionID.Betting:
                ret = !BettingLogic.IsAcivityEnd(this.functionID) && RoleDataCenter.IsFunctionOpened(this.functionID);
                break;
            case EmFunctionID.LimitRecuritHero:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMIT_RECRUIT) && RoleDataCenter.IsFunctionOpened(this.functionID);
                break;
            case EmFunctionID.LvRedPacket:
                ret = OperationActivityDataCenter.isOpenLvRedPacket &&
                        RoleDataCenter.IsFunctionOpened(functionID) &&
                        RoleDataCenter.roleInfoData.roleInfoBean.lv < StaticDataCenter.GetConstVO().chargeFeeClose;
                break;
            case EmFunctionID.StarPacket:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.STAR_PACKET) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.SendRedPacket:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.SEND_PACKET) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.Activity:
                ret = OperationActivityDataCenter.IsShowActivityBtn(functionID);
                break;
            case EmFunctionID.SignIn:
                ret = RoleDataCenter.IsFunctionOpened(functionID) && SignInLogic.IsSignInShow();
                this.GetComponent<MainCityUIPanelSigninBtn>().SetIcon();
                break;
            case EmFunctionID.Roulette:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.ROULETTE_ACTIVITY) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.GoldenEgg:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.ACTIVITY_EGG) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.NextNewFunctionBtn:
                MainCityUIPanelNextNewFunctionBtn tempCom = this.GetComponent<MainCityUIPanelNextNewFunctionBtn>();
                tempCom.SetIcon();
                ret = tempCom.gameObject.activeSelf; 
                break;
            case EmFunctionID.LevelRecommend:
                ret = RoleDataCenter.IsFunctionOpened(functionID);
                if (ret)
                {
                    //活动关闭但等级功能已开启后红点还未清除，再开启新功能会导致误判成活动开启
                    ret = OperationActivityDataCenter.showLvRecommend == 1;
                }
                break;
            case EmFunctionID.LevelPreferential:
                ret = RoleDataCenter.IsFunctionOpened(functionID);
                if (ret)
                {
                    //活动关闭但等级功能已开启后红点还未清除，再开启新功能会导致误判成活动开启
                    ret = OperationActivityDataCenter.showLvPreferential != 0;
                }
                break;
            case EmFunctionID.NewLimitRecurit:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.NEWLIMIT_RECRUIT) && RoleDataCenter.IsFunctionOpened(functionID);
                if (ret)
                {
                    ActivityCGMessage.CG_Show_NewLimitRecruitDetail(true);
                }
                break;
            case EmFunctionID.StageGift:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.STAGEGIFT) && RoleDataCenter.IsFunctionOpened(functionID) && !OperationActivityDataCenter.IsSeckillGiftFinish();
                break;
            case EmFunctionID.LimitTimeOffer:
            	ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMITTIMEOFFER) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.HappyGo:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.HAPPYGO) && RoleDataCenter.IsFunctionOpened(functionID);                
                break;
            case EmFunctionID.QQBlueVipRenew:
#if KOREA_CHANNEL
                ret = QQLogic.CheckQQBlueRenewBtnOpen();
#else
                ret = false;
#endif
                break;
            case EmFunctionID.QQGameGift:
            case EmFunctionID.QQBlueVipGift:
#if KOREA_CHANNEL
                ret = QQLogic.CheckQQIconShow(functionID);
#else
                ret = false;
#endif
                break;
            case EmFunctionID.QQZoneNewbieGift:
#if KOREA_CHANNEL
                ret = QQLogic.CheckIsNoviceVip();
#else
                ret = false;
#endif
                break;
            case EmFunctionID.QQZoneDailyGift:
#if KOREA_CHANNEL
                ret = QQLogic.CheckIsVipCanGetDailyGift();
#else
                ret = false;
#endif
                break;
            case EmFunctionID.QQZoneLvUpGift:
#if KOREA_CHANNEL
                ret = QQLogic.CheckIsVipCanGetLevelGift();
#else
                ret = false;
#endif
                break;
            case EmFunctionID.ChaosBelle:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.CHAOSBELLE) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.GoldListRanking:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.CATON_RECHARGES);
                break;
            case EmFunctionID.EquipExchange:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.EQUIP_EXCHANGE) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.HugeAwardArrive:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.HUGEAWARD_ARRIVE);  
                break;
            case EmFunctionID.MysteryLand:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.MYSTERY_LAND);
                break;
            case EmFunctionID.Feedback:
            	ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.FEEDBACK);
                break;
            case EmFunctionID.HitPlannner:
            	ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.HITPLANNNER_YEARBOSS);
                break;
            case EmFunctionID.Survey:
                ret = OperationActivityDataCenter.IsActivityOpen(ActivityType.SURVEY) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.OnlineReward:
                ret = RoleDataCenter.IsFunctionOpened(functionID) && OnlineRewardDataCenter.trData != null;
                break;
            default:
                ret = RoleDataCenter.IsFunctionOpened(functionID);
                break;
		}

        return ret;
    }

    public void FlyTo(Vector3 position, bool bvisible)
    {
        flyStartTime = Time.realtimeSinceStartup;
        flyTarget = position;
        flying = true;
        visibleAtEnd = bvisible;
    }

    private void Fly()
    {
        float deltaTime = Time.realtimeSinceStartup - flyStartTime;
        this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, flyTarget, deltaTime / flyDuration);

        if (deltaTime > flyDuration - 0.2)
        {
            this.gameObject.SetActive(visibleAtEnd);
            flying = false;
        }
    }

    void OnClick()
    {
        if (RoleDataCenter.IsFunctionOpenedAndShowTips(functionID, false))
        {
            clickHandle.Execute();
            AudioMgr.PlaySound(200001);
        }
    }
}
