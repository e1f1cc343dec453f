/*
 * Shows one guarded city of the club war: the guardian's summary, pet, defending heroes, remaining
 * attack marks and battle log, plus stepping between cities and starting an attack. Opening stores
 * the city index, hooks the open animation and calls Refresh. It also subscribes to
 * CLUB_WAR_CITY_INFO so each server reply redraws the panel, and the subscription is removed on
 * close. Refresh looks up the guardian at the current index, sends a city-info request for them
 * and draws at once from cached data. SetData redraws again when the animation ends and on every
 * reply.
 */
using UnityEngine;

/// <summary>
/// 查看城池信息
/// </summary>
public class ClubWarCityInfoPanel : UIPanelCtrlBase
{
    [Tooltip("没有守卫")]
    public GameObject                 emptyGroup;

    [Tooltip("有守卫")]
    public GameObject                 fullGroup;

    [Tooltip("标题")]
    public UILabel                   titleLabel;

    [Tooltip("星标题1")]
    public UILabel                   starTitleLabel1;

    [Tooltip("星标题2")]
    public UILabel                   starTitleLabel2;

    [Tooltip("星星")]
    public ClubWarStarCtrl            starCtrl;

    [Tooltip("星星进度")]
    public UILabel                   starPercentLabel;

    [Tooltip("守卫名字")]
    public UILabel                   duardianNameLabel;

    [Tooltip("官职灵玉")]
    public UIBlueDiamondCtrl          bluevipCtrl;

    [Tooltip("战斗力")]
    public UILabel                   fightPowerLabel;

    [Tooltip("宝宝")]
    public BeastIconCtrl              petCtrl;

    [Tooltip("英雄图标")]
    public System.Collections.Generic.List<ClubWarCityHeroCtrl> heroCtrlList;

    [Tooltip("剩余次数")]
    public UILabel                   remainGroupCountLabel;

    [Tooltip("英雄表格")]
    public UIGrid                    heroGrid;

    [Tooltip("英雄滚动区域")]
    public UIScrollView              heroScrollView;

    [Tooltip("日志表格")]
    public UISuperGrid               logGrid;

    [Tooltip("日志条目预设")]
    public ClubWarCityLogItemCtrl     logItemPrefab;
    
    [Tooltip("攻击按钮")]
    public UIButton3                 attackBtn;
    
    [Tooltip("下一座按钮")]
    public GameObject               nextBtn;

    [Tooltip("上一座按钮")]
    public GameObject               prevBtn;

    /// <summary>
    /// 查看的玩家信息
    /// </summary>
    private ClubFightMemberInfo playerInfo;

    /// <summary>
    /// 城池信息
    /// </summary>
    private GC_Club_Fight_City_Info_Msg cityInfo;

    /// <summary>
    /// 当前城池ID
    /// </summary>
    private int curCityIndex;

    protected override void _OnOpen(params object[] obj)
    {
        // obj[0] must be a boxed int city index; it is unboxed directly, so a missing or
        // differently typed argument throws.
        curCityIndex = (int)obj[0];

        // The callback is hooked before Refresh so that OnOpenPanelAnimaPlayEnd can redraw once
        // the opening animation finishes.
        animMgr.playOverCallBack = OnOpenPanelAnimaPlayEnd;

        Refresh();

        DynamicDataCenter.RequestData(EmDataType.CLUB_WAR_CITY_INFO, OnCityInfoReceviedFromSvr);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_WAR_CITY_INFO, OnCityInfoReceviedFromSvr);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void Refresh()
    {
        // The side flag passed is the negation of isShowEnemyClub. A null result means nobody
        // guards this index, which makes SetData show the empty group.
        playerInfo = ClubWarDataCenter.GetMemberInfo(curCityIndex, !ClubWarBattleFieldPanel.isShowEnemyClub);

        // A request is only sent when a guardian exists; an empty city is drawn without contacting
        // the server.
        if (playerInfo != null)
        {
            // 请求城池数据
            ClubfightCGMessage.CG_Club_Fight_City_Info(0, playerInfo.clubId, playerInfo.Uid, true);
        }

        // The first draw uses whatever is cached; the reply to the request above triggers another
        // SetData through OnCityInfoReceviedFromSvr.
        SetData();
    }

