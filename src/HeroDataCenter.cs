/*
 * Keeps the client-side cache of the player's heroes, hero fragments, helper heroes and the skins
 * of one hero, and answers lookups on it for panels and red-point checks. Server messages come in
 * through the On…Received handlers. These merge beans into heroDataList and heroDebrisDataList,
 * recompute sort values, re-sort the heroes and then notify whichever panels are open and
 * RedPointManager. Request wrappers send messages and set static markers, such as
 * compoundedHeroId, isPlayerStrenthedHero and the equipment, advance and awaken keys. The next
 * hero update reads those markers and resets them to decide which feedback to show. Formula,
 * handbook and equipment-fate tables are built from static template arrays on first use, and the
 * other helpers derive stats, fight power, skill unlocks and skin models from template tables.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public static class HeroDataCenter
{
    /// <summary>
    /// Castle ids the club battle hero lists are asked for by. ALLCASETLE is -1, which
    /// ClubBattleDataCenter.GetCastleHeroList reads as every helper hero of the player's own castle.
    /// </summary>
    public static class HeroListType
    {
        public const int ALLCASETLE = -1;
    }

    /// <summary>
    /// Helper heroes for battle. The two setters replace the whole list, and a null argument
    /// empties the current list in place instead.
    /// </summary>
    private static List<HeroHelpInfo> heroHelpList = new List<HeroHelpInfo>();
    /// <summary>
    /// Owned heroes, matched by server key. After each detailed-list update the list is sorted in
    /// descending sortValue order. Clear assigns a new list, so a reference handed out earlier by
    /// GetHeroData keeps its old contents.
    /// </summary>
    private static List<HeroData> heroDataList = new List<HeroData>();
    /// <summary>
    /// Owned fragments. OnHeroDebrisListReceived replaces the whole list, and OnUpdateDebrisList
    /// adds, removes or recounts single entries. Neither handler re-sorts; sorting happens only
    /// through SortHeroDebrisList.
    /// </summary>
    private static List<HeroDebrisData> heroDebrisDataList = new List<HeroDebrisData>();

    /// <summary>
    /// Set by EatDrug and consumed once by FlushStrenthedHero, which fires the strengthen callback
    /// and then clears it.
    /// </summary>
    public static bool isPlayerStrenthedHero = false;

    /// <summary>
    /// Hero id derived from the fragment id in CompoundHero. When a hero that is not yet cached
    /// arrives in the next detailed list, this value decides whether the compose popup path is
    /// taken. It is reset to 0 once that popup path has run.
    /// </summary>
    public static int compoundedHeroId = 0;
    public static int compoundedHeroCount = 0;
    /// <summary>
    /// Rewards shown in Global/CommonRewardPanel after the new-hero popup closes, or at once if the
    /// hero was already owned. It is set to null after either path.
    /// </summary>
    public static List<RewardData> rewardCacheList;
    /// <summary>
    /// When a detailed update arrives for this hero key, the key is zeroed and
    /// OnHeroEquipmentChanged receives the old bean and equipmentChangedHeroTDAtk. That TD attack
    /// value is then zeroed too.
    /// </summary>
    public static long equipmentChangedHeroKey = 0;
    public static long equipmentChangedHeroTDAtk = 0;
    /// <summary>
    /// Hero key waiting for advance feedback. The first detailed update that carries this key
    /// zeroes it and calls OnHeroAdvanced with the old and new beans.
    /// </summary>
    public static long advancedHeroHeorKey = 0;
    /// <summary>
    /// Hero key waiting for awaken feedback. It is handled the same way as the advance key, but
    /// through OnHeroAwakened.
    /// </summary>
    public static long awakenHeroKey = 0;
    /// <summary>
    /// Fates newly enabled by the last fate update shown in the city. It is null instead of empty
    /// when there are none, so callers only need a null check.
    /// </summary>
    public static List<FateItemData> newEnabledFateList = null;
    /// <summary>
    /// Hero ids that still need the new-hero popup while the sign-in panel is open. OnHeroCompouned
    /// resets it to the single hero it shows and clears it again when that popup closes.
    /// </summary>
    public static List<int> newGetHeroList = new List<int>();
    /// <summary>
    /// Up-star formula per heroID. If several formulas share a heroID, the first one in the
    /// template array wins. InitFormulatTempData builds it together with heroCompoundDataDic.
    /// </summary>
    private static Dictionary<int, formulaTemplateVO> heroUpStarDataDic = null;
    /// <summary>
    /// Compound formulas grouped by indexType, which the getters treat as the camp. Each list is
    /// sorted by descending index.
    /// </summary>
    private static Dictionary<int, List<formulaTemplateVO>> heroCompoundDataDic = null;
    /// <summary>
    /// Handbook entries grouped by campType and sorted by descending order. The table is built once
    /// by InitHeroHandBookData.
    /// </summary>
    private static Dictionary<int, List<heroCollectTemplateVO>> heroHandBookDataDic = null;
	/// <summary>
	/// Maps an equipment id to every story template that names it in one of its five equipment
	/// slots. The table is built once, on the first GetEquipmentsFatedHeros call.
	/// </summary>
	private static Dictionary<int, List<StoryTemplateVO>> equipmentFateDict = null;
    /// <summary>
    /// Set when a wear-skin response arrives. The next detailed hero list clears it, but only if
    /// HeroSkinChangePanel is open at that moment.
    /// </summary>
    public static bool isUpdateWearSkin = false;
    /// <summary>
    /// Skins that can apply to the hero last passed to RefreshHeroSkinInfoList. The list is rebuilt
    /// from scratch on each refresh.
    /// </summary>
    public static List<HeroSkinInfo> heroSkinInfolist = new List<HeroSkinInfo>();
    /// <summary>
    /// Extension method. Only lockHero == 1 counts as Locked; any other server value, including 2
    /// or -1, gives None.
    /// </summary>
    public static ItemInfo.HeroType IsLock(this HeroData hero)
    {
        if (hero.heroServerData.lockHero == 1)
        {
            return ItemInfo.HeroType.Locked;
        }

        return ItemInfo.HeroType.None;
    }

    // 响应生命周期事件
    public static void OnPanelOpened()
    {
        //重置数据
        compoundedHeroId = 0;
        compoundedHeroCount = 0;
        isPlayerStrenthedHero = false;
        // Only these four values are reset when the panel opens. rewardCacheList and the advance
        // and awaken keys keep whatever they held.
        equipmentChangedHeroKey = 0;
        //初始化公式数据缓存
        if (heroUpStarDataDic == null || heroCompoundDataDic == null)
        {
            // InitFormulatTempData rebuilds both formula dictionaries together, so a missing one
            // triggers a full rebuild.
            InitFormulatTempData();
        }
    }

    #region Action Wrapper
    /// <summary>
    /// 碎片+1
    /// </summary>
    /// <param name="debrisId"></param>
    public static void CompoundHero(int debrisId, long debrisKey, int compoundNum)
    {
        // The compose result comes back later as a detailed hero list, not as a return value. Only
        // the markers set below connect the two.
        HeronewCGMessage.CG_Compose_HeroInfo(compoundNum, debrisKey, true);
        // Fragment ids are hero ids times 100 throughout this class. For example, debrisId 10100
        // gives hero 101; integer division drops any remainder.
        compoundedHeroId = debrisId / 100;
        compoundedHeroCount = compoundNum;
    }

    public static void AddVanceHero(long id)
    {
    }
    /// <summary>
    /// 英雄强化由UpgradePanel触发，强化结果的回馈在英雄数据更新的消息处理中
    /// </summary>
    /// <param name="level"></param>
    public static void EatDrug(long key, bool isAutomatic)
    {
        // The server expects 1 for automatic feeding and 0 for manual. The updated level arrives
        // in a later detailed hero list, where HeroLevelUped fires.
        HeronewCGMessage.CG_LevelUp_HeroInfo(key, isAutomatic ? 1 : 0, true);
        // Marks that a strengthen is pending so that FlushStrenthedHero can tell the info panel
        // once the data has been refreshed.
        isPlayerStrenthedHero = true;
    }

    /// <summary>
    /// 穿戴装备
    /// </summary>
    /// <param name="key"></param>
    public static void OnKeyPutOn(long key)
    {
        // Only sends the quick-dress request. Any stat change shows up through the next hero
        // update.
        EquipCGMessage.CG_QuickDress_Equip(key, true);
    }
    #endregion

    #region Event Handler
    /// <summary>
    /// 英雄 总数据更新 事件
    /// </summary>
    /// <param name="msg"></param>
    public static void OnHeroDetailedListReceived(GC_HeroDetailedList_Show_Msg msg)
    {
        // Each bean is matched to a cached hero by server key. A match first fires the comparison
        // callbacks against the old bean and then takes the new bean; a bean with no match becomes
        // a new HeroData. Beans whose hero template is missing are skipped entirely and are
        // neither updated nor added.
        int heroTemplateID = 0;
        int heroIndex = 0;
        // Collects only the heroes added by this message. HeroHasNewPurple is therefore checked
        // against new arrivals, not the whole roster.
        List<HeroData> watchRedPointList = new List<HeroData>();
        foreach (HeroAttributeBean bean in msg.showHeroDetailedList)
        {
            heroTemplateID = (int)bean.heroId;

            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroTemplateID);

            if (heroTemplate == null)
            {
                continue;
            }

            // Reset for each bean. If no cached key matches, the loop leaves heroIndex equal to
            // Count, and the check after the loop uses that to detect a new hero.
            heroIndex = 0;
            for (; heroIndex < heroDataList.Count; heroIndex++)
            {
                HeroData data = heroDataList[heroIndex];
                if( data.heroServerData.key == bean.key)
                {
                    //判断是否发生升级
                    if (data.heroServerData.lv < bean.lv)
                    {
                        // Runs before the bean is replaced further down, so every callback in this
                        // block receives the old bean as oldData.
                        HeroLevelUped(data.heroServerData, bean);
                    }
                    //判断星级是否提升
                    if (data.heroTmpl.star != GetHeroStarByHeroId((int)bean.heroId))
                    {
                        HeroStarUped(data.heroServerData, bean);
                    }
					// 判断英雄模板是否需刷新
					if (data.heroServerData.heroId != bean.heroId)
					{
						// The template is swapped only when the heroId changed. This has to happen
						// before CalculateHeroSortValue, which reads the reincarnation flag from
						// the template.
						data.heroTmpl = heroTemplate;
					}
                    //装备改变
                    if (bean.key == equipmentChangedHeroKey)
                    {
                        // The marker is zeroed before the callback, so another bean with the same
                        // key later in this message, or in a later message, does not fire it
                        // again.
                        equipmentChangedHeroKey = 0;
                        OnHeroEquipmentChanged(data.heroServerData, bean, equipmentChangedHeroTDAtk);
                        equipmentChangedHeroTDAtk = 0;
                    }
                    //突破
                    if (bean.key == advancedHeroHeorKey)
                    {
                        advancedHeroHeorKey = 0;
                        OnHeroAdvanced(data.heroServerData, bean);
                    }
                    //进阶
                    if (bean.key == awakenHeroKey)
                    {
                        awakenHeroKey = 0;
                        OnHeroAwakened(data.heroServerData, bean);
                    }
                    // The whole bean is replaced, so every field, including skins and skills, now
                    // comes from this message.
                    data.heroServerData = bean;
                    CalculateHeroSortValue(data);
                    break;
                }
            }

            // No cached hero has this key, so this bean is a newly obtained hero.
            if (heroIndex >= heroDataList.Count)
            {
                // Not fInd in local data, this is a new data
                HeroData d = new HeroData();
                d.heroServerData = bean;
                d.heroTmpl = heroTemplate;

                if (d.heroTmpl == null)
                {
                    Debug.LogError(string.Format("hero template id = {0} could not found", bean.heroId));
                }
                HeroFragmentTemplateVO heroFragmentTemplate = null;
                // A non-zero compoundedHeroId means a compose request is outstanding. Its fragment
                // template id is the hero id times 100.
                if (compoundedHeroId != 0)
                {
                    heroFragmentTemplate = HeroFragmentTemplateVODataCenter.GetTemplateVO(compoundedHeroId * 100, true);
                }
                if (heroFragmentTemplate != null)
                {
                    // The popup is shown when the new hero is the one being composed, or when the
                    // fragment template's herocampType is 1, in which case any new hero qualifies.
                    if (bean.heroId == compoundedHeroId || heroFragmentTemplate.herocampType == 1)
                    {
                        // Cleared so that later arrivals do not reuse this compose marker.
                        compoundedHeroId = 0;
					    OnHeroCompouned(bean);
                    }
                }
                else
                {
                    //判断UI上面是否弹可领取奖励界面如果弹窗，则也不弹获取英雄界面
                    UIPanelCtrlBase panelCity = UIPanelManagerLocal.instance.TryGetPanel("City/SignInPanel");
                    // This branch covers the case with no outstanding compose, or a missing
                    // fragment template. The popup is shown right away only if the sign-in panel
                    // is absent or inactive.
                    if (panelCity == null || (panelCity != null &&panelCity.isUIActive == false))
                    {
                        // A non-zero isInit marks a message that carries the initial roster, so no
                        // popup is shown for those heroes.
                        if (msg.isInit == 0)
                        {
                            OnHeroCompouned(bean);
                        }
                    }
                    else
                    {
                        //如果有弹窗，则将新英雄ID记录下来，然后签到界面关闭的时候，弹框
                        newGetHeroList.Add((int)bean.heroId);
                    }
                }
                

                // The sort value is computed before the hero is added. The whole list is sorted
                // once, after every bean has been merged.
                CalculateHeroSortValue(d);
                heroDataList.Add(d);
                watchRedPointList.Add(d);
            }
        }
        // Red-point checks run once per message, after all beans are merged and before the list is
        // re-sorted.
        RedPointManager.GetInstance().HeroHasNewPurple(watchRedPointList);
        RedPointManager.GetInstance().FormationHeroCouldStrength();
        RedPointManager.GetInstance().FormationHeroCouldAdvance();
        RedPointManager.GetInstance().FormationCouldSendHero();
        RedPointManager.GetInstance().FormationHeroCouldAwaken();
        // Sorts the cached heroDataList in place, in descending sortValue order.
        SortHeroList(heroDataList);

        //检测是否穿戴皮肤回调
        if (isUpdateWearSkin)
        {
            // The flag is cleared only when the skin panel exists. Otherwise it waits for a later
            // hero update.
            if (HeroSkinChangePanel.instance != null)
            {
                isUpdateWearSkin = false;
                HeroSkinChangePanel.instance.UpdateHeroInfoUI();
            }
        }
    }

    /// <summary>
    /// 回延时重构经验条
    /// </summary>
    public static void FlushStrenthedHero()
    {
        // Fires HeroStrengthed at most once per EatDrug call, because the flag is cleared right
        // after.
        if (isPlayerStrenthedHero)
        {
            HeroStrengthed();
            isPlayerStrenthedHero = false;
        }
    }

    /// <summary>
    /// 英雄分解
    /// </summary>
    /// <param name="msg"></param>
    public static void OnHeroDecomposeListReceived(GC_HeroDecomposeList_Msg msg)
    {
        // For each decomposed key, the first cached hero with that key is removed. Keys that are
        // not cached are ignored.
        int beanIndex = 0;
        foreach (HeroDecompose bean in msg.heroDecomposeList)
        {
            beanIndex = 0;
            for (; beanIndex < heroDataList.Count; beanIndex++)
            {
                HeroData data = heroDataList[beanIndex];
                if (data.heroServerData.key == bean.key)
                {
                    // Breaking right after RemoveAt keeps the loop from reading shifted indices.
                    heroDataList.RemoveAt(beanIndex);
                    break;
                }
            }
        }
        
        // Recomputes couldCompound and sortValue for every fragment, but does not re-sort the
        // fragment list.
        RecalculateDebrisSortValue();
        RedPointManager.GetInstance().FormationCouldSendHero();
    }

    /// <summary>
    /// 英雄碎片更新
    /// </summary>
    /// <param name="bean"></param>
    public static void OnHeroDebrisListReceived(List<HeroFragmentMsgBean> beanList)
    {
        // A full snapshot replaces the list, so fragments missing from beanList are gone after
        // this call.
        heroDebrisDataList.Clear();

        foreach (HeroFragmentMsgBean bean in beanList)
        {
            HeroDebrisData d = new HeroDebrisData();
            d.heroDebrisServerData = bean;
            d.heroDebrisTmpl = StaticDataCenter.GetHeroFragmentTemplate(bean.heroFragmentId);
            heroDebrisDataList.Add(d);
            // couldCompound must be decided before the sort value is computed, because
            // CalculateHeroDebrisSortValue adds its large bonus only when couldCompound is true.
            JudgeHeroDebrisCouldCompound(d);
            CalculateHeroDebrisSortValue(d);

            // A fragment with no template is still kept in the list. It has couldCompound false
            // and a sortValue that was never computed.
            if (d.heroDebrisTmpl == null)
            {
                Debug.LogError(string.Format("hero debris template id = {0} could not found", bean.heroFragmentId));
            }
        }

        RedPointManager.GetInstance().FormationHeroCouldStrength();
        RedPointManager.GetInstance().FormationHeroCouldUpGrade();
        RedPointManager.GetInstance().FormationHeroCouldAwaken();
    }
    /// <summary>
    /// 英雄技能数据更新
    /// </summary>
    /// <param name="bean"></param>
    public static void OnHeroSkillDataReceived(GC_HeroSkill_Show_Msg bean)
    {
        // Replaces the skill list of the first hero with a matching key. An unknown key changes
        // nothing, but the info panel is still notified.
        for (int i = 0; i < heroDataList.Count; i++)
        {
            if (heroDataList[i].heroServerData.key == bean.heroKey)
            {
                heroDataList[i].heroServerData.heroSkillList = bean.heroSkillList;
                break;
            }
        }

        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroDataUpdated();
        }
    }

    /// <summary>
    /// 英雄碎片数据更新 事件
    /// </summary>
    /// <param name="msg"></param>
    public static void OnUpdateDebrisList(GC_Update_HeroFragment_Info_Msg msg)
    {
        foreach (HeroFragmentMsgBean bean in msg.updateHeroFragmentList)
        {
            HeroDebrisData debrisData = null;
            // statusType 0 removes an entry by fragment id, 1 appends a new entry and 2 updates
            // the count of the entry that has the same key. Any other value is ignored.
            if (bean.statusType == 0)
            {
                // Removal matches on heroFragmentId, not on key, and only the first match is
                // removed.
                RemoveHeroDebris(bean.heroFragmentId);
                DynamicDataCenter.ReceiveData(EmDataType.FRAGMENT_IN_SLOT);
            }
            else if (bean.statusType == 1)
            {
                HeroDebrisData d = new HeroDebrisData();
                d.heroDebrisServerData = bean;
                d.heroDebrisTmpl = StaticDataCenter.GetHeroFragmentTemplate(bean.heroFragmentId);
                // Appended at the end. The list is not re-sorted here.
                heroDebrisDataList.Add(d);
                JudgeHeroDebrisCouldCompound(d);
                CalculateHeroDebrisSortValue(d);
                DynamicDataCenter.ReceiveData(EmDataType.FRAGMENT_IN_SLOT);

                if (d.heroDebrisTmpl == null)
                {
                    Debug.LogError(string.Format("hero debris template id = {0} could not found", bean.heroFragmentId));
                }
            }
            else if (bean.statusType == 2)
            {
                for (int i = 0; i < heroDebrisDataList.Count; i++)
                {
                    debrisData = heroDebrisDataList[i];
                    if (debrisData.heroDebrisServerData.key == bean.key)
                    {
                        // Only the count is copied from the bean; the other server fields of the
                        // cached entry stay as they were.
                        debrisData.heroDebrisServerData.count = bean.count;
                        JudgeHeroDebrisCouldCompound(debrisData);
                        CalculateHeroDebrisSortValue(debrisData);
                        DynamicDataCenter.ReceiveData(EmDataType.FRAGMENT_IN_SLOT);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes only the first entry with this fragment id and stops.
    /// </summary>
    private static void RemoveHeroDebris(int debrisID)
    {
        for (int i = 0; i < heroDebrisDataList.Count; i++)
        {
            if (heroDebrisDataList[i].heroDebrisServerData.heroFragmentId == debrisID)
            {
                heroDebrisDataList.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// 英雄缘分数据更新 事件
    /// </summary>
    /// <param name="bean"></param>
    public static void OnHeroFateDataReceived(GC_Update_HeroFate_Info_Msg msg)
    {
        // Outside the city, or while FormationPanel is open, the update is ignored and
        // newEnabledFateList keeps its previous value.
        if(!Main.IsInCity())
        {
            return;
        }
        if (FormationPanel.instance != null)
        {
            return;
        }
        newEnabledFateList = UIFateTriggerPanel.GetFateItemDataList(msg.updateHeroFateList);
        // An empty result is stored as null, so readers only need to check for null.
        if (newEnabledFateList.Count == 0)
        {
            newEnabledFateList = null;
        }
    }

    /// <summary>
    /// 英雄升级执行的事件
    /// </summary>
    public static void HeroLevelUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // This hook and the similar ones below forward to a panel only when it is open, and
        // otherwise do nothing.
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroLevelUp(oldData, newData);
        }
    }
    /// <summary>
    /// 英雄升星
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public static void HeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.HeroStarUped(oldData, newData);
        }
    }

    /// <summary>
    /// 英雄强化
    /// </summary>
    public static void HeroStrengthed()
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroStrengthed();
        }
    }

    /// <summary>
    /// 英雄碎片合成新英雄
    /// </summary>
    /// <param name="heroData"></param>
    public static void OnHeroCompouned(HeroAttributeBean bean)
    {
        //新手引导，是否展示新英雄
        if (BeginnersGuideLogic.IsNotShowGetNewHero())
        {
            // The beginner guide can suppress the popup. rewardCacheList and newGetHeroList are
            // then left untouched.
            return;
        }

        UIPanelCtrlBase recruitUIpanel = UIPanelManagerLocal.instance.TryGetPanel("City/RecruitUIpanel");
        if (recruitUIpanel != null && recruitUIpanel.isUIActive) //招募过程中有弹窗
        {
            return;
        }

        // OnHeroDetailedListReceived calls this before it adds the new HeroData. This check
        // therefore finds only a copy of the same heroId that was owned earlier. In that case the
        // popup is skipped and only the cached rewards are shown.
        if (IsHeroOwned_HeroID((int)bean.heroId) > 0)
        {
            if (rewardCacheList != null)
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardCacheList);
            }
            // Cleared on this path too, so the same rewards are not shown twice.
            rewardCacheList = null;
            return;
        }

        HeroData data = new HeroData();
        data.heroServerData = bean;
        // Builds a separate HeroData for display. Changes made by the popup do not touch the
        // cached hero.
        data.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)bean.heroId, true);
        UIHeroComposePanel panel = UIPanelManagerLocal.instance.OpenPanel("City/HeroComposeUIPanel") as UIHeroComposePanel;
        // The callback runs when the popup closes. It shows any cached rewards and then empties
        // newGetHeroList.
        panel.ShowHero(data, delegate
        {
            if (rewardCacheList != null)
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardCacheList);
            }
            rewardCacheList = null;
            newGetHeroList.Clear();
        });
        // While the popup is open, the list holds only this hero's id.
        newGetHeroList.Clear();
        newGetHeroList.Add((int)bean.heroId);
        // The hero is recorded as newHaremHeroId only when it has a harem template and the harem
        // function is open for the player.
        if (HaremTemplateVODataCenter.GetTemplateVO((int)bean.heroId, false) != null && RoleDataCenter.IsFunctionOpened((int)EmFunctionID.Harem))
        {
            LevelManagerCity.newHaremHeroId = (int)bean.heroId;
        }
    }

    /// <summary>
    /// 英雄装备改变
    /// </summary>
    public static void OnHeroEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData, float oldTDAtk)
    {
        // Both the info panel and the formation panel receive the old TD attack. The long marker
        // value is passed in as a float here.
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnEquipmentChanged(oldData, newData, oldTDAtk);
        }
        if (FormationPanel.instance != null)
        {
            FormationPanel.instance.OnEquipmentChanged(oldData, newData, oldTDAtk);
        }
    }

    /// <summary>
    /// 突破
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public static void OnHeroAdvanced(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroAdvanced(oldData, newData);
        }
    }

    /// <summary>
    /// 进阶
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public static void OnHeroAwakened(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Unlike the other hooks, this opens the awaken panel unconditionally, even if no hero
        // panel is currently shown.
        UIPanelManagerLocal.instance.OpenPanel("City/UIAwakeModelShowPanel", oldData, newData);
    }

    /// <summary>
    /// 英雄锁定接口回调
    /// </summary>
    /// <param name="isLock"></param>
    public static void OnHeroLock(int isLock)
    {
        if (UIHeroInfoPanel.instance != null)
        {
        }
    }

    #endregion


    #region External Access Interface
    /// <summary>
    /// 根据战报设置队伍助战信息
    /// </summary>
    /// <param name="list"></param>
    public static void SetHeroHelpListInWarhighest(List<HeroAttributeBean> list)
    {
        // A null list empties the current help list in place.
        if (list == null)
        {
            heroHelpList.Clear();
            return;
        }

        List<HeroHelpInfo> hhList = new List<HeroHelpInfo>();

        for (int i = 0; i < list.Count; i++)
        {
            HeroHelpInfo hhInfo = new HeroHelpInfo();
            // rolekey takes the hero's server key, and heroDetailed keeps the bean by reference.
            hhInfo.rolekey = list[i].key;
            hhInfo.heroDetailed = list[i];
            hhList.Add(hhInfo);
        }

        // A new list is assigned, so a list returned earlier by GetHeroHelpList keeps its old
        // entries.
        heroHelpList = hhList;
    }

    /// <summary>
    /// 英雄助战数据 接口
    /// </summary>
    /// <param name="bean"></param>
    public static void SetHeroHelpList(List<HeroHelpInfo> list = null)
    {
        if (list == null) 
        {
            heroHelpList.Clear();
            return; 
        }
        // Stores the caller's list by reference. Later changes the caller makes to it are seen
        // here.
        heroHelpList = list; 
    }

    /// <summary>
    /// 获取助战列表
    /// </summary>
    /// <returns></returns>
    public static List<HeroHelpInfo> GetHeroHelpList()
    {
        return heroHelpList;
    }

    public static HeroHelpInfo GetHeroHelpInfoByHeroId(int heroId)
    {
        // Returns the first helper whose bean has this template heroId, or null.
        foreach (HeroHelpInfo item in heroHelpList)
        {
            if (item.heroDetailed.heroId == heroId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// GetHeroData filters by camp; these ask for every hero (camp 0).
    /// </summary>
    public static class HeroDataRank
    {
        public const int RANK_All = 0;
    }

    public static class HeroQuery
    {
        public const int QUERY_NONE = 0;
    }

    /// <summary>
    /// 英雄数据  接口
    /// </summary>
    /// <returns></returns>
    public static List<HeroData> GetHeroData(int Camp = 0)
    {
        // For Camp 0 or below, the live cache is returned, and changing that list changes the
        // cache. Any other camp gets a new filtered list that leaves out heroes with no template.
        if (Camp <= 0) return heroDataList;
        List<HeroData> temp = new List<HeroData>();
        foreach (HeroData item in heroDataList)
        {
            if (item.heroTmpl == null)
            {
                continue;
            }

            if (item.heroTmpl.campType == Camp)
            {
                temp.Add(item);
            }
        }
        return temp;
    }

    public static int GetHeroDataCount()
    {
        return heroDataList.Count;
    }

    /// <summary>
    /// 根据类型和索引获取英雄
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static HeroData GetHeroDataByIndex(int index)
    {
        // An index outside 0..Count−1 returns null instead of throwing.
        if (index < 0 || index >= heroDataList.Count) return null;
        return heroDataList[index];
    }

    /// <summary>
    /// 碎片数据  接口
    /// </summary>
    /// <returns></returns>
    public static HeroDebrisData GetHeroDebrisDataByIndex(int index)
    {
        if (index < 0 || index >= heroDebrisDataList.Count) return null;
        return heroDebrisDataList[index];
    }

    public static HeroDebrisData GetHeroDebrisDataByID(int heroId)
    {
        // Matches on the fragment template's heroID and returns the first hit, or null.
        foreach (HeroDebrisData debrisData in heroDebrisDataList)
        {
            if (debrisData.heroDebrisTmpl.heroID == heroId)
            {
                return debrisData;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过HeroID获取玩家拥有的HeroData
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static long IsHeroOwned_HeroID(int heroID)
    {
        // Returns the key of the first owned hero with this template id, or 0. Callers use a value
        // above 0 as "owned".
        foreach (HeroData heroData in heroDataList)
        {
            if (heroData.heroServerData.heroId == heroID)
            {
                return heroData.heroServerData.key;
            }
        }
        return 0L;
    }

    /// <summary>
    /// 根据heroID获取，化身列表中，已拥有的英雄个数
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static bool IsHeroOwned_Reincarnation(int heroID)
    {
        // True if any owned hero's template id appears in the reincarnation chain. It is false
        // when the hero template is missing.
        List<int> allRincarnationHeroID = GetReincarnationList(heroID);
        if (allRincarnationHeroID == null)
        {
            return false;
        }
        foreach (HeroData heroData in heroDataList)
        {
            int tmp_heroID = (int)heroData.heroServerData.heroId;
            for (int i = 0; i < allRincarnationHeroID.Count; i++)
            {
                if (allRincarnationHeroID[i] == tmp_heroID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 根据HeroID，从碎片组里返回应该显示的拥有的碎片
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static HeroFragmentTemplateVO GetHeroFragmentID_Reincarnation(int heroID)
    {
        // Walks the chain in order and returns the first fragment template found at chain id times
        // 100, or null.
        if (HeroTemplateVODataCenter.instance == null)
        {
            return null;
        }
        List<int> allRincarnationHeroID = GetReincarnationList(heroID);
        if (allRincarnationHeroID == null)
        {
            return null;
        }
        for (int i = 0; i < allRincarnationHeroID.Count; i++)
        {
            int fragmentID = allRincarnationHeroID[i] * 100;
            HeroFragmentTemplateVO templateVO = HeroFragmentTemplateVODataCenter.GetTemplateVO(fragmentID, false);
            if (templateVO != null)
            {
                return templateVO;
            }
        }
        return null;
    }
    
    /// <summary>
    /// 获取化身列表
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static List<int> GetReincarnationList(int heroID)
    {
        // With a baseheroID, the chain starts at the base and follows reincarnationhero until it
        // reaches 0 or a missing template. For example, base 301 → 303 → 305 → 0 gives [301, 303,
        // 305]. Without a baseheroID, the list holds only heroID.
        HeroTemplateVO herotVO = HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
        if (herotVO == null)
        {
            return null;
        }
        List<int> allRincarnationHeroID = new List<int>();
        int heroIDTmp = 0;
        if (herotVO.baseheroID > 0)
        {
            heroIDTmp = herotVO.baseheroID;
            while (heroIDTmp > 0)
            {
                allRincarnationHeroID.Add(heroIDTmp);
                herotVO = HeroTemplateVODataCenter.GetTemplateVO(heroIDTmp, true);
                if (herotVO == null)
                {
                    break;
                }
                heroIDTmp = herotVO.reincarnationhero;
            }
        }
        else
        {
            allRincarnationHeroID.Add(heroID);
        }
        return allRincarnationHeroID;
    }
    /// <summary>
    /// 根据英雄模板id查找玩家拥有的HeroData
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static HeroData GetHeroDataByHeroId(int heroId)
    {
        foreach (HeroData heroData in heroDataList)
        {
            if (heroData.heroServerData.heroId == heroId)
            {
                return heroData;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据heroId返回玩家拥有的数量
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static int GetHeroCountByHeroId(int heroId, List<long> ignoreKeys = null)
    {
        int result = 0;
        foreach (HeroData heroData in heroDataList)
        {
            // Heroes whose key is in ignoreKeys are left out of the count.
            if (ignoreKeys != null && ignoreKeys.Contains(heroData.heroServerData.key))
            {
                continue;
            }
            if (heroData.heroServerData.heroId == heroId)
            {
                result++;
            }
        }
        return result;
    }
    /// <summary>
    /// 获取对应的英雄列表
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static List<HeroData> GetHerosByHeroId(int heroId)
    {
        // Returns null, not an empty list, when no owned hero has this id.
        List<HeroData> result = null;
        foreach (HeroData heroData in heroDataList)
        {
            if (heroData.heroServerData.heroId == heroId)
            {
                if (result == null)
                {
                    result = new List<HeroData>();
                }
                result.Add(heroData);
            }
        }
        return result;
    }

    public static int GetHeroCountByCampAndStar(int heroCamp, int heroStar, List<long> ignoreKeys = null)
    {
        int result = 0;
        foreach (HeroData heroData in heroDataList)
        {
            if (ignoreKeys!= null && ignoreKeys.Contains(heroData.heroServerData.key))
            {
                continue;
            }
            // Reads heroTmpl directly, so each cached hero is expected to have a template.
            if (heroData.heroTmpl.campType == heroCamp && heroData.heroTmpl.star == heroStar)
            {
                result++;
            }
        }
        return result;
    }

    public static int GetHeroCountByStar(int heroStar, List<long> ignoreKeys = null)
    {
        int result = 0;
        foreach (HeroData heroData in heroDataList)
        {
            if (ignoreKeys != null && ignoreKeys.Contains(heroData.heroServerData.key))
            {
                continue;
            }
            if (heroData.heroTmpl.star == heroStar)
            {
                result++;
            }
        }
        return result;
    }

    public static int GetHeroStarByHeroId(int heroId)
    {
        // Returns 0 when the template is missing.
        HeroTemplateVO template = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (template == null)
        {
            return 0;
        }
        return template.star;
    }

    public static HeroData GetHeroDataByHeroKey(long heroKey)
    {
        foreach (HeroData heroData in heroDataList)
        {
            if (heroData.heroServerData.key == heroKey)
            {
                return heroData;
            }
        }
        return null;
    }

    public static int GetHeroIndexByHeroKey(long heroKey)
    {
        for (int i = 0; i < heroDataList.Count; i++)
        {
            if (heroDataList[i].heroServerData.key == heroKey)
            {
                return i;
            }
        }
        // Returns -1 when no cached hero has this key.
        return -1;
    }

    public static int GetHeroListCount()
    { 
        if(heroDataList == null) return 0;
        return heroDataList.Count;
    }

    /// <summary>
    /// 获得英雄面板预览英雄数据状态
    /// </summary>
    /// <returns></returns>
    public static long GetPreViewHeroKey(bool lastOrNext, long curryHeroKey)
    {  //上一个或者下一个下标
        // Despite its name, lastIndex holds the previous hero's key, not an index.
        long lastIndex = 0;
        bool countFlag = false;
        for (int i = 0; i < heroDataList.Count; i++)
        {
            if (countFlag)
            {
                return heroDataList[i].heroServerData.key;
            }
            if (heroDataList[i].heroServerData.key == curryHeroKey)
            {
                if (lastOrNext)
                {
                    // With lastOrNext true, the key before the current hero is returned; with
                    // false, the key after it. For example, with keys [7, 9, 4] and current 9, the
                    // result is 7 or 4. The result is 0 at either end of the list or when the key
                    // is not found.
                    return lastIndex;
                }
                countFlag = true;
            }
            lastIndex = heroDataList[i].heroServerData.key;
        }
        return 0;
    }

    /// <summary>
    /// 获得Pvp英雄数据
    /// </summary>
    /// <returns></returns>
    public static List<HeroData> GetPvPHeroData()
    {
        List<HeroData> pvpHeroData = new List<HeroData>();
        foreach (HeroData item in heroDataList)
        {
            // Heroes are kept in cache order when ArenaDataCenter reports them as part of the PvP
            // formation.
            if (ArenaDataCenter.IsOnPvPFormation(item))
            {
                pvpHeroData.Add(item);
            }
        }
        return pvpHeroData;
    }

    /// <summary>
    /// 获取玩家拥有的碎片数据集合
    /// </summary>
    /// <returns></returns>
    public static List<HeroDebrisData> GetHeroDebrisData()
    {
        return heroDebrisDataList;
    }

    public static int GetHeroDebrisDataCount()
    {
        return heroDebrisDataList.Count;
    }

    public static int GetHeroDebrisCountByID(int id)
    {
        // Looks up by fragment id and returns its count, or 0 when the fragment is not owned.
        foreach (HeroDebrisData data in heroDebrisDataList)
        {
            if (data.heroDebrisServerData.heroFragmentId == id)
            {
                return data.heroDebrisServerData.count;
            }
        }
        return 0;
    }

    public static List<HeroDebrisData> GetCanComposeDebrisData()
    {
        List<HeroDebrisData> canComposeData = new List<HeroDebrisData>();

        for (int i = 0; i < heroDebrisDataList.Count; i++)
        {
            // Only fragments whose template star is 5 or more are considered, and of those, only
            // ones that can be compounded.
            if (heroDebrisDataList[i].heroDebrisTmpl.star < 5)
            {
                continue;
            }

            if (heroDebrisDataList[i].couldCompound)
            {
                canComposeData.Add(heroDebrisDataList[i]);
            }
        }

        return canComposeData;
    }

    public static int GetFisrtCompoundableFramentIndex()
    {
        // The index depends on the current list order, which changes only when SortHeroDebrisList
        // runs.
        for (int i = 0; i < heroDebrisDataList.Count; i++)
        {
            if (heroDebrisDataList[i].couldCompound)
            {
                return i;
            }
        }

        return -1;
    }

    public static void SortHeroList(List<HeroData> dataList)
    {
        // Sorts the cached heroDataList in place with HeroSortFunc.
        heroDataList.Sort(HeroSortFunc);
    }

    public static void SortHeroDebrisList()
    {
        heroDebrisDataList.Sort(HeroDebrisSortFunc);
    }

    public static void RecalculateDebrisSortValue()
    {
        // For each fragment, couldCompound is decided before the sort value, which depends on it.
        foreach (HeroDebrisData data in heroDebrisDataList)
        {
            JudgeHeroDebrisCouldCompound(data);
            CalculateHeroDebrisSortValue(data);
        }
    }
    public static int SortHeroByPower(HeroData heroA, HeroData heroB)
    {
        // Comparing B to A gives descending order, so the strongest hero comes first.
        return heroB.heroServerData.fightPower.CompareTo(heroA.heroServerData.fightPower);
    }
    #endregion

    #region Strange Internal Logic

    private static int HeroSortFunc(HeroData heroA, HeroData heroB)
    {
        // Descending order by sortValue.
        return heroB.sortValue.CompareTo(heroA.sortValue);
    }

    private static int HeroDebrisSortFunc(HeroDebrisData debrisA, HeroDebrisData debrisB)
    {
        return debrisB.sortValue.CompareTo(debrisA.sortValue);
    }

    private static void CalculateHeroSortValue(HeroData data)
    {
        if (data.heroTmpl != null)
        {
            // For example, fight power 52000 with reincarnation set gives a sortValue of
            // 1000052000. Such a hero ranks above every hero without reincarnation whose power is
            // below 1000000000. A missing template leaves sortValue unchanged.
            data.sortValue = data.heroServerData.fightPower;

            if(data.heroTmpl.reincarnation != 0)
            {
                data.sortValue += 1000000000;
            }
        }
    }

    private static void CalculateHeroDebrisSortValue(HeroDebrisData data)
    {
        if (data.heroDebrisTmpl != null)
        {
            // The count dominates, and the fragment id breaks ties. For example, count 30 and id
            // 10100 give 3000010100.
            data.sortValue = data.heroDebrisServerData.count * (long)100000000 + data.heroDebrisServerData.heroFragmentId;
        }

        if (data.couldCompound)
        {
            // The bonus puts every compoundable fragment ahead of every other fragment in
            // descending order.
            data.sortValue += 10000000000000;
        }
    }

    private static void JudgeHeroDebrisCouldCompound(HeroDebrisData d)
    {
        bool couldCompount = false;

        if (d.heroDebrisTmpl != null)
        {
            // Ready once count reaches the synthesis amount. Count 50 against synthesis 50 gives
            // true. A missing template gives false.
            couldCompount = d.heroDebrisServerData.count >= d.heroDebrisTmpl.synthesis;
        }

        d.couldCompound = couldCompount;
    }

    /// <summary>
    /// 根据英雄ID获取对应升星文案
    /// </summary>
    /// <param name="heroID">传入英雄ID</param>
    /// <param name="stratum">英雄当前已经升到的阶数</param>
    /// <returns></returns>
    public static List<HeroUpgradeInstruction> GetAllSkillText(int heroID, int stratum)
    {
        List<HeroUpgradeInstruction> instructionsList = new List<HeroUpgradeInstruction>();
        HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroID);
        if (heroTemplate == null)
        {
            Debug.LogError("hero template id = " + heroID + " is not found");
            return instructionsList;
        }
        HeroTemplateVO baseHeroTemplate = null;
        if (heroTemplate.baseheroID != 0)
        {
            baseHeroTemplate = StaticDataCenter.GetHeroTemplate(heroTemplate.baseheroID);
        }
        else
        {
            baseHeroTemplate = heroTemplate;
        }

        // An empty list is returned when the base template cannot be found.
        if (baseHeroTemplate == null)
        {
            Debug.LogErrorFormat("hero template id = {0} is not found", heroTemplate.baseheroID);
            return instructionsList;
        }

        // hero's own skill templateVO 
        for (HeroTemplateVO tmp = heroTemplate; tmp != null; tmp = null)
        {
            int maxStar = tmp.maxStar;
            // When reincarnationstar1 is set, steps stop just below it. For example, maxStar 10
            // and reincarnationstar1 6 give 5 steps.
            if (tmp.reincarnationstar1 > 0 && maxStar > tmp.reincarnationstar1 - 1)
            {
                maxStar = tmp.reincarnationstar1 - 1;
            }
            for (int i = 1; i <= maxStar; i ++ )
            {
                // Growup ids are the hero id times 100 plus the step. Hero 305 at step 3 looks up
                // 30503. Missing steps are skipped.
                int tmplID = tmp.heroID * 100;
                GrowupStarTemplateVO tmpGrowupStar = StaticDataCenter.GetGrowupskillTemplateVO(tmplID + i);
                if (tmpGrowupStar != null)
                {
                    HeroUpgradeInstruction tmpInfo = new HeroUpgradeInstruction();
                    tmpInfo.heroTmpl = tmp;
                    tmpInfo.growupTmpl = tmpGrowupStar;
                    // With stratum 2, steps 1 and 2 are unlocked and carry no text, step 3 is
                    // unlocking and steps above it are locked. Text is set only for steps not yet
                    // reached.
                    if (i > stratum)
                    {
                        tmpInfo.text = string.Format("{0}{1}", StormLocalization.Get(tmpGrowupStar.prompt), StormLocalization.Get(tmpGrowupStar.risingStar));
                        if (i == stratum + 1)
                        {
                            tmpInfo.status = (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKING; //即将升到的一阶
                        }
                        else
                        {
                            tmpInfo.status = (int)HERO_UPGRADE_INSTRUCTION_STATUS.LOCKED; //还未达到的阶
                        }
                    }
                    else
                    {
                        tmpInfo.status = (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKED; //已达到的阶
                    }
                    instructionsList.Add(tmpInfo);
                }    
            }
        }

        return instructionsList;
    }

    /// <summary>
    /// 根据英雄ID和升星等阶获取对应技能是否打开
    /// </summary>
    /// <param name="growSkillTemp">技能解锁表模板类</param>
    /// <param name="skillIndex">技能的Id  第几个技能1-6</param>
    /// <returns>该阶是否能使用该技能</returns>
    public static bool GetHeroSkillIsOpen(int heroId, int stepLv, int skillIndex)
    {
        HeroTemplateVO heroTempVO = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (heroTempVO == null)
        {
            return false;
        }
        // The step id is the star times 100 plus the step level. Star 4 at step 3 gives 403.
        int stepId = heroTempVO.star * 100 + stepLv;
        GrowupskillOpenTemplateVO growSkillTemp = GrowupskillOpenTemplateVODataCenter.GetTemplateVO(stepId, true);
        if (growSkillTemp == null)
        {
            return false;
        }
        return skillIsOpen(growSkillTemp, skillIndex);
    }

    private static bool skillIsOpen(GrowupskillOpenTemplateVO growSkillTemp, int skillIndex)
    {
        List<int> skillOpenList = new List<int>();

        // skillOpen is a comma-separated list of skill indices that are open.
        skillOpenList.AddRange(MUtils.SplitToIntList(growSkillTemp.skillOpen.Trim(), ','));

        //解锁的PVP技能与非PVP技能统一   让138表SkillPVP 4,5,6  对应表198 skillOpen 233,234,235
        List<int> skillPvpOpenList = MUtils.SplitToIntList(growSkillTemp.skillPVP.Trim(), ',');
        for (int sp = 0; sp < skillPvpOpenList.Count; sp++)
        {
            if (skillPvpOpenList[sp] > 0)
            {
                // Positive PvP entries are shifted by 3, so PvP skills 1–3 become indices 4–6. For
                // example, skillOpen "1,2" with skillPVP "1,0" opens [1, 2, 4].
                skillOpenList.Add(skillPvpOpenList[sp] + 3);
            }
        }

        return skillOpenList.Contains(skillIndex);
    }

    /// <summary>
    /// 根据英雄id和技能第几个技能判断是否打开  返回对应的阶级 如果英雄本阶未解锁 返回0  也就是没打开
    /// </summary>
    /// <param name="heroID"></param>
    /// <param name="skillIndex"></param>
    /// <returns></returns>
    public static int GetSkillOpenGrade(HeroTemplateVO heroTemp, int skillIndex)
    {
        if (heroTemp == null)
        {
            return 0;
        }
        int index = 0;
        // Post-increment means the first lookup uses star times 100 plus 0. Later lookups use +1,
        // +2 and so on until an id is missing. If step 0 itself is missing, the result is 0.
        GrowupskillOpenTemplateVO growSkillTemp = GrowupskillOpenTemplateVODataCenter.GetTemplateVO(heroTemp.star * 100 + index++, true);
        if (growSkillTemp == null)
        {
            return 0;
        }
        while (growSkillTemp != null)
        {
            if (skillIsOpen(growSkillTemp, skillIndex))
            {
                // Returns the rank of the lowest step that opens this skill index.
                return growSkillTemp.rank;
            }
            growSkillTemp = GrowupskillOpenTemplateVODataCenter.GetTemplateVO(heroTemp.star * 100 + index++, true);
        }
        return 0;
    }

    public static void GetHeroDifOpenSkill(int heroId, int stepLv, out int openSkillId, out int openSkillIndex)
    {
        // Both outputs stay 0 when nothing newly opens between stepLv and stepLv + 1, or when a
        // template is missing.
        openSkillId = 0;
        openSkillIndex = 0;

        HeroTemplateVO heroTempVO = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (heroTempVO == null)
        {
            return;
        }
        GrowupskillOpenTemplateVO growSkillTemp = GrowupskillOpenTemplateVODataCenter.GetTemplateVO(heroTempVO.star * 100 + stepLv, true);
        GrowupskillOpenTemplateVO growSkillTempNext = GrowupskillOpenTemplateVODataCenter.GetTemplateVO(heroTempVO.star * 100 + stepLv + 1, true);
        HeroSkillTemplateVO heroSkillVO = HeroSkillTemplateVODataCenter.GetTemplateVO(heroId, true);

        if (growSkillTemp != null && growSkillTempNext != null && heroSkillVO != null)
        {
            // 1为非PVP技能 2为PVP技能
            int type = 0;
            // 表示非PVP或者PVP技能的第几个技能
            int difNumber = 0;
            //185表 int类型
            if (growSkillTemp.skillOpen != growSkillTempNext.skillOpen)
            {
                type = (int)ItemInfo.HeroSkillType.NonPVPSkill;
                // Commas are stripped and the strings compared character by character, so each
                // entry counts as one character. For example, "1,0,0" against "1,1,0" first
                // differs at position 1, which gives difNumber 2.
                string curName = growSkillTemp.skillOpen.Trim().Replace(",", string.Empty);
                string nextName = growSkillTempNext.skillOpen.Trim().Replace(",", string.Empty);
                for (int i = 0; i < curName.Length; i++)
                {
                    if (i < nextName.Length && curName[i] != nextName[i])
                    {
                        difNumber = i + 1;
                        break;
                    }
                }
            }
            else if (growSkillTemp.skillPVP != growSkillTempNext.skillPVP)
            {
                // PvP lists are compared only when the non-PvP lists are identical.
                type = (int)ItemInfo.HeroSkillType.PVPSkill;
                string curName = growSkillTemp.skillPVP.Trim().Replace(",", string.Empty);
                string nextName = growSkillTempNext.skillPVP.Trim().Replace(",", string.Empty);
                for (int i = 0; i < curName.Length; i++)
                {
                    if (i < nextName.Length && curName[i] != nextName[i])
                    {
                        difNumber = i + 1;
                        break;
                    }
                }
            }
            //138表 SkillId
            if (type == 0 || difNumber == 0)
            {
                // Nothing opened, or the lists differ only in length.
                return;
            }
            if (type == (int)ItemInfo.HeroSkillType.NonPVPSkill)
            {
                if (difNumber == 1)
                {
                    openSkillId = heroSkillVO.skill1;
                }
                if (difNumber == 2)
                {
                    openSkillId = heroSkillVO.skill2;
                }
                if (difNumber == 3)
                {
                    openSkillId = heroSkillVO.skill3;
                }
            }
            else if (type == (int)ItemInfo.HeroSkillType.PVPSkill)
            {
                if (difNumber == 1)
                {
                    openSkillId = heroSkillVO.skillPVP1;
                }
                if (difNumber == 2)
                {
                    openSkillId = heroSkillVO.skillPVP2;
                }
                if (difNumber == 3)
                {
                    openSkillId = heroSkillVO.skillPVP3;
                }
            }
            // openSkillIndex is set even when difNumber is above 3, while openSkillId stays 0 in
            // that case.
            openSkillIndex = difNumber;
        }
    }

    public static HeroSkill GetSkillDataInHeroData(HeroData _heroData, int skillID)
    {
        if (_heroData == null)
        {
            return null;
        }
        if (_heroData.heroServerData == null)
        {
            return null;
        }
        if (_heroData.heroServerData.heroSkillList == null)
        {
            return null;
        }
        // Returns the first skill entry whose id matches, or null.
        foreach (var skillItem in _heroData.heroServerData.heroSkillList)
        {
            if (skillItem.skillId == skillID)
            {
                return skillItem;
            }
        }
        return null;
    }

    /// <summary>
    /// 判断是否可以强化英雄
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static bool CouldStrength(HeroData heroData)
    {
        if (heroData == null)
        {
            return false;
        }
        // The exp template is chosen by the hero's current level. Its material field is taken as
        // the total needed for that level.
        heroExpTemplateVO expTemplate = StaticDataCenter.GetHeroExpTemplateVO((int)heroData.heroServerData.lv);
        if (expTemplate == null)
        {
            return false;
        }
        SafeInt exp = heroData.heroServerData.exp;
        int total_exp = expTemplate.material;
        // A hero cannot be strengthened above the role's level.
        bool fullLevel = heroData.heroServerData.lv >= RoleDataCenter.roleInfoData.roleInfoBean.lv;
        // For example, material 1200 and current exp 200 need 1000 from the role's expPool.
        int exp_need = total_exp - exp;
        if (fullLevel)
        {
            return false;
        }
        if (exp_need > RoleDataCenter.roleInfoData.roleResBean.expPool)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 判断是否可以升星
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static bool CouldUpStar(HeroData heroData)
    {
        if (heroData == null)
        {
            return false;
        }
        HeroTemplateVO heroTemplate = heroData.heroTmpl;
        if (heroTemplate == null)
        {
            return false;
        }
        //use formula template
        bool isToUpStepLv = false;
        // Only heroes with canStar == 1 can move up. The limit ids are star times 1000 plus stepLv
        // times 100. Star 3 at step 2 checks 3200 and 3300.
        if (heroTemplate.canStar == 1)
        {
            heroLimitTemplateVO curLimit = heroLimitTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.star * 1000 + heroData.heroServerData.stepLv * 100, false);
            heroLimitTemplateVO nextLimit = heroLimitTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.star * 1000 + (heroData.heroServerData.stepLv + 1) * 100, false);
            // A missing next step means the hero is on its last step, and it must have reached
            // that step's grades.
            if (curLimit != null && nextLimit == null)
            {
                isToUpStepLv = heroData.heroServerData.stepLv >= curLimit.grades;
            }
        }
        if (!isToUpStepLv)
        {
            return false;
        }
        // The next star's hero must also have an up-star formula.
        formulaTemplateVO formulaTemp = GetUpstarFormulaTempData(heroTemplate.nextStar);
        if (formulaTemp == null)
        {
            return false;
        }

        return true;
    }

    private static bool IsMaterialEnough(int itemType, int itemID, int needCount)
    {
        long ownCount = 0;
        // A non-positive itemType leaves ownCount at 0, so the check passes only when needCount is
        // 0 or less.
        if (itemType > 0)
        {
            CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(itemType, itemID, true);
            ownCount = info.ownCount;
        }

        return ownCount >= needCount;
    }

    /// <summary>
    /// 判断是否可以进阶
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static bool CouldAdvance(HeroData heroData)
    {
        if (heroData == null)
        {
            return false;
        }

        HeroTemplateVO heroTemplate = heroData.heroTmpl;

        if (heroTemplate == null)
        {
            return false;
        }

        // At the configured advance cap, no further advance is possible.
        if (heroData.heroServerData.stepLv == StaticDataCenter.GetConstVO().growupAdvanceLimit)
        {
            return false;
        }

        // The next step's template is keyed by stepLv + 1, and the hero's level must reach that
        // template's level.
        GrowupAdvanceTemplateVO templateVO = GrowupAdvanceTemplateVODataCenter.GetTemplateVO(heroData.heroServerData.stepLv + 1, true);
        if (templateVO == null || heroData.heroServerData.lv < templateVO.level)
        {
            return false;
        }

        // Only the first material of the step is checked here.
        if (!IsMaterialEnough(templateVO.materialType1, templateVO.materialID1, templateVO.material1))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 判断是否可以觉醒
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static bool CouldAwaken(HeroData heroData)
    {
        if (heroData == null)
        {
            return false;
        }

        HeroTemplateVO heroTemplate = heroData.heroTmpl;

        if (heroTemplate == null)
        {
            return false;
        }

        // Heroes of star 2 or below cannot awaken.
        if (heroTemplate.star <= 2)
        {
            return false;
        }

        if (heroTemplate.baseheroID == 0 || heroTemplate.reincarnationhero == 0)
        {
            return false;
        }

        // The awaken template is keyed by the hero's own template id, and the hero's step must
        // reach its stage.
        GrowupAwakenVO templateVO = GrowupAwakenVODataCenter.GetTemplateVO(heroTemplate.heroID, true);
        if (templateVO == null)
        {
            return false;
        }

        if (heroData.heroServerData.stepLv < templateVO.stage)
        {
            return false;
        }
        //计算5个材料  是否跟英雄碎片重复
        int unspecialedHeroCount = 0;//4个位置非指定英雄需要个数
        int needFragmentOrHeroCount = 0;//需要碎片或指定英雄的为标准的格子个数
        // Each of the five slots either counts as an unspecified-hero slot or, if it names a
        // specific hero, counts as covered when the fragments or the hero are available.
        if (CouldAwaken_IsMaterialEnough(templateVO.Material1, ref unspecialedHeroCount))
        {
            needFragmentOrHeroCount += 1;
        }
        if (CouldAwaken_IsMaterialEnough(templateVO.Material2, ref unspecialedHeroCount))
        {
            needFragmentOrHeroCount += 1;
        }
        if (CouldAwaken_IsMaterialEnough(templateVO.Material3, ref unspecialedHeroCount))
        {
            needFragmentOrHeroCount += 1;
        }
        if (CouldAwaken_IsMaterialEnough(templateVO.Material4, ref unspecialedHeroCount))
        {
            needFragmentOrHeroCount += 1;
        }
        if (CouldAwaken_IsMaterialEnough(templateVO.Material5, ref unspecialedHeroCount))
        {
            needFragmentOrHeroCount += 1;
        }
        // All five slots must be covered. For example, 3 covered specific slots plus 2 unspecified
        // slots make 5 and pass on to the pool check below.
        if (needFragmentOrHeroCount + unspecialedHeroCount <5)
        {
            return false;
        }
        //检查0-4级英雄，是否重复碎片英雄中重复  多余未计算的个数 
        if (CouldAwaken_GetNonredundantHeroCount(heroTemplate.star) < unspecialedHeroCount)
        {
            return false;
        }

        return true;
    }

    //判断是否材料够 根据材料个数 返回是否否是指定的英雄或英雄碎片
    private static bool CouldAwaken_IsMaterialEnough(int itemId, ref int unspecialedHeroCount)
    {
        bool isOK = false;
        // An unspecified slot only raises the counter. It returns false so the caller does not
        // count it a second time as a covered slot.
        if(HeroAwakenMaterialCtrl.IsUnspecialedHero(itemId))
        {
            unspecialedHeroCount += 1;
            return false;
        }
        int heroFragmentId = itemId * 100;
        // The fragment template is looked up at the material id times 100.
        int needHeroFragmentCount = HeroFragmentTemplateVODataCenter.GetTemplateVO(heroFragmentId, true).synthesis;
        // The fragment count must be strictly above synthesis. With synthesis 50, 51 fragments are
        // needed; otherwise owning the hero covers the slot.
        isOK = HeroDataCenter.GetHeroDebrisCountByID(heroFragmentId) > needHeroFragmentCount;
        if (!isOK)
        {
            isOK = HeroDataCenter.GetHeroDataByHeroId(itemId) != null;
        }
        return isOK;
    }

    //获得非重复的可用材料英雄数量
    private static int CouldAwaken_GetNonredundantHeroCount(int grade)
    {
        // Owned heroes whose template star equals grade.
        List<HeroTemplateVO> heroList = new List<HeroTemplateVO>();
        for (int i = 0; i < heroDataList.Count; i++)
        {
            HeroData data = heroDataList[i];
            if (data.heroTmpl != null && data.heroTmpl.star == grade)
            {
                heroList.Add(data.heroTmpl);
            }
        }
        // Fragments that have a template and can be compounded right now.
        List<HeroDebrisData> heroDebrisList = new List<HeroDebrisData>();
        for (int i = 0; i < heroDebrisDataList.Count; i++)
        {
            HeroDebrisData data = heroDebrisDataList[i];
            if (data.heroDebrisTmpl != null && data.couldCompound)
            {
                heroDebrisList.Add(data);
            }
        }
        int redundantCount = 0;//冗余的个数
        for (int i = 0; i < heroList.Count; i++)
        {
            HeroTemplateVO tmpHeroTmp = heroList[i];
            for (int j = 0; j < heroDebrisList.Count; j++)
            {
                HeroDebrisData tmpHeroDebris = heroDebrisList[j];
                // A pair counts once when a hero's fragmentID equals a fragment template's heroID.
                if (tmpHeroTmp.fragmentID == tmpHeroDebris.heroDebrisTmpl.heroID)
                {
                    redundantCount += 1;
                    continue;
                }
            }
        }
        // For example, 3 heroes, 2 fragments and 1 overlapping pair give 4 usable materials.
        return heroList.Count + heroDebrisList.Count - redundantCount;
    }

    /// <summary>
    /// 英雄是否已经被培养过
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static bool IsHeroTrained(this HeroData heroData)
    {
        if (heroData == null) return false;

        if (heroData.heroServerData != null)
        {
            // A hero counts as trained if its level is above 1, its template star is above 0, or
            // it has any exp.
            if (heroData.heroServerData.lv > 1 || heroData.heroTmpl.star > 0 || heroData.heroServerData.exp > 0)
            {
                return true;
            }
        }

        return false;
    }

	/// <summary>
	/// 英雄是否有觉醒
	/// </summary>
    public static bool DoesHeroHasAwaken(HeroTemplateVO tmpl)
    {
        // The same condition CouldAwaken requires before it looks at the awaken template.
        return tmpl.baseheroID != 0 && tmpl.reincarnationhero != 0;
    }

    #endregion

    #region Helper Methods
    public static void Clear()
    {
        // New lists are assigned, so references handed out earlier keep the old data. The help
        // list, skin list, formula caches and other markers are not reset here.
        heroDataList = new List<HeroData>();
        heroDebrisDataList = new List<HeroDebrisData>();
        isPlayerStrenthedHero = false;
        compoundedHeroId = 0;
        newEnabledFateList = null;
        newGetHeroList.Clear();
    }

    public static string GetFateAttributeName(EmFateAttributes att)
    {
        // Any attribute not listed here gives an empty string.
        switch (att)
        { 
            case EmFateAttributes.Attack:
                return StormLocalization.Get("Id_General_Attack2");
            case EmFateAttributes.Defense:
                return StormLocalization.Get("Id_General_Defense2");
            case EmFateAttributes.HP:
                return StormLocalization.Get("Id_General_Hp3");
            case EmFateAttributes.Critical:
                return StormLocalization.Get("Id_General_Critical2");
            case EmFateAttributes.Tenacity:
                return StormLocalization.Get("Id_General_Tinacity2");
            case EmFateAttributes.Dodge:
                return StormLocalization.Get("Id_General_Dodge2");
            case EmFateAttributes.HitRate:
                return StormLocalization.Get("Id_General_HitRate2");
            case EmFateAttributes.Parry:
                return StormLocalization.Get("Id_General_Parry2");
            case EmFateAttributes.Storm:
                return StormLocalization.Get("Id_General_Storm2");
            default:
                return string.Empty;
        }
    }

    public static List<FateItemData> GetFateDatList(HeroData heroData)
    {
        List<FateItemData> list = new List<FateItemData>();

        if (heroData.heroTmpl == null)
        {
            return list;
        }

        string storyIDs = heroData.heroTmpl.storyID;
        string[] storys = null;
        string[] finishs = heroData.heroServerData.finishFateIds.Split(',');
        int storyLen = 0;
        // An empty storyID or "0" means the hero has no fates, so the list returns empty.
        if (storyIDs != string.Empty && storyIDs != "0")
        {
            storys = storyIDs.Split('|');
            storyLen = storys.Length;
        }
        FateItemData fated = null;
        for (short i = 0; i < storyLen; i++)
        {
            string story = storys[i];
            fated = new FateItemData();
            // Convert.ToInt32 throws a FormatException on an entry that is not numeric.
            fated.id = Convert.ToInt32(story);
            // finishFateIds is split on commas, and an id counts as obtained only on an exact
            // string match.
            fated.hasGot = HasGotAFate(story, finishs);
            fated.fateTmpl = StoryTemplateVODataCenter.GetTemplateVO(fated.id, true);
            list.Add(fated);
        }

        return list;
    }

    public static bool HasGotAFate(string fateId, string[] fateIdList)
    {
        foreach (string s in fateIdList)
        {
            // Uses exact ordinal equality, so " 12" does not match "12".
            if (s.Equals(fateId))
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsEquimentHasFateWithHero(int heroID, int equipmentID)
    {
        if (equipmentID <= 0)
        {
            return false;
        }

        HeroTemplateVO heroTemp = HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
        if (heroTemp == null)
        {
            return false;
        }

        // Entries that fail TryParse become 0 and are skipped.
        string[] stotyList = heroTemp.storyID.Split('|');
        for (int i = 0; i < stotyList.Length; i++)
        {
            int storyID = 0;
            Int32.TryParse(stotyList[i], out storyID);
            if (storyID > 0)
            {
                // Each of the five equipment slots is checked, and only positive ids can match.
                StoryTemplateVO storyTemp = StoryTemplateVODataCenter.GetTemplateVO(storyID, true);
                if (0 < storyTemp.equipID1 && storyTemp.equipID1 == equipmentID)
                {
                    return true;
                }
                if (0 < storyTemp.equipID2 && storyTemp.equipID2 == equipmentID)
                {
                    return true;
                }
                if (0 < storyTemp.equipID3 && storyTemp.equipID3 == equipmentID)
                {
                    return true;
                }
                if (0 < storyTemp.equipID4 && storyTemp.equipID4 == equipmentID)
                {
                    return true;
                }
                if (0 < storyTemp.equipID5 && storyTemp.equipID5 == equipmentID)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private static void InitEquipmentFateDict()
    {
        //以装备ID为key的字典
        if (equipmentFateDict != null)
        {
            return;
        }
        // Each story is filed under every positive equipment id it names. Two slots with the same
        // id file the story twice under that key.
        equipmentFateDict = new Dictionary<int, List<StoryTemplateVO>>();
        StoryTemplateVO[] stotyList = StoryTemplateVODataCenter.instance.array;
        List<StoryTemplateVO> list = null;
        for (int i = 0; i < stotyList.Length; i++)
        {
            StoryTemplateVO storyTemp = stotyList[i];
            if (storyTemp.equipID1 > 0)
            {
                if (equipmentFateDict.TryGetValue(storyTemp.equipID1, out list))
                {
                    list.Add(storyTemp);
                }
                else
                {
                    list = new List<StoryTemplateVO>();
                    list.Add(storyTemp);
                    equipmentFateDict.Add(storyTemp.equipID1, list);
                }
            }
            if (storyTemp.equipID2 > 0)
            {
                if (equipmentFateDict.TryGetValue(storyTemp.equipID2, out list))
                {
                    list.Add(storyTemp);
                }
                else
                {
                    list = new List<StoryTemplateVO>();
                    list.Add(storyTemp);
                    equipmentFateDict.Add(storyTemp.equipID2, list);
                }
            }
            if (storyTemp.equipID3 > 0)
            {
                if (equipmentFateDict.TryGetValue(storyTemp.equipID3, out list))
                {
                    list.Add(storyTemp);
                }
                else
                {
                    list = new List<StoryTemplateVO>();
                    list.Add(storyTemp);
                    equipmentFateDict.Add(storyTemp.equipID3, list);
                }
            }
            if (storyTemp.equipID4 > 0)
            {
                if (equipmentFateDict.TryGetValue(storyTemp.equipID4, out list))
                {
                    list.Add(storyTemp);
                }
                else
                {
                    list = new List<StoryTemplateVO>();
                    list.Add(storyTemp);
                    equipmentFateDict.Add(storyTemp.equipID4, list);
                }
            }
            if (storyTemp.equipID5 > 0)
            {
                if (equipmentFateDict.TryGetValue(storyTemp.equipID5, out list))
                {
                    list.Add(storyTemp);
                }
                else
                {
                    list = new List<StoryTemplateVO>();
                    list.Add(storyTemp);
                    equipmentFateDict.Add(storyTemp.equipID5, list);
                }
            }
        }
    }

    public static List<EuipmentsFatedHeroData> GetEquipmentsFatedHeros(int equipmentID)
    {
        // Builds the equipment index on the first call.
        InitEquipmentFateDict();

        List<EuipmentsFatedHeroData> list = new List<EuipmentsFatedHeroData>(10);

        List<StoryTemplateVO> storyTempList = null;
        if (equipmentFateDict.TryGetValue(equipmentID, out storyTempList) == false)
        {
            // An empty list is returned when no story uses this equipment.
            return list;
        }

        for (int i = 0; i < storyTempList.Count; i++)
        {
            StoryTemplateVO storyTemp = storyTempList[i];
            EuipmentsFatedHeroData item = new EuipmentsFatedHeroData();
            // heroID1 is a pipe-separated list of alternative heroes for the story.
            List<int> heroIDList = MUtils.GetIntArrayInString(storyTemp.heroID1, '|');
            bool found = false;
            for (int j = 0; j < heroIDList.Count; j++)
            {
                int heroID = heroIDList[j];
                long heroKey = HeroDataCenter.IsHeroOwned_HeroID(heroID);
                if (heroKey != 0)
                {
                    item.heroID = heroID;
                    item.isOwned = true;
                    item.heroKey = heroKey;
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                // When no alternative is owned, the first listed hero is reported as not owned.
                item.heroID = heroIDList[0];
                item.isOwned = false;
                item.heroKey = 0;
            }

            list.Add(item);
        }

        return list;
    }

    /// <summary>
    /// 获取与指定英雄ID剧情相关的英雄ID列表  包括指定英雄
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static List<int> GetHeroStoryList(int heroID)
    {
        HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
        List<int> result = new List<int>();
        if (heroTmpl == null)
        {
            return result;
        }
        string storyIDs = heroTmpl.storyID;

        // The hero's stories come from its pipe-separated storyID. Ids without a template are
        // skipped.
        List<int> storyIdList = MUtils.SplitToIntList(storyIDs, '|');

        foreach (int storyId in storyIdList)
        {
            //find story template
            StoryTemplateVO storyTmpl = StoryTemplateVODataCenter.GetTemplateVO(storyId, false);
            if (storyTmpl != null)
            {
                List<int> heroIdList = MUtils.SplitToIntList(storyTmpl.heroID1, '|');
                // Hero ids from all five hero lists are concatenated. Duplicates are kept, and the
                // requested hero is included only if a story lists it.
                result.AddRange(heroIdList);
                heroIdList = MUtils.SplitToIntList(storyTmpl.heroID2, '|');
                result.AddRange(heroIdList);
                heroIdList = MUtils.SplitToIntList(storyTmpl.heroID3, '|');
                result.AddRange(heroIdList);
                heroIdList = MUtils.SplitToIntList(storyTmpl.heroID4, '|');
                result.AddRange(heroIdList);
                heroIdList = MUtils.SplitToIntList(storyTmpl.heroID5, '|');
                result.AddRange(heroIdList);
            }
        }
        return result;
    }


    #endregion

    #region Wear Skin
    /// <summary>
    /// 刷新包含英雄的皮肤
    /// </summary>
    /// <param name="heroData"></param>
    public static void RefreshHeroSkinInfoList(HeroData heroData)
    {
        // Scans every skin template for one whose heroID1 or heroID2 equals the hero's template
        // id.
        heroSkinInfolist.Clear();
        for (int i = 0; i < skinTemplateVODataCenter.instance.array.Length; i++)
        {
            if (skinTemplateVODataCenter.instance.array[i].heroID1 == heroData.heroTmpl.heroID || skinTemplateVODataCenter.instance.array[i].heroID2 == heroData.heroTmpl.heroID)
            {
                //查到英雄id对应的皮肤
                HeroSkinInfo heroSkinInfo = new HeroSkinInfo();
                // The heroId field stores the hero's server key, not a template id.
                heroSkinInfo.heroId = heroData.heroServerData.key;
                heroSkinInfo.skinTemp = skinTemplateVODataCenter.instance.array[i];
                for (int j = 0; j < heroData.heroServerData.skinList.Count; j++)
                {
                    // Links the hero's server skin record if the skin is owned. If several records
                    // share the skin id, the last one wins.
                    if (heroSkinInfo.skinTemp.skinID == heroData.heroServerData.skinList[j].skinId)
                    {
                        heroSkinInfo.skinServer = heroData.heroServerData.skinList[j];
                    }
                }
                // index is the entry's position in heroSkinInfolist.
                heroSkinInfo.index = heroSkinInfolist.Count;
                heroSkinInfolist.Add(heroSkinInfo);
            }
        }
    }

    /// <summary>
    /// 刚进来的时候更新英雄皮肤数据（暂时废弃）
    /// </summary>
    /// <param name="msg"></param>
    public static void OnReceiveHeroSkinListData(GC_Show_Skin_Data_Msg msg)
    {

    }
    /// <summary>
    /// 获取穿戴的皮肤
    /// </summary>
    /// <returns></returns>
    public static HeroSkinInfo GetWearHeroSkin()
    {
        // Returns the last entry with status 1, or null when no skin is worn.
        HeroSkinInfo wheare_skinInfo = null;
        for (int i = 0; i < heroSkinInfolist.Count; i++)
        {
            if (heroSkinInfolist[i].skinServer == null) continue;
            if (heroSkinInfolist[i].skinServer.status == 1)
            {
                wheare_skinInfo = heroSkinInfolist[i];
            }
        }
        return wheare_skinInfo;
    }
    /// <summary>
    /// 响应穿戴皮肤事件
    /// </summary>
    /// <param name="msg"></param>
    public static void OnReceiveHeroWearSkinData(GC_Wear_Skin_Msg msg)
    {
        // The flag makes the next detailed hero list refresh the skin panel's hero info. The skin
        // list is updated before the hero list, and both before the UI refresh and the tip.
        HeroDataCenter.isUpdateWearSkin = true;
        UpdateSkinList(msg);
        UpdateHeroList(msg);
        if (HeroSkinChangePanel.instance != null)
        {
            HeroSkinChangePanel.instance.UpdateHeroSkinUI();
        }
        UIPopTipsManager.PopText(StormLocalization.Get("Skin_Wear_Success"), true, "ffffff");
    }
    /// <summary>
    /// 更新皮肤列表
    /// </summary>
    /// <param name="msg"></param>
    private static void UpdateSkinList(GC_Wear_Skin_Msg msg)
    {
        for (int i = 0; i < heroSkinInfolist.Count; i++)
        {
            // Entries with no server record get a new record that carries msg.skinId and status 1.
            if (heroSkinInfolist[i].skinServer == null)
            {
                heroSkinInfolist[i].skinServer = new HeroSkin();
                heroSkinInfolist[i].skinServer.skinId = msg.skinId;
                heroSkinInfolist[i].skinServer.status = 1;
            }
            else if (heroSkinInfolist[i].skinServer.skinId == msg.skinId)
            {
                // The entry for the worn skin gets status 1, and every other owned skin is set to
                // 0.
                heroSkinInfolist[i].skinServer.status = 1;
            }
            else
            {
                heroSkinInfolist[i].skinServer.status = 0;
            }
        }
    }
    /// <summary>
    /// 更新所有的HeroList
    /// </summary>
    /// <param name="msg"></param>
    private static void UpdateHeroList(GC_Wear_Skin_Msg msg)
    {
        // Only the hero whose key matches the message changes. Its matching skin gets status 1 and
        // every other skin gets 0.
        for (int i = 0; i < heroDataList.Count; i++)
        {
            if (heroDataList[i].heroServerData.key == msg.key)
            {
                HeroSkin _heroSkin = null;
                for (int j = 0; j < heroDataList[i].heroServerData.skinList.Count; j++)
                {
                    if (heroDataList[i].heroServerData.skinList[j].skinId == msg.skinId)
                    {
                        _heroSkin = heroDataList[i].heroServerData.skinList[j];
                        _heroSkin.status = 1;
                    }
                    else
                    {
                        heroDataList[i].heroServerData.skinList[j].status = 0;
                    }
                }
                // A worn skin the hero had no record for is appended as a new worn record.
                if (_heroSkin == null)
                {
                    _heroSkin = new HeroSkin();
                    _heroSkin.skinId = msg.skinId;
                    _heroSkin.status = 1;
                    heroDataList[i].heroServerData.skinList.Add(_heroSkin);
                }
            }
        }
    }

    /// <summary>
    /// 获取穿戴的皮肤在列表中的index
    /// </summary>
    /// <returns></returns>
    public static int GetWearHeroSkinIndex()
    {
        // Returns the index of the last entry with status 1, or -1.
        int skinIndex = -1;
        for (int i = 0; i < heroSkinInfolist.Count; i++)
        {
            if (heroSkinInfolist[i].skinServer == null) continue;
            if (heroSkinInfolist[i].skinServer.status == 1)
            {
                skinIndex = i;
            }
        }
        return skinIndex;
    }

    /// <summary>
    /// 获取英雄模型
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static int GetHeroModel(HeroData heroData)
    {
        // Starts from the template model. A worn skin of type 1, or one with no template, keeps
        // that model; any other worn skin supplies its own model. If several skins are worn, the
        // last one wins.
        int heroModel = heroData.heroTmpl.model;
        for (int i=0;i<heroData.heroServerData.skinList.Count;i++)
        {
            if (heroData.heroServerData.skinList[i].status == 1)
            {
                skinTemplateVO tmpSkinTmpl = skinTemplateVODataCenter.GetTemplateVO(heroData.heroServerData.skinList[i].skinId, true);
                if(tmpSkinTmpl == null)
                {
                    TDDebug.LogT(string.Format("英雄皮肤是null,英雄ID:{0},英雄名称{1}", heroData.heroTmpl.heroID, heroData.heroTmpl.name), DebugLevel.Info);
                }
                if (tmpSkinTmpl==null||tmpSkinTmpl.skinType == 1)
                {
                    heroModel = heroData.heroTmpl.model;
                }
                else
                {
                    heroModel = tmpSkinTmpl.model;
                }
            }
        }

        return heroModel;
    }

    /// <summary>
    /// 获取战军面板英雄模型
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static int GetHeroModel(TowerHeroData towerHeroData)
    {
        // Applies the same skin rule as the HeroData overload, using the tower hero's template and
        // bean.
        int heroModel = towerHeroData.heroTemp.model;
        for (int i = 0; i < towerHeroData.heroBean.skinList.Count; i++)
        {
            if (towerHeroData.heroBean.skinList[i].status == 1)
            {
                skinTemplateVO tmpSkinTmpl = skinTemplateVODataCenter.GetTemplateVO(towerHeroData.heroBean.skinList[i].skinId, true);
                if (tmpSkinTmpl == null)
                {
                    TDDebug.LogT(string.Format("英雄皮肤是null,英雄ID:{0},英雄名称{1}", towerHeroData.heroTemp.heroID, towerHeroData.heroTemp.name), DebugLevel.Info);
                }
                if (tmpSkinTmpl == null || tmpSkinTmpl.skinType == 1)
                {
                    heroModel = towerHeroData.heroTemp.model;
                }
                else
                {
                    heroModel = tmpSkinTmpl.model;
                }
            }
        }

        return heroModel;
    }

    public static skinTemplateVO GetSkinTemplateVOBySkinList(List<HeroSkin> skinList)
    {
        skinTemplateVO skinTmpl = null;

        // Only the first worn skin is considered. The result is null when no skin is worn, its
        // template is missing, or its skinType is 1.
        foreach (var item in skinList)
        {
            if (item.status == 1)
            {
                skinTmpl = skinTemplateVODataCenter.GetTemplateVO(item.skinId, true);
                if (skinTmpl != null && skinTmpl.skinType == 1)
                {
                    skinTmpl = null;
                }
                break;
            }
        }

        return skinTmpl;
    }
	#endregion


    /// <summary>
    /// 获取升星模板
    /// </summary>
    private static void InitFormulatTempData()
    {
        // Both dictionaries are recreated on each call, so every call rebuilds them from the
        // template array.
        heroCompoundDataDic = new Dictionary<int, List<formulaTemplateVO>>();
        heroUpStarDataDic = new Dictionary<int, formulaTemplateVO>();
        formulaTemplateVO[] formulaTempArr = formulaTemplateVODataCenter.instance.array;
        if (formulaTempArr != null)
        {
            foreach (formulaTemplateVO tmpFormulaTemp in formulaTempArr)
            {
                switch (tmpFormulaTemp.formulaType)
                {
                    // Compound formulas are grouped by indexType, and a formulaType not handled
                    // here is ignored.
                    case (int)HeroFormulaType.Compound:
                    {
                            if (!heroCompoundDataDic.ContainsKey(tmpFormulaTemp.indexType))
                            {
                                List<formulaTemplateVO> newData = new List<formulaTemplateVO>();
                                newData.Add(tmpFormulaTemp);
                                heroCompoundDataDic.Add(tmpFormulaTemp.indexType, newData);
                            }
                            else
                            {
                                heroCompoundDataDic[tmpFormulaTemp.indexType].Add(tmpFormulaTemp);
                            }

                            break;
                        }

                    case (int)HeroFormulaType.UpStar:
                        {
                            // Up-star formulas are keyed by heroID, and only the first formula per
                            // heroID is kept.
                            if (!heroUpStarDataDic.ContainsKey(tmpFormulaTemp.heroID))
                            {
                                heroUpStarDataDic.Add(tmpFormulaTemp.heroID, tmpFormulaTemp);
                            }
                            break;
                        }
                }

            }
        }
    
        foreach (var item in heroCompoundDataDic)
        {
            item.Value.Sort((formulaTemplateVO x, formulaTemplateVO y) => 
            {
                // The negated compare sorts each list by descending index.
                return -x.index.CompareTo(y.index);
            });
        }
    }

    /// <summary>
    /// 获取复合的对应碎片
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="heroCamp"></param>
    /// <returns></returns>
    public static formulaTemplateVO GetCompoundFormulaTempData(int heroId, int heroCamp)
    {
        // Initialization is triggered by the up-star dictionary being null. Both dictionaries are
        // rebuilt together.
        if (heroUpStarDataDic == null)
        {
            InitFormulatTempData();
        }

        // Searches the camp's list for the first formula with this heroID, or returns null.
        if (heroCompoundDataDic.ContainsKey(heroCamp) && heroCompoundDataDic[heroCamp] != null)
        {
            for (int i = 0; i < heroCompoundDataDic[heroCamp].Count; i++)
            {
                if (heroCompoundDataDic[heroCamp][i].heroID == heroId)
                {
                    return heroCompoundDataDic[heroCamp][i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 通过英雄ID，获取英雄升星需要的升星方程式
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static formulaTemplateVO GetUpstarFormulaTempData(int heroId)
    {
        if (heroUpStarDataDic == null)
        {
            InitFormulatTempData();
        }
        // Returns null when the hero has no up-star formula.
        if (heroUpStarDataDic.ContainsKey(heroId))
        {
            return heroUpStarDataDic[heroId];
        }

        return null;
    }
    /// <summary>
    /// 获取对应势力的碎片数据集
    /// </summary>
    /// <param name="camp"></param>
    /// <returns></returns>
    public static List<formulaTemplateVO> GetAllCompoundDataByCamp(int camp)
    {
        if (heroCompoundDataDic == null)
        {
            InitFormulatTempData();
        }

        if (heroCompoundDataDic != null && heroCompoundDataDic.ContainsKey(camp))
        { 
            // Returns the cached list itself, so changes the caller makes affect later lookups.
            return heroCompoundDataDic[camp];
        }
        return null;
    }

    /// <summary>
    /// 获取图鉴数据
    /// </summary>
    private static void InitHeroHandBookData()
    {
        // The dictionary is created even when the template array is null, so a failed build is not
        // retried.
        if (heroHandBookDataDic == null)
        {
            heroHandBookDataDic = new Dictionary<int, List<heroCollectTemplateVO>>();
        }
        else
        {
            return;
        }
        heroCollectTemplateVO[] heroCollectArr = heroCollectTemplateVODataCenter.instance.array;

        if (heroCollectArr != null)
        {
            // init array 
            foreach (heroCollectTemplateVO itemTemp in heroCollectArr)
            {
                if (heroHandBookDataDic.ContainsKey(itemTemp.campType))
                {
                    heroHandBookDataDic[itemTemp.campType].Add(itemTemp);
                }
                else
                {
                    List<heroCollectTemplateVO> newList = new List<heroCollectTemplateVO>();
                    newList.Add(itemTemp);
                    heroHandBookDataDic.Add(itemTemp.campType, newList);
                }
            }

            // sort array 
            foreach (var item in heroHandBookDataDic)
            {
                item.Value.Sort((heroCollectTemplateVO x, heroCollectTemplateVO y) =>
                {
                    // The negated compare sorts each camp by descending order.
                    return -x.order.CompareTo(y.order);
                });
            }
        }

    }

    /// <summary>
    /// 获得图鉴英雄数据
    /// </summary>
    /// <param name="camp"></param>
    /// <returns></returns>
    public static List<HeroTemplateVO> GetAllHandBookHeroTempListByCamp(int camp)
    {
        if (heroHandBookDataDic == null)
        {
            InitHeroHandBookData();
        }

        if (heroHandBookDataDic != null && heroHandBookDataDic.ContainsKey(camp))
        { 
            List<HeroTemplateVO> result = new List<HeroTemplateVO>();
            foreach (heroCollectTemplateVO item in heroHandBookDataDic[camp])
            {
                // Templates are added in handbook order. A missing template is added as null.
                result.Add(HeroTemplateVODataCenter.GetTemplateVO(item.heroID, true));
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// 让所有需要使用UI_Hero的地方调用
    /// </summary>
    /// <returns></returns>
    public static HeroStaticData MakeHeroStaticShowData(int heroId, int heroLv, int heroStep)
    {
        HeroTemplateVO heroTempate = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (heroTempate == null)
        {
            return null;
        }
        HeroStaticData heroStaticData = new HeroStaticData();
        heroStaticData.HeroId = heroId;
        heroStaticData.HeroTempl = heroTempate;
        heroStaticData.Lv = heroLv;
        heroStaticData.StepLv = heroStep;

        // Stats come only from the template, level growth and step growth; equipment is not
        // included.
        HeroDataCenter.GetHeroAttrs(heroId, heroStaticData.StepLv, heroStaticData.Lv, ref heroStaticData.hp, ref heroStaticData.tdAttack, ref heroStaticData.attack,
               ref heroStaticData.armor, ref heroStaticData.magicResistance, ref heroStaticData.hit, ref heroStaticData.dodge, ref heroStaticData.crit,
               ref heroStaticData.critDamage, ref heroStaticData.tenacity, ref heroStaticData.block, ref heroStaticData.storm, ref heroStaticData.realDamage, ref heroStaticData.realAvoid);

        heroStaticData.FightPower = HeroDataCenter.GetHeroPower(heroStaticData);

        return heroStaticData;
    }

    /// <summary>
    /// 英雄战力
    /// </summary>
    /// <param name="staticData"></param>
    /// <returns></returns>
    public static long GetHeroPower(HeroStaticData staticData)
    {
        if (staticData == null)
        {
            return 0;
        }
        // Weights come from constant template 1. A missing template or a null argument gives power
        // 0.
        constantTemplateVO consantTemplate = constantTemplateVODataCenter.GetTemplateVO(1, true);
        if (consantTemplate == null)
        {
            return 0;
        }
        // Each stat is cast to long before it is multiplied, so large weighted sums do not
        // overflow int.
        long sum =
            (long)staticData.hp * consantTemplate.hpdefcorrect +
            (long)staticData.attack * consantTemplate.atkcorrect +
            (long)staticData.armor * consantTemplate.pdefcorrect +
            (long)staticData.magicResistance * consantTemplate.mdefcorrect +
            (long)staticData.crit * consantTemplate.critcorrect +
            (long)staticData.hit * consantTemplate.hitcorrect +
            (long)staticData.tenacity * consantTemplate.tenacitycorrect +
            (long)staticData.dodge * consantTemplate.dodgecorrect +
            (long)staticData.realDamage * consantTemplate.damcorrect +
            (long)staticData.realAvoid * consantTemplate.undamcorrect +
            (long)staticData.block * consantTemplate.blockcorrect +
            (long)staticData.storm * consantTemplate.stormcorrect;
        // The sum is divided by fightpowercorrect and truncated. For example, hp 1000 weighted 10,
        // with all else 0 and correct 100, gives 100.
        double d_power = sum / (double)consantTemplate.fightpowercorrect;
        return (long)d_power;
    }

    /// <summary>
    /// 获得英雄面板加成
    /// </summary>
    /// <returns></returns>
    public static void GetHeroAttrs(int heroId, int heroStep, int heroLv, ref int hp, ref int tdAttack, ref int attack,
           ref int armor, ref int magicResistance, ref int hit, ref int dodge, ref int crit,
           ref int critDamage, ref int tenacity, ref int block, ref int storm, ref int realDamage, ref int realAvoid)
    {
        HeroTemplateVO heroTempalteVO = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (heroTempalteVO == null)
        {
            // With no template, the ref outputs keep whatever values the caller passed in.
            return;
        }
        double tmpHp = heroTempalteVO.hp;
        double tmpTDAttack = heroTempalteVO.TDattack;
        double tmpAttack = heroTempalteVO.attack;
        double tmpArmor = heroTempalteVO.armor;
        double tmpMagicResistance = heroTempalteVO.magicResistance;
        double tmpHit = heroTempalteVO.hit;
        double tmpDodge = heroTempalteVO.dodge;
        double tmpCrit = heroTempalteVO.crit;
        double tmpCritDamage = heroTempalteVO.critDamage;
        double tmpTenacity = heroTempalteVO.tenacity;
        double tmpBlock = heroTempalteVO.block;
        double tmpStorm = heroTempalteVO.storm;
        double tmpRealDamage = 0f;
        double tmpRealAvoid = 0f;
        
        GrowupLvTemplateVO growupLvTemplateVO = GrowupLvTemplateVODataCenter.GetTemplateVO(heroLv, true);
        if (growupLvTemplateVO != null)
        {
            tmpHp += growupLvTemplateVO.hpUp * heroTempalteVO.hp / 10000d;
            // Growth is base times up divided by 10000. For example, base attack 200 with attackUp
            // 1500 gives 200 + 30 = 230.
            tmpAttack += growupLvTemplateVO.attackUp * heroTempalteVO.attack / 10000d;
            tmpTDAttack += growupLvTemplateVO.TDattackUp * heroTempalteVO.TDattack / 10000d;
            tmpArmor += growupLvTemplateVO.armorUp * heroTempalteVO.armor / 10000d;
            tmpMagicResistance += growupLvTemplateVO.magicResistanceUp * heroTempalteVO.magicResistance / 10000d;
            tmpHit += growupLvTemplateVO.hitUp * heroTempalteVO.hit / 10000d;
            tmpDodge += growupLvTemplateVO.dodgeUp * heroTempalteVO.dodge / 10000d;
            tmpCrit += growupLvTemplateVO.critUp * heroTempalteVO.crit / 10000d;
            tmpCritDamage += growupLvTemplateVO.critDamageUp * heroTempalteVO.critDamage / 10000d;
            tmpTenacity += growupLvTemplateVO.tenacityUp * heroTempalteVO.tenacity / 10000d;
            tmpBlock += growupLvTemplateVO.blockUp * heroTempalteVO.block / 10000d;
            tmpStorm += growupLvTemplateVO.stormUp * heroTempalteVO.storm / 10000d;
        }


        // Step growth uses the template keyed by heroStep + 1, the same key CouldAdvance reads for
        // the next step.
        GrowupAdvanceTemplateVO growupAdvanceTemplateVO = GrowupAdvanceTemplateVODataCenter.GetTemplateVO(heroStep + 1, false);
        if (growupAdvanceTemplateVO != null)
        {
            tmpHp += growupAdvanceTemplateVO.hpUp * heroTempalteVO.hp / 10000d;
            tmpAttack += growupAdvanceTemplateVO.attackUp * heroTempalteVO.attack / 10000d;
            tmpTDAttack += growupAdvanceTemplateVO.TDattackUp * heroTempalteVO.TDattack / 10000d;
            tmpArmor += growupAdvanceTemplateVO.armorUp * heroTempalteVO.armor / 10000d;
            tmpMagicResistance += growupAdvanceTemplateVO.magicResistanceUp * heroTempalteVO.magicResistance / 10000d;
            tmpHit += growupAdvanceTemplateVO.hitUp * heroTempalteVO.hit / 10000d;
            tmpDodge += growupAdvanceTemplateVO.dodgeUp * heroTempalteVO.dodge / 10000d;
            tmpCrit += growupAdvanceTemplateVO.critUp * heroTempalteVO.crit / 10000d;
            tmpCritDamage += growupAdvanceTemplateVO.critUp * heroTempalteVO.critDamage / 10000d;
            tmpTenacity += growupAdvanceTemplateVO.tenacityUp * heroTempalteVO.tenacity / 10000d;
            tmpBlock += growupAdvanceTemplateVO.blockUp * heroTempalteVO.block / 10000d;
            tmpStorm += growupAdvanceTemplateVO.stormUp * heroTempalteVO.storm / 10000d;
        }

        hp = HeroDataCenter.mathRound(tmpHp);
        attack = HeroDataCenter.mathRound(tmpAttack);
        tdAttack = HeroDataCenter.mathRound(tmpTDAttack);
        armor = HeroDataCenter.mathRound(tmpArmor);
        magicResistance = HeroDataCenter.mathRound(tmpMagicResistance);
        hit = HeroDataCenter.mathRound(tmpHit);
        dodge = HeroDataCenter.mathRound(tmpDodge);
        crit = HeroDataCenter.mathRound(tmpCrit);
        critDamage = HeroDataCenter.mathRound(tmpCritDamage);
        tenacity = HeroDataCenter.mathRound(tmpTenacity);
        block = HeroDataCenter.mathRound(tmpBlock);
        storm = HeroDataCenter.mathRound(tmpStorm);
        // realDamage and realAvoid are always 0 here, because their temporary values never grow.
        realDamage = HeroDataCenter.mathRound(tmpRealDamage);
        realAvoid = HeroDataCenter.mathRound(tmpRealAvoid);
    }

    public static int GetHeroTDAttack(int heroId, int heroStep, int heroLv, long heroKey = 0)
    {
        HeroTemplateVO heroTempalteVO = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (heroTempalteVO == null)
        {
            return 0;
        }

        // Uses the same template, level and step growth as GetHeroAttrs, but for TD attack only.
        double tmpTDAttack = heroTempalteVO.TDattack;

        GrowupLvTemplateVO growupLvTemplateVO = GrowupLvTemplateVODataCenter.GetTemplateVO(heroLv, true);
        if (growupLvTemplateVO != null)
        {
            tmpTDAttack += growupLvTemplateVO.TDattackUp * heroTempalteVO.TDattack / 10000d;
        }

        GrowupAdvanceTemplateVO growupAdvanceTemplateVO = GrowupAdvanceTemplateVODataCenter.GetTemplateVO(heroStep + 1, false);
        if (growupAdvanceTemplateVO != null)
        {
            tmpTDAttack += growupAdvanceTemplateVO.TDattackUp * heroTempalteVO.TDattack / 10000d;
        }

        // With a hero key, the flat TDattack of each equipped item is added on top.
        if (heroKey > 0)
        {
            EquipDataInfo[] equipArr = BagDataCenter.GetEquipsOnHero(heroKey);
            for (int i = 0; i < equipArr.Length; i++)
            {
                if (equipArr[i] != null && equipArr[i].equipTemplateVO != null)
                {
                    tmpTDAttack += equipArr[i].equipTemplateVO.TDattack;
                }
            }
        }
        return HeroDataCenter.mathRound(tmpTDAttack);
    }

    private static int mathRound(double dou)
    {
        // Rounds half up for non-negative values: 12.5 gives 13 and 12.49 gives 12. Casting to int
        // truncates toward zero, so −2.5 gives −2.
        if ((dou - (int)dou) >= 0.5f)
        {
            return (int)dou + 1;
        }
        else
        {
            return (int)dou;
        }
    }

    public static int GetHeroMaxLevel(int heroID)
    {
        HeroTemplateVO herotVO = HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
        if (herotVO == null)
        {
            return 0;
        }
        int result = 0;
        int index = 0;
        // Limit ids are star times 1000 plus step times 100, starting at step 0. The walk stops at
        // the first missing id.
        heroLimitTemplateVO growSkillTemp = heroLimitTemplateVODataCenter.GetTemplateVO(herotVO.star * 1000 + index++ * 100, false);
        while (growSkillTemp != null)
        {
            growSkillTemp = heroLimitTemplateVODataCenter.GetTemplateVO(herotVO.star * 1000 + index++ * 100, false);
            if (growSkillTemp != null)
            {
                // Returns the levelLimit of the last step that exists. For example, star 3 with
                // 3000, 3100 and 3200 present returns 3200's value. When only step 0 exists, the
                // result stays 0.
                result = growSkillTemp.levelLimit;
            }
        }
        return result;
    }

    public static int GetHeroMaxStep(int heroID)
    {
        HeroTemplateVO herotVO = HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
        if (herotVO == null)
        {
            return 0;
        }
        int result = 0;
        int index = 0;
        heroLimitTemplateVO growSkillTemp = heroLimitTemplateVODataCenter.GetTemplateVO(herotVO.star * 1000 + index++ * 100, false);
        while (growSkillTemp != null)
        {
            growSkillTemp = heroLimitTemplateVODataCenter.GetTemplateVO(herotVO.star * 1000 + index++ * 100, false);
            if (growSkillTemp != null)
            {
                // Walks the same limit ids as GetHeroMaxLevel but returns the last existing step's
                // grades.
                result = growSkillTemp.grades;
            }
        }
        return result;
    }
}


/// <summary>
/// 皮肤信息
/// </summary>
public class HeroSkinInfo
{
    /// <summary>
    /// Holds the hero's server key, as RefreshHeroSkinInfoList fills it.
    /// </summary>
    public long heroId;
    /// <summary>
    /// Position of this entry in heroSkinInfolist.
    /// </summary>
    public int index;
    public skinTemplateVO skinTemp;
    /// <summary>
    /// Null until the skin is owned, or until a wear response fills it.
    /// </summary>
    public HeroSkin skinServer;
}