    /// <summary>
    /// 设置界面
    /// </summary>
    private void SetData()
    {
        // 基础信息
        int star = 3;
        // With no guardian these stay at 3 stars, an empty name and zero power, so an empty city
        // is drawn fully starred.
        string name = string.Empty;
        long power = 0;

        if (playerInfo != null)
        {
            // star also feeds the percent label as star * 33.333 with up to two decimals: 1 gives
            // 33.33%, 2 gives 66.67%, and 3 gives 99.999, which rounds to 100%.
            star = playerInfo.star;
            name = playerInfo.Name;
            power = playerInfo.Battle;
            bluevipCtrl.SetBlueVipInfo(playerInfo.showBuleVipLevel, playerInfo.showBuleVipState, playerInfo.showYellowVipLevel, playerInfo.showYellowVipState);
        } else
        {
            // All-zero values are passed to the badge control when there is no guardian.
            bluevipCtrl.SetBlueVipInfo(0, 0, 0, 0);
        }

        // 标题
        titleLabel.text = StormLocalization.Get("ClubWarCityInfoPanel_Title") + (curCityIndex + 1);

        // 星星
        starCtrl.SetStar(star);

        // 星星进度
        starPercentLabel.text = string.Format("{0:0.##}%", star * 33.333f);

        // 守卫名字
        duardianNameLabel.text = name;

        // 战斗力
        fightPowerLabel.text = power.ToString();

        // 标题
        if (ClubWarBattleFieldPanel.isShowEnemyClub)
        {
            // The "My" title keys are used when the battlefield shows the enemy club and the
            // "Enemy" keys otherwise; only isShowEnemyClub decides this, not the guardian's club.
            starTitleLabel1.text = StormLocalization.Get("ClubWarCityInfoPanel_MyStarTitle1");
            starTitleLabel2.text = StormLocalization.Get("ClubWarCityInfoPanel_MyStarTitle2");
        }
        else
        {
            starTitleLabel1.text = StormLocalization.Get("ClubWarCityInfoPanel_EnemyStarTitle1");
            starTitleLabel2.text = StormLocalization.Get("ClubWarCityInfoPanel_EnemyStarTitle2");
        }

        // An empty city stops here, after the shared labels are set; pet, heroes, remaining count,
        // attack button and log are only filled for a guardian.
        if (playerInfo == null)
        {
            emptyGroup.SetActive(true);
            fullGroup.SetActive(false);
            return;
        }
        else
        {
            emptyGroup.SetActive(false);
            fullGroup.SetActive(true);
        }

        // 取城池信息
        if (ClubWarDebugTool.isInDebugMode)
        {
            // Debug mode builds new random data on every SetData call, so each redraw can show a
            // different layout.
            cityInfo = GetDebugData();
        } else
        {
            // City details are cached by guardian Uid. Until that entry exists this returns null,
            // and everything below is left as it was.
            cityInfo = ClubWarDataCenter.GetCityInfo(playerInfo.Uid);
        }

        if (cityInfo == null)
        {
            return;
        }

        // 宝宝图标
        if (cityInfo.petId > 0)
        {
            // A petId of 0 or less means no pet.
            petCtrl.SetIcon(PetDataCenter.GetPetTempVO(cityInfo.petId));
        } else
        {
            petCtrl.SetEmpty();
        }

        // 英雄图标
        int maxFormationSize = StaticDataCenter.maxFormationSize;

        // Slots are cloned on first use: the loop adds maxFormationSize - 1 copies of the first
        // control. A list that starts with one entry therefore ends with exactly maxFormationSize;
        // with a size of 5 it adds "Hero 2" to "Hero 5".
        if (heroCtrlList.Count < maxFormationSize)
        {
            for (int i = 1; i < maxFormationSize; i++)
            {
                ClubWarCityHeroCtrl clone = GameObject.Instantiate(heroCtrlList[0]);
                // Parenting first and then resetting scale, rotation and position keeps each clone
                // aligned to the grid before Reposition lays them out.
                clone.transform.parent = heroGrid.transform;
                clone.transform.localScale = Vector3.one;
                clone.transform.localRotation = Quaternion.identity;
                clone.transform.localPosition = Vector3.zero;
                clone.name = "Hero " + (i + 1);
                heroCtrlList.Add(clone);
            }

            heroGrid.Reposition();
        }

        // Sorts the cached message's list in place by ascending pvpIndex, so slot order follows
        // formation order.
        cityInfo.heroInfo.Sort(ClubWarDefensiveFormationPanel.SortHeroByPosition);

        // Hero i goes into slot i, so the hero count must not exceed the number of slots.
        for (int i = 0; i < cityInfo.heroInfo.Count; i++)
        {
            ClubWarCityHeroCtrl heroCtrl = heroCtrlList[i];
            heroCtrl.gameObject.SetActive(true);
            heroCtrl.SetData(cityInfo.heroInfo[i]);
        }

        // Hides leftover slots, which matters when a city with fewer heroes follows one with more.
        for (int i = cityInfo.heroInfo.Count; i < heroCtrlList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }

        // Resets the scroll view so the first hero is in view after the content changes.
        heroScrollView.ResetPosition();

        // 剩余次数
        int remainCount = 3 - playerInfo.star;

        // remainCount is 3 - star: 1 star gives "X2", 2 stars give "X1", and 3 or more stars clear
        // the label.
        if (remainCount <= 0)
        {
            remainGroupCountLabel.text = string.Empty;
        } else
        {
            remainGroupCountLabel.text = ("X" + remainCount);
        }

        // 攻击按钮
        bool isFriend = playerInfo.clubId == ClubDataCenter.clubInfo.id;

        // Guardians of the viewer's own club get no attack button; for others it is enabled only
        // below 3 stars.
        attackBtn.gameObject.SetActive(!isFriend);

        if (!isFriend)
        {
            attackBtn.isEnabled = playerInfo.star < 3;
        }

        // 战报日志
        logGrid.SetInfoList(cityInfo.fightInfo, logItemPrefab.gameObject);
    }

    /// <summary>
    /// 接收到城池信息
    /// </summary>
    /// <param name="args"></param>
    public void OnCityInfoReceviedFromSvr(params object[] args)
    {
        // Any city-info reply redraws from the cache, whichever guardian it was for.
        SetData();
    }

    /// <summary>
    /// 下一座按钮点击事件
    /// </summary>
    public void OnNextBtnClicked()
    {
        // The index stays within 0..19. Next stops at 19 and previous stops at 0, and the title
        // shows index + 1, so the cities are numbered 1 to 20. Each step runs Refresh, which looks
        // up the new guardian and requests their data.
        if (curCityIndex >= 19)
        {
            return;
        }

        curCityIndex += 1;

        Refresh();
    }

    /// <summary>
    /// 上一座按钮点击事件
    /// </summary>
    public void OnPrevBtnClicked()
    {
        if (curCityIndex <= 0)
        {
            return;
        }

        curCityIndex -= 1;

        Refresh();
    }

    /// <summary>
    /// 攻击按钮点击事件
    /// </summary>
    public void OnAttackBtnClicked()
    {
        // The attack limit comes from the constant table; once battleNum reaches it, a tip is
        // shown and no request is sent.
        int maxAttackNum = StaticDataCenter.GetConstVO().clubWarChallengeNum;

        if (ClubWarDataCenter.clubWarData.battleNum >= maxAttackNum)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubWarCityInfoPanel_InsuffientAttackNum"));
            return;
        }

        // Targets the uid from the city data drawn by the last SetData.
        ClubfightCGMessage.CG_Club_Fight_battle(cityInfo.uid, 0);

        // The attacked uid and the star count it had before this attack are stored in
        // ClubWarDataCenter after the request is sent.
        ClubWarDataCenter.lastAttackedPlayerKey = cityInfo.uid;
        ClubWarDataCenter.lastAttackedPlayerStar = playerInfo.star;
    }

    /// <summary>
    /// 开启界面动画播放完毕
    /// </summary>
    public void OnOpenPanelAnimaPlayEnd()
    {
        // Clearing the callback makes this redraw run once per opening.
        animMgr.playOverCallBack = null;

        SetData();
    }
    
    /// <summary>
    /// 获取测试数据
    /// </summary>
    /// <returns></returns>
    private GC_Club_Fight_City_Info_Msg GetDebugData()
    {
        Debug.LogError("查看城池信息，使用测试数据");

        GC_Club_Fight_City_Info_Msg msg = new GC_Club_Fight_City_Info_Msg();

        // Random.Range with ints excludes the upper bound, so uid is 100 to 998 and the hero count
        // is 0 to maxFormationSize - 1.
        msg.uid = Random.Range(100, 999);
        msg.petId = 3;

        msg.heroInfo = new System.Collections.Generic.List<ClubFightCityHeroInfo>();

        int heroCount = Random.Range(0, StaticDataCenter.maxFormationSize);

        for (int i = 0; i < heroCount; i++)
        {
            ClubFightCityHeroInfo heroInfo = new ClubFightCityHeroInfo();

            heroInfo.heroId = 411011;
            heroInfo.lv = 50 + i;
            heroInfo.star = 4;
            heroInfo.stepLv = 6;
            heroInfo.status = (byte) (i % 2);
            // pvpIndex falls as i rises, so sorting by pvpIndex reverses the generation order;
            // status alternates between 0 and 1.
            heroInfo.pvpIndex = 100 - i;

            msg.heroInfo.Add(heroInfo);
        }

        msg.fightInfo = new System.Collections.Generic.List<FightInfo>();

        for (int i = 0; i < 3; i++)
        {
            FightInfo fightInfo = new FightInfo();

            fightInfo.uName = "测试" + i;
            // result alternates 0, 1, 0, so the log shows failed, succeeded and failed entries.
            fightInfo.result = (byte)(i % 2);

            msg.fightInfo.Add(fightInfo);
        }

        return msg;
    }
}
