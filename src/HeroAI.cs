/*
 * Drives one hero unit on a tower-defence battlefield, from spawn to death and rebirth. Init and
 * InitData load the hero's templates and stats from the data source that matches the current
 * battle mode, then attach a SkillAIHero. The state overrides (Born, Idle, Move, Assault,
 * AssaultBack, CastSkill, Die, Grave, Reborn) carry the hero through fighting. Melee heroes are
 * tied to their tower by `heroTemp.mobile` through the shared `towerPos`, `guardPosition` and
 * `pathFindingList`. After death, the Grave state either counts down to Reborn, which calls Init
 * again with `isReborn` set, or sends the hero out of its tower.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAI : ActorAIBase
{
    /// <summary>
    /// Offset above `towerPos` where the rebirth countdown text is shown in UpdateRebornTime.
    /// </summary>
    public static Vector3 POS_GRAVE_FIRE = new Vector3(0, 150, 0);
    public long playerKey;                             //玩家ID
    public long heroKey;                                //heroKey
    public HeroTemplateVO heroTemp;                     //英雄模板
    public HeroSkillTemplateVO heroSkillTemp;      //英雄技能模板
    /// <summary>
    /// Y angle in degrees that a ranged hero faces when battle starts. It keeps -180 unless
    /// InitAttMore derives it from the tower-to-guard direction.
    /// </summary>
    public float guardAngle = -180f;                        //镇守英雄角度
    /// <summary>
    /// Set once LevelUp has applied its boost. It blocks a second boost and makes CanLevelUp and
    /// HasResToLevelUp return false.
    /// </summary>
    public bool isLevelUp;                      //提升技能等级
    /// <summary>
    /// Centre of the melee movement leash. CheckPointInMoveRange, IsTargetInMobileRange and the
    /// grave effect's drift all measure from here.
    /// </summary>
    public Vector3 towerPos;                                //英雄摆放位置
    /// <summary>
    /// True from a JiNeng01 CastSkill until `blackScreenTime` passes. While it is set,
    /// base.UpdateCastSkill is skipped and SetAssemblePos won't start a move.
    /// </summary>
    protected bool isInSkillCastScreenEffect = false;   //全屏技能开始释放
    protected float blackScreenTime;                    //全屏技能黑幕结束时间
    /// <summary>
    /// Waypoints consumed front-first by MoveByPathFinding. PathfindingCenter.CalculatePath refills
    /// it on every new path.
    /// </summary>
    protected List<Vector3> pathFindingList = new List<Vector3>();          //寻路路径
    protected WeaponPoint weaponPoint;                  //武器点状态
    public int dataStars;                           //数据星星
    public List<HeroSkill> heroSkillList;               //英雄技能列表
    public TowerCtrl towerCtrl;                         //英雄塔脚本
    protected EffectData graveEffect;                   //墓碑火焰特效
    protected GameObject graveTipGo;                    //墓碑倒计时显示
    protected float rebornTimer;                        //墓碑倒计时计时
    /// <summary>
    /// Only a true value lets UpdateGrave run the rebirth countdown. With false, the grave ends by
    /// sending the hero out of its tower.
    /// </summary>
    private bool canRelive = false;                     //墓碑状态判断是否可以复活
    public SkillAIHero skillAiHero;
    // 逐帧处理cd
    private int framCount = 0;
    private int refreshCdEffectFram = 5;
    /// <summary>
    /// Static, so one selection effect is shared by every HeroAI and moved between heroes by
    /// ShowSelect.
    /// </summary>
    public static EffectData selectEffect;    // CD时投掷特效
    /// <summary>
    /// Extra distance past `heroTemp.mobile` that a non-forced guard point may lie and still be
    /// accepted after clamping.
    /// </summary>
    private const int MOVE_RANGE_TOLERANCE = 100;
    private const float GUARD_RANGE = 10f;
    public WarReportHero reportHero;

    protected override void Update()
    {
        base.Update();
        // The CD indicator needs the skill AI, its first skill and the no-CD effect object;
        // without any of them the CD handling below is skipped.
        if (skillAiHero == null || skillAiHero.skill1 == null || skillAiHero.NoCDEffectObj == null)
        {
            return;
        }
        // Outside the fighting phase the ready effect is stopped so it doesn't show during
        // formation or after the battle.
        if (!LevelManagerBattle.IsFighting())
        {
            if (skillAiHero.NoCDEffectObj != null)
            {
                skillAiHero.NoCDEffectObj.Stop();
            }
            return;
        }

        // Throttles the refresh: after a refresh the counter is set to 5, so five frames return
        // here and the refresh runs on every sixth frame.
        if (framCount > 0)
        {
            framCount--;
            return;
        }
        framCount = refreshCdEffectFram;

        // The ready effect plays only when the first skill's CD percent has reached 1.0.
        if (skillAiHero.skill1.activeSkillCDPercent >= 1.0f)
        {
            skillAiHero.NoCDEffectObj.PlayEffect();
        }
        else
        {
            skillAiHero.NoCDEffectObj.Stop();
        }

        // Passes the remaining CD fraction, for example 0.25 done gives 0.75. A finished CD passes
        // 1.0.
        if (skillAiHero.skill1.activeSkillCDPercent < 1.0f)
        {
            SetSkillCD(1.0f - skillAiHero.skill1.activeSkillCDPercent);
        }
        else
        {
            SetSkillCD(1.0f);
        }
    }

    // 更新cd显示
    public void SetSkillCD(float val)
    {
    }

    /// <summary>
    /// Runs when the hero dies, through EnterDie, and at any other call site. It removes the grave
    /// effects and countdown, drops the target and hides this hero's skill icon on the battle
    /// panel.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        HideGraveFire();
        attackTarget = null;
        if (UIBattleDynamicPanel.instance != null)
        {
            UIBattleDynamicPanel.instance.HideHeroSkillIcon(this);
        }
    }

    //初始化
    public void Init(long roleKey, int heroId, long herokey)
    {
        // The keys must be stored before InitData, because GetHeroAttributeBean picks its data
        // source from `playerKey` and `heroKey`.
        playerKey = roleKey;
        heroKey = herokey;
        InitData(heroId);
        // A skin model is preferred. The plain hero model is loaded only when both hero templates
        // resolved.
        if (skinTemp != null)
        {
            LoadActorAsset(skinTemp.model);
        }
        else if (heroTemp != null && heroSkillTemp != null)
        {
            LoadActorAsset(heroTemp.model);
        }

        if (skillCD != null)
        {
            skillCD.SetActive(true);
        }
        // Resets the CD display to 1.0 on every Init, including rebirth through EnterReborn.
        SetSkillCD(1.0f);
    }

    //初始化数据
    protected override void InitData(int actorId)
    {
        // Computed before the templates are reloaded. It is true on first use or when the hero id
        // changes, and that forces a full stat rebuild.
        bool init = (heroTemp == null || heroTemp.heroID != actorId) ? true : false;
        base.InitData(actorId);
        heroTemp = HeroTemplateVODataCenter.GetTemplateVO(actorId);
        heroSkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO(actorId);
        isLevelUp = false;

        // Links this actor to its per-wave record, so the report fields track this hero.
        reportHero = WaveRecord.GetHero(playerKey, heroTemp.heroID);
        report = reportHero.reportActor;
        // A new hero or a rebirth rebuilds every stat and skin. Re-initialising the same living
        // hero only recomputes attack.
        if (init || isReborn)
        {
            BuildActorInfo();
        }
        else
        {
            ResetHeroAttack();
        }
        buffManager.InitBuffMgr(this);

        // The component is looked up, or added, only once. `skillAiHero` is filled only on that
        // first pass, from the same component.
        if (skillAI == null)
        {
            skillAI = gameObject.GetComponent<SkillAIHero>();
            if (skillAI == null)
            {
                skillAI = gameObject.AddComponent<SkillAIHero>();
            }

            if (skillAiHero == null)
            {
                skillAiHero = skillAI as SkillAIHero;
            }
        }
        // Runs on every InitData, so the skill data is rebuilt after rebirth as well.
        skillAI.InitSkillData(this);

        if (heroTemp.bubbleGroupID > 0)
        {
            BubblingMgr.GetInstance().CheckTimeShowBubbling(this, 0);
        }
    }

    public void ReBuildActorinfo()
    {
        BuildActorInfo();
    }

    //从数据中心构建角色信息
    protected void BuildActorInfo()
    {
        // Template-based fields are set first. If no server data is found, the method returns and
        // the hero keeps only those base values.
        BuildActorInfoBase();
        HeroAttributeBean heroServerData = GetHeroAttributeBean();
        if (heroServerData == null)
        {
            return;
        }

        // The stats must come before BuildActorChangeInfo. That method then overrides height,
        // radius and scale from the skin when one exists.
        BuildActorInfo(heroServerData);

        skinTemp = HeroDataCenter.GetSkinTemplateVOBySkinList(heroServerData.skinList);
        BuildActorChangeInfo();

        // The artifact look is applied only when no skin was chosen.
        if (skinTemp == null)
        {
            ArtifactDataInfo artifactInfo = ArtifactDataCenter.GetArtifactOnHero(heroServerData.key);
            if (artifactInfo != null)
            {
                SetArtifactLoadInfo(artifactInfo);
            }
        }
    }

    /// <summary>
    /// Chooses the server stat record by battle mode: the club help info in club PvE, the
    /// team-fighting data in team PvE, and otherwise guide data (`playerKey` 0), the local player's
    /// hero or a helper's hero. On success it also overwrites `heroKey` with the record's key.
    /// </summary>
    public HeroAttributeBean GetHeroAttributeBean()
    {
        HeroAttributeBean heroServerData = null;
        if (Main.IsInClubPveBattle())
        {
            // A key of 0 is treated as an error in club battles, although in normal battles it
            // selects guide data.
            if (playerKey == 0)
            {
                Debug.LogError("BuildActorInfoFromClub: roleKey=0 in club battle.");
                return null;
            }

            ClubHeroHelpInfo helpInfo = ClubBattleDataCenter.GetHeroInfo(playerKey);
            if (helpInfo == null)
            {
                Debug.LogError("BuildActorInfoFromClub has no ClubHeroHelpInfo for roleKey=" + playerKey);
                return null;
            }
            heroServerData = helpInfo.heroDetailed;
        }
        else if (Main.IsInTeamFightingPveBattle())
        {
            if (playerKey == 0)
            {
                Debug.LogError("roleKey=0 in teamfighting");
                return null;
            }
            heroServerData = TeamFightingDataCenter.GetHeroServerDataByKey(playerKey);
        }
        else
        {
            if (playerKey == 0)
            {
                // `playerKey` 0 outside club and team battles takes guide data by hero id.
                heroServerData = GuideHeroDatas.GetHeroServerData(heroTemp.heroID);
            }
            else if (playerKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                // For the local player a positive `heroKey` finds the exact hero. Otherwise the
                // first match by template hero id is used.
                if (heroKey > 0)
                {
                    HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(heroKey);
                    if (heroData != null)
                    {
                        heroServerData = heroData.heroServerData;
                    }
                }
                else
                {
                    HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(heroTemp.heroID);
                    if (heroData != null)
                    {
                        heroServerData = heroData.heroServerData;
                    }
                }
            }
            else  //从PVE获得
            {
                HeroHelpInfo heroHelpInfo = HeroDataCenter.GetHeroHelpInfoByHeroId(heroTemp.heroID);
                if (heroHelpInfo != null)
                {
                    heroServerData = heroHelpInfo.heroDetailed;
                }
            }
            // Only this last branch logs a missing record. A team-fighting lookup that finds
            // nothing returns null silently.
            if (heroServerData == null)
            {
                Debug.LogError("BuildActorInfo has no HeroServerData for playerKey= " + playerKey + " heroID=" + heroTemp.heroID);
                return null;
            }
        }
        if (heroServerData != null)
        {
            heroKey = heroServerData.key;
        }
        return heroServerData;
    }

    //重新计算英雄攻击力
    private void ResetHeroAttack()
    {
        // Used when InitData reloads the same living hero: only attack is refreshed, from current
        // server level and step data.
        HeroAttributeBean heroServerData = GetHeroAttributeBean();
        if (heroServerData == null)
        {
            return;
        }
        // Daily boss battles take the server's raw attack. Every other mode recomputes it through
        // HeroDataCenter.GetHeroTDAttack.
        if (Main.gameMode != EBattleGameMode.DAILY_BOSS)
        {
            // Writing `actorInfoBackUp` too keeps the unboosted attack that LevelUp multiplies
            // from.
            actorInfoBackUp.attack = actorInfo.attack = (SafeInt)HeroDataCenter.GetHeroTDAttack(heroServerData.heroId, heroServerData.stepLv, heroServerData.lv, heroServerData.key);
        }
        else
        {
            actorInfoBackUp.attack = actorInfo.attack = heroServerData.attack;
        }
    }

    //构建基础角色信息
    protected void BuildActorInfoBase()
    {
        // Each stat is written to both `actorInfo` and `actorInfoBackUp`, so the backup holds the
        // template values for later recomputation.
        actorInfoBackUp.myId = actorInfo.myId = heroTemp.heroID;
        actorInfoBackUp.myKey = actorInfo.myKey = heroKey;

        actorHeight = heroTemp.high;
        actorSize = heroTemp.colliderRadius;

        isDizziness = 0f;
        isSilence = 0f;
        isInvisible = 0f;

        // Key frame numbers from the skill template are turned into times by
        // StaticDataCenter.GetFrameTime.
        keyTime1 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame3);

        attackEffect1 = heroSkillTemp.attackEffects1;
        attackEffect2 = heroSkillTemp.attackEffects2;
        attackEffect3 = heroSkillTemp.attackEffects3;
        soundAttack = heroSkillTemp.gongji;

        //pve  多人 名称从数据中心取
        if (Main.IsInClubPveBattle() && !isNpc)
        {
            actorInfoBackUp.name = actorInfo.name = ClubBattleDataCenter.GetHeroRoleName(playerKey);
        }
        else
        {
            actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(heroTemp.nameType);
        }

        SetType(heroTemp.heroType, 3);
        actorInfoBackUp.camp = actorInfo.camp = CampType.Hero;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = heroTemp.moveSpeed;

        // Logs a template mismatch without changing anything: melee expects warning range greater
        // than attack range, ranged expects warning range at most attack range.
        if (isMelee)
        {
            if (heroTemp.warning <= heroTemp.range)
            {
                Debug.LogError("Melee Hero(" + actorInfo.name + ") Warning Range <= Attack Range, HeroID=" + heroTemp.heroID);
            }
        }
        else
        {
            if (heroTemp.warning > heroTemp.range)
            {
                Debug.LogError("Range Hero(" + actorInfo.name + ") Warning Range > Attack Range, HeroID=" + heroTemp.heroID);
            }
        }

        actorInfoBackUp.warning = actorInfo.warning = heroTemp.warning;
        actorInfoBackUp.range = actorInfo.range = heroTemp.range;
        actorInfoBackUp.mobile = actorInfo.mobile = heroTemp.mobile;
        actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = heroTemp.colliderRadius;
        // Rebirth time from the template. EnterDie later divides it to get the grave countdown.
        actorInfoBackUp.rebornTime = actorInfo.rebornTime = heroTemp.resurrection;
        actorInfoBackUp.taunt = actorInfo.taunt = heroTemp.taunt;
        actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = heroTemp.tauntPriority;
    }

    //构建角色变换信息
    protected void BuildActorChangeInfo()
    {
        float scale = 0;
        if (skinTemp != null)
        {
            actorHeight = skinTemp.high;
            actorSize = skinTemp.colliderRadius;
            actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = skinTemp.colliderRadius;

            // A scale of 0 counts as 10000, the unscaled value. For example 12000 gives a model
            // scale of 1.2, so a height of 200 becomes 240.
            scale = skinTemp.scale == 0 ? 10000 : skinTemp.scale;
            modelScale = scale / 10000;
            actorHeight = modelScale * skinTemp.high;
        }
        else
        {
            // Without a skin this repeats the template key frames, effects and radius set in
            // BuildActorInfoBase, so these fields also reset when a skin is dropped.
            actorHeight = heroTemp.high;
            actorSize = heroTemp.colliderRadius;

            keyTime1 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame1);
            keyTime2 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame2);
            keyTime3 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame3);

            attackEffect1 = heroSkillTemp.attackEffects1;
            attackEffect2 = heroSkillTemp.attackEffects2;
            attackEffect3 = heroSkillTemp.attackEffects3;

            actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = heroTemp.colliderRadius;

            scale = heroTemp.scale == 0 ? 10000 : heroTemp.scale;
            modelScale = scale / 10000;
            actorHeight = modelScale * heroTemp.high;
        }
    }

    //刷新角色信息
    private void BuildActorInfo(HeroAttributeBean heroServerData)
    {
        // Stars, skill list, HP and combat stats come from the server record, and block value from
        // the template.
        dataStars = HeroDataCenter.GetHeroStarByHeroId(heroServerData.heroId);
        heroSkillList = heroServerData.heroSkillList;
        // HP is reset to full on both copies, so every full rebuild, including rebirth, spawns the
        // hero at maximum HP.
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = (int)heroServerData.hp;
        if (Main.gameMode != EBattleGameMode.DAILY_BOSS)
        {
            actorInfoBackUp.attack = actorInfo.attack = (SafeInt)HeroDataCenter.GetHeroTDAttack(heroServerData.heroId, heroServerData.stepLv, heroServerData.lv, heroServerData.key);
        }
        else
        {
            actorInfoBackUp.attack = actorInfo.attack = heroServerData.attack;
        }
        // The server attack speed is turned into an attack interval by StaticDataCenter.GetTime.
        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(heroServerData.attackSpeed);
        actorInfoBackUp.armor = actorInfo.armor = heroServerData.armor;
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = heroServerData.magicResistance;
        actorInfoBackUp.hit = actorInfo.hit = heroServerData.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = heroServerData.dodge;
        actorInfoBackUp.crit = actorInfo.crit = heroServerData.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = heroServerData.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = heroServerData.tenacity;
        actorInfoBackUp.block = actorInfo.block = heroServerData.block;
        actorInfoBackUp.storm = actorInfo.storm = heroServerData.storm;
        actorInfoBackUp.realDamage = actorInfo.realDamage = heroServerData.realDamage;
        actorInfoBackUp.realAvoid = actorInfo.realAvoid = heroServerData.realAvoid;
        actorInfoBackUp.blockValue = actorInfo.blockValue = heroTemp.blockValue;

        // Sets height from the hero template. BuildActorInfo() runs BuildActorChangeInfo
        // afterwards, which replaces this with the skin value when one exists.
        float scale = heroTemp.scale == 0 ? 10000 : heroTemp.scale;
        modelScale = scale / 10000;
        actorHeight = modelScale * heroTemp.high;
    }

    //初始化血条
    protected override void InitAtt()
    {
        // Tower binding, skill registration and the guide-data LevelUp happen on the first spawn
        // only, not on rebirth.
        if (!isReborn)
        {
            InitAttMore();
        }
        //设置初始朝向
        myTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);

        CreateShadow(0);
        UpdateHpSlider();
        base.InitAtt();


        // The battle phase picks the entry: an ended battle shows win or lose at once, formation
        // plays the birth, and a running fight also starts combat behaviour.
        if (LevelManagerBattle.IsEnd())
        {
            WinLose(LevelManagerBattle.isBattleWin);
        }
        else if (LevelManagerBattle.IsFormation())
        {
            StartBorn();
            EffectController.PlayEffect(4, this);
        }
        else if (LevelManagerBattle.IsFighting())
        {
            StartBorn();
            EffectController.PlayEffect(4, this);
            StartBattle();
        }
    }

    protected void InitAttMore()
    {
        // Expects the hero object to be a child of its tower. Without a TowerCtrl the hero's own
        // position serves as tower and guard point.
        towerCtrl = myTransform.parent.GetComponent<TowerCtrl>();
        if (towerCtrl != null)
        {
            towerCtrl.ResourceLoaded();
            towerPos = towerCtrl.transform.position;
            // The loaded guard point is clamped into the leash radius around `towerPos`, which
            // must be set first.
            SetGuardPosition(towerCtrl.LoadGuardPos());
            // Derives the facing from tower to guard point only when the two differ on both x and
            // z. Otherwise `guardAngle` keeps its previous value.
            if (guardPosition.x != towerPos.x && guardPosition.z != towerPos.z)
            {
                Quaternion toRotation = Quaternion.LookRotation(guardPosition - towerPos);
                guardAngle = toRotation.eulerAngles.y;
            }
        }
        else
        {
            guardPosition = towerPos = myTransform.position;
            guardAngle = -180f;
        }

        // An inactive object neither orders its skills nor registers them with the level manager.
        if (gameObject.activeInHierarchy)
        {
            skillAI.CalculateSkillOrder(this);
            //将角色注册到战场关卡信息中
            LevelManagerBattle.instance.AddHeroSkill(skillAI as SkillAIHero);
        }

        // Guide-data heroes (`playerKey` 0) receive the LevelUp boost at once.
        if (playerKey == 0)
        {
            LevelUp();
        }
    }

    /// <summary>
    /// Preloads active-skill effects and the three attack effects from the skill template so they
    /// are ready before the first use.
    /// </summary>
    protected override void InitEffect()
    {
        base.InitEffect();
        skillAI.PreloadActiveEffect();
        EffectController.PreloadEffect(this, heroSkillTemp.attackEffects1);
        EffectController.PreloadEffect(this, heroSkillTemp.attackEffects2);
        EffectController.PreloadEffect(this, heroSkillTemp.attackEffects3);
    }

    /// <summary>
    /// A forced SetAssemblePos sends a melee hero along a path to its guard point. A failure is
    /// only logged, and only when a tower exists.
    /// </summary>
    public override void StartBorn()
    {
        //近战设置到指定站位
        if (isMelee && !SetAssemblePos(guardPosition, true))
        {
            if (towerCtrl != null)
            {
                Debug.LogError("Wave:" + Main.waveID + " Tower:" + towerCtrl.towerID + " guardPosition is illegal: " + guardPosition);
            }
        }

        // Records the tower id in the wave report, or -1 for a hero without a tower.
        if (reportHero != null)
        {
            if (towerCtrl != null)
            {
                reportHero.towerIndex = (short)towerCtrl.towerID;
            }
            else
            {
                reportHero.towerIndex = -1;
            }
        }
    }

    /// <summary>
    /// Ranged heroes turn to `guardAngle` and go Idle. Melee heroes keep the state and position
    /// StartBorn gave them.
    /// </summary>
    public override void StartBattle()
    {
        //远程设置朝向
        if (!isMelee)
        {
            FaceToAngle(guardAngle);
            ChangeState(ActorStatus.Idle);
        }

        //启动无条件的被动技能
        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always);
    }

    /// <summary>
    /// Skill ids 2 and 3 from the initial configuration are mapped to the template's current ids
    /// before the hero's skill list is searched. Either skill-4 id always counts as usable, and any
    /// other id is searched unchanged. For example, an id equal to `initialSkill2` succeeds only if
    /// `skill2` is in `heroSkillList`.
    /// </summary>
    public override bool CanUseSkill(int skillId)
    {
        // 快速返回
        if (skillId <= 0 || heroSkillList == null) return false;

        // 非法技能id处理
        if (heroSkillTemp == null)
        {
            Debug.LogError("why heroAi is inited, but no heroSkillTemp");
            return false;
        }

        // 转换技能配置和技能等级无关的id
        int skillId2 = skillId;
        if (skillId == heroSkillTemp.initialSkill2)
        {
            skillId2 = heroSkillTemp.skill2;
        }
        else if (skillId == heroSkillTemp.initialSkill3)
        {
            skillId2 = heroSkillTemp.skill3;
        }
        else if (skillId == heroSkillTemp.initialSkill4 || skillId == heroSkillTemp.skill4)
        {
            return true;
        }

        // 判断英雄是否技能
        foreach (HeroSkill heroSkill in heroSkillList)
        {
            if (heroSkill.skillId == skillId2)
            {
                return true;
            }
        }

        return false;
    }

    //点击英雄事件
    public void OnMouseClickEvent()
    {
        // A click on the hero is forwarded to its tower and marks that tower as the clicked one.
        if (towerCtrl != null)
        {
            InputManager.clickTower = towerCtrl;
            towerCtrl.OnMouseClickEvent();
        }
    }

    //英雄死亡-墓碑火焰启动
    protected void ShowGraveFire()
    {
        // Plays the grave fire effect at the hero's position; UpdateGrave later drifts it toward
        // `towerPos`.
        graveEffect = EffectController.PlayEffect(16, this);
        if (graveEffect != null)
        {
            graveEffect.transform.position = myTransform.position;
        }

        EffectController.PlayEffect(5, this);
    }

    //英雄死亡-墓碑火焰关闭
    public void HideGraveFire()
    {
        // Removes both the countdown text and the fire effect, and clears the references so a
        // second call does nothing.
        if (graveTipGo != null)
        {
            BattleTipsMgr.instance.HideRebornTime(graveTipGo);
            graveTipGo = null;
        }
        if (graveEffect != null)
        {
            graveEffect.Release();
            graveEffect = null;
        }
    }

    //标示英雄可控制（冷却中）
    public void ShowSelect()
    {
        // Only melee heroes show the selection mark. The single shared effect is created on first
        // use and moved to this hero after that.
        if (!isMelee) return;

        if (selectEffect == null)
        {
            selectEffect = EffectController.PlayEffect(10, this);
        }
        else
        {
            selectEffect.SetTransform(this);
            selectEffect.gameObject.SetActive(true);
        }
    }

    //隐藏英雄控制标识（冷却结束）
    public void HideSelect()
    {
        // Deactivates the shared effect and re-parents it under the level's effect root, not this
        // hero.
        if (!isMelee || selectEffect == null) return;

        selectEffect.gameObject.SetActive(false);
        selectEffect.transform.parent = LevelInfo.GetEffectRoot();
    }

    //是否可以修炼
    public bool CanLevelUp()
    {
        // Possible only while alive and not yet levelled.
        if (!IsAlive(SkillTriggerConditions.Always)) return false;
        return !isLevelUp;
    }

    //根据等级获取需要的资源
    public int GetLevelUpRes(int lv = 0)
    {
        if (heroTemp == null) return 0;

        // Parses the '|'-separated cost list on every call and indexes it by level. With
        // "10|20|30", level 1 costs 20 and level 3 or above costs 0.
        List<int> lvupRes = MUtils.SplitToIntList(heroTemp.lvupRes, '|');
        if (lv < lvupRes.Count)
        {
            return lvupRes[lv];
        }
        else
        {
            return 0;
        }
    }

    //是否有消耗来升级
    public bool HasResToLevelUp()
    {
        if (isLevelUp) return false;
        // Checks the level-0 cost against the battle's shared hero resource. The resource isn't
        // deducted here.
        if (LevelManagerBattle.heroRes < GetLevelUpRes())
        {
            return false;
        }
        return true;
    }

    //英雄修炼
    public void LevelUp()
    {
        // Applies once. Attack is recalculated from the backup, not the current value: for
        // example, a backup of 200 with factor 15000 and divisor 10000 becomes 300.
        if (!isLevelUp)
        {
            //增加攻谦提高率
            actorInfo.attack = (SafeInt)(actorInfoBackUp.attack * constantTemplateVODataCenter.GetTemplateVO(1).artifactenhanceitemid / StaticDataCenter.GetConstVO().chance);
            isLevelUp = true;
            // The boost also starts the passive skills tied to rebirth and fires any
            // Always-triggered passives.
            skillAI.InitPassiveSkillData(SkillTriggerOpporTunities.Rebirth);
            skillAI.PreloadPassiveEffect();
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always);
            WaveRecord.instance.upLvNum++;
        }
    }

    /// <summary>
    /// The stored guard point is clamped into the leash with `force` set, so it always lands within
    /// `heroTemp.mobile` of the tower.
    /// </summary>
    public void SetGuardPosition(Vector3 pos)
    {
        guardPosition = pos;
        CheckPointInMoveRange(ref guardPosition, true);
    }

    //策划定站位
    public bool SetAssemblePos(Vector3 newGuardPos, bool force)
    {
        // Flattens the target to ground height. Only melee heroes can move, so ranged heroes
        // always get false.
        newGuardPos.y = 0.0f;
        if (isMelee)
        {
            // The range check may clamp `newGuardPos`. The path is then calculated toward the
            // clamped point.
            if (CheckPointInMoveRange(ref newGuardPos, force))
            {
                if (pathFindingList.Count > 0)
                {
                    pathFindingList.Clear();
                }
                EmPathfindingError errorCode = PathfindingCenter.CalculatePath(myTransform.position, newGuardPos, pathFindingList);
                if (errorCode == EmPathfindingError.success)
                {
                    // The guard point changes only when a path was found. Forced moves (spawn
                    // placement) play no move sound.
                    guardPosition = newGuardPos;
                    if (!force)
                    {
                        AudioMgr.PlaySound(heroSkillTemp.yidong);
                    }
                    // The Move state starts only if the hero is available, not in a full-screen
                    // skill and not stunned. The new guard point and path are kept either way.
                    if (IsAvaliable() && !isInSkillCastScreenEffect && isDizziness <= 0)
                    {
                        ChangeState(ActorStatus.Move);
                    }
                    return true;
                }
                else
                {
                    // Failed pathfinding and an out-of-range target show different localised tips.
                    UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error2"), true);
                }
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error3"), true);
            }
        }
        return false;
    }

    /// <summary>
    /// Measures the horizontal (x, z) distance from `towerPos`. A point beyond `heroTemp.mobile` is
    /// pulled back along the line to the tower, in place. With `mobile` 300, a point 350 away is
    /// clamped and accepted (350 ≤ 400 with the tolerance). A point 450 away is clamped but
    /// rejected unless `force` is set.
    /// </summary>
    private bool CheckPointInMoveRange(ref Vector3 pos, bool force)
    {
        int range = heroTemp.mobile;
        float x = pos.x - towerPos.x;
        float y = pos.z - towerPos.z;
        float squaredMagnitude = x * x + y * y;
        if (squaredMagnitude > range * range)
        {
            Vector3 direction = pos - towerPos;
            pos = towerPos + direction.normalized * heroTemp.mobile;
            if (force)
            {
                return true;
            }

            range += MOVE_RANGE_TOLERANCE;
            if (squaredMagnitude > range * range)
            {
                return false;
            }
        }
        return true;
    }

    //诞生播出
    protected override void EnterBorn()
    {
        // The weapon point is fetched before `transWeapon` is read. A weapon not flagged
        // `showOnBorn` is hidden during the birth animation.
        GetPoint(EffectPoint.Weapon);

        weaponPoint = transWeapon.GetComponent<WeaponPoint>();
        if (weaponPoint != null && !weaponPoint.showOnBorn)
        {
            transWeapon.gameObject.SetActive(false);
        }

        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1.0f);
    }

    protected override void UpdateBorn()
    {
        // When the birth animation ends, the weapon is shown again and the hero goes Idle.
        if (stateTimer >= stateDuration)
        {
            if (transWeapon != null)
            {
                transWeapon.gameObject.SetActive(true);
            }

            ChangeState(ActorStatus.Idle);
        }
    }

    //复活播出
    protected override void EnterReborn()
    {
        // `isReborn`, set in QuitGrave, makes InitData run a full stat rebuild during this Init.
        Init(playerKey, actorInfo.myId, heroKey);

        // The path is reset to a single waypoint at the guard point, for the hero's next pathed
        // move.
        pathFindingList.Clear();
        pathFindingList.Add(guardPosition);

        ChangeState(ActorStatus.Idle);
    }

    protected override void EnterIdle()
    {
        // Faces the camera outside the fighting phase. During fighting, the current facing is
        // kept.
        if (!LevelManagerBattle.IsFighting())
        {
            FaceToCamera();
        }
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
    }

    protected override void UpdateIdle()
    {
        // An invisible hero doesn't look for enemies.
        if (isInvisible > 0) return;

        LookingForEnemy();
    }

    //移动
    protected override void EnterMove()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1f);

        // Moving takes the hero out of melee engagement: it drops its target and leaves its
        // attacker lists. QuitMove allows locking again.
        isMeleeCanLock = false;//退出战斗，移出战队
        RemoveAttackTarget();  //同时失去要攻击对象
        RemoveMeleeAttacker(); //将自己从对方攻击列队中除名
    }

    protected override void UpdateMove()
    {
        // MoveByPathFinding returns true only once the path is used up, so Idle starts only on
        // arrival.
        if (MoveByPathFinding())
        {
            towerCtrl.HideHeroFlagDelay();
            if (LevelManagerBattle.IsFormation())
            {
                FaceToAngle(guardAngle);
            }
            ChangeState(ActorStatus.Idle);
        }
    }

    protected override void QuitMove()
    {
        isMeleeCanLock = true;
    }

    //Assault
    protected override void EnterAssault()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1f);
    }

    /// <summary>
    /// Melee heroes chase within the leash around `towerPos` and drop targets outside it. Ranged
    /// heroes never chase: they drop a target that leaves attack range. Either way, losing the
    /// target sends melee heroes back to their guard point and ranged heroes to Idle.
    /// </summary>
    protected override void UpdateAssault()
    {
        if (CheckTargetAvailable(20))
        {
            if (isMelee)
            {
                if (!IsTargetInMobileRange(attackTarget, towerPos))
                {
                    RemoveAttackTarget();
                }
                else if (!IsTargetInAttackRange())
                {
                    LookTo(attackTarget.myTransform.position);
                    MoveTo(attackTarget.myTransform.position);
                }
                else if (!IsTargetInAttackDirection())
                {
                    LookTo(attackTarget.myTransform.position);
                }
                else
                {
                    ChangeState(ActorStatus.Attack);
                }
            }
            else
            {
                if (!IsTargetInAttackRange())
                {
                    RemoveAttackTarget();
                }
                else if (!IsTargetInAttackDirection())
                {
                    LookTo(attackTarget.myTransform.position);
                }
                else
                {
                    ChangeState(ActorStatus.Attack);
                }
            }
        }

        if (attackTarget == null)
        {
            if (isMelee)
            {
                ChangeState(ActorStatus.AssaultBack);
            }
            else
            {
                ChangeState(ActorStatus.Idle);
            }
        }
    }

    //AssaultBack
    protected override void EnterAssaultBack()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1f);
    }

    protected override void UpdateAssaultBack()
    {
        // A true result from MoveTo counts as arrival at the guard point. The hero then looks for
        // a new enemy before falling back to Idle.
        if (MoveTo(guardPosition))
        {
            if (!LookingForEnemy())
            {
                ChangeState(ActorStatus.Idle);
            }
        }
        else
        {
            LookTo(guardPosition);
        }
    }

    //攻击间隙
    protected override void NextAttack()
    {
        // Between attacks, a valid target is attacked again or chased. A melee hero gets a new
        // path toward it first.
        if (CheckTargetAvailable(20))
        {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection())
            {
                ChangeState(ActorStatus.Attack);
            }
            else
            {
                if (isMelee)
                {
                    PathfindingCenter.CalculatePath(myTransform.position, attackTarget.myTransform.position, pathFindingList);
                }
                ChangeState(ActorStatus.Assault);
            }
        }
        else
        {
            // Without a target, a melee hero away from its guard point walks back. Otherwise the
            // hero searches for enemies and idles if it finds none.
            if (isMelee && !InGuardPosition())
            {
                ChangeState(ActorStatus.AssaultBack);
            }
            else
            {
                if (!LookingForEnemy())
                {
                    ChangeState(ActorStatus.Idle);
                }
            }
        }
    }

    //施放技能
    protected override void EnterCastSkill()
    {
        // The animation length becomes the state duration. Only the JiNeng01 animation plays the
        // skill voice.
        stateDuration = actorAnim.PlayAni(skillAnimType, 1.0f);
        if (skillAnimType == AniType.JiNeng01)
        {
            AudioMgr.PlaySound(heroSkillTemp.jineng);
        }
    }

    protected override void UpdateCastSkill()
    {
        if (CheckTargetAvailable(ATTACK_MORE_RANGE))
        {
            LookTo(attackTarget.myTransform.position);
        }

        // During a full-screen skill, normal cast handling waits until `stateTimer` passes
        // `blackScreenTime`. Then the screen effect is turned off.
        if (isInSkillCastScreenEffect)
        {
            //屏幕闪光时间到，关闭屏闪效果，重新回到待机
            if (stateTimer > blackScreenTime)
            {
                skillAnimType = AniType.None;
                isInSkillCastScreenEffect = false;
                LevelManagerBattle.instance.CastSkillScreenEffects(this, false);
            }
        }
        else
        {
            base.UpdateCastSkill();
        }
    }

    protected override void QuitCastSkill()
    {
        // Turns off a screen effect still running when the state ends early, so the level isn't
        // left darkened.
        if (isInSkillCastScreenEffect)
        {
            skillAnimType = AniType.None;
            isInSkillCastScreenEffect = false;
            LevelManagerBattle.instance.CastSkillScreenEffects(this, false);
        }
    }

    //死亡
    protected override void EnterDie()
    {
        base.EnterDie();
        stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1.0f);
        AudioMgr.PlaySound(heroSkillTemp.siwang);

        // Clear runs after the death animation and sound start. It removes the target and skill
        // icon before the grave phase.
        Clear();

        // The grave countdown is the template rebirth time divided by ATTACK_MORE_RANGE.
        rebornTimer = actorInfo.rebornTime / ATTACK_MORE_RANGE;
        if (skillAI.skill1 != null)
        {
            // The first skill's CD restarts on death, and its CD display is hidden until Init
            // shows it again.
            skillAI.skill1.StartSkillCD();
        }
        if (skillCD != null)
        {
            skillCD.SetActive(false);
        }
        if (towerCtrl != null)
        {
            towerCtrl.HideHeroFlagDelay();
        }
    }

    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Grave);
        }
    }

    //墓碑
    protected override void EnterGrave()
    {
        // The hero model is hidden. Only the fire effect, and during a rebirth countdown the timer
        // text, mark the grave.
        HideActorObject();

        stateDuration = rebornTimer;
        ShowGraveFire();
    }

    protected override void UpdateGrave()
    {
        if (graveEffect != null)
        {
            // The fire drifts toward the tower at 200 units per second of frame time.
            graveEffect.transform.position = Vector3.MoveTowards(graveEffect.transform.position, towerPos, 200 * Time.deltaTime);
        }

        // Without rebirth, the grave ends when the fire reaches the tower: the hero disappears and
        // leaves its tower.
        if (!canRelive)
        {
            if (graveEffect.transform.position == towerPos)
            {
                ChangeState(ActorStatus.Disappear);
                HeroDieOutTower();
            }
            return;
        }

        UpdateRebornTime();
        // When the countdown reaches zero the hero enters Reborn, which reloads it through Init.
        if (rebornTimer <= 0)
        {
            ChangeState(ActorStatus.Reborn);
            return;
        }
    }

    protected override void QuitGrave()
    {
        // Set here so that the Init call in EnterReborn does a full rebuild. Grave visuals are
        // removed at the same time.
        isReborn = true;
        HideGraveFire();
    }

    private void UpdateRebornTime()
    {
        rebornTimer -= Time.deltaTime;
        //复活倒计时飘字
        if (BattleTipsMgr.instance != null)
        {
            // Shows the whole seconds left, rounded up: 2.3 shows 3 and 0.4 shows 1. The returned
            // object is reused next frame.
            graveTipGo = BattleTipsMgr.instance.ShowRebornTime(towerPos + POS_GRAVE_FIRE, (int)(rebornTimer + 1), graveTipGo);
        }
    }

    private void HeroDieOutTower()
    {
        // Only while fighting, and only if the tower reports the hero as removed, is the battle
        // panel's hero grid refreshed.
        if (towerCtrl && LevelManagerBattle.IsFighting() && LevelTowerHero.HeroOut(towerCtrl))
        {
            UIBattlePanel.instance.RefreshHeroGrid();
        }
    }

    private bool InGuardPosition()
    {
        Vector3 between = myTransform.position - guardPosition;
        // Within 10 units horizontally of the guard point, compared squared as 100.
        return between.x * between.x + between.z * between.z <= 100;
    }

    //播放攻击动画
    public override void CastSkill(AniType type, SkillManager skill)
    {
        // The skill's trigger condition, or Always when it has none, decides whether the hero
        // counts as alive for this cast.
        SkillTriggerConditions condition = SkillTriggerConditions.Always;
        if (skill.skillTriggerTemp != null)
        {
            condition = (SkillTriggerConditions)skill.skillTriggerTemp.condition;
        }

        if (!IsAlive(condition)) return;

        // JiNeng01 is the full-screen cast: it stores the blackout time, enters CastSkill and
        // turns the level's screen effect on.
        if (type == AniType.JiNeng01)
        {
            blackScreenTime = StaticDataCenter.GetTime(skill.skillCtrlTemp.blackTime);
            skillAnimType = type;
            ChangeState(ActorStatus.CastSkill);

            isInSkillCastScreenEffect = true;
            EffectData effectData = EffectController.PlayEffectRelease(17, myTransform.position);
            LevelManagerBattle.instance.CastSkillScreenEffects(this, true);
            if (effectData != null)
                LevelManagerBattle.instance.SetCastSkillEffects(effectData.transform);
        }
        else
        {
            // Other animations don't restart a cast already in progress.
            if (curState != ActorStatus.CastSkill)
            {
                skillAnimType = type;
                ChangeState(ActorStatus.CastSkill);
            }
        }
    }

    /// <summary>
    /// Returns false while a stunned hero waits or a melee hero is still walking. It returns true
    /// when no waypoints remain, and ranged heroes always get true. A reached waypoint is removed,
    /// and the next one is used on the next frame.
    /// </summary>
    public bool MoveByPathFinding()
    {
        if (isDizziness > 0)
        {
            return false;
        }

        if (isMelee && pathFindingList.Count > 0)
        {
            LookTo(pathFindingList[0]);
            if (MoveTo(pathFindingList[0]))
            {
                pathFindingList.RemoveAt(0);
            }
            return false;
        }

        return true;
    }

    public override bool CanAttack(ActorAIBase targetActor)
    {
        // Melee heroes may only target actors inside their leash around `towerPos`. Base checks
        // apply after that.
        if (isMelee && !IsTargetInMobileRange(targetActor, towerPos)) return false;
        return base.CanAttack(targetActor);
    }

    public override bool AttackOrAssault()
    {
        // A target in range and in front is attacked at once. Otherwise the hero tries to close in
        // while the target is in alert range.
        if (IsTargetInAttackRange() && IsTargetInAttackDirection())
        {
            ChangeState(ActorStatus.Attack);
            return true;
        }

        if (IsTargetInAlertRange(attackTarget))
        {
            if (isMelee)
            {
                if (IsTargetInMobileRange(attackTarget, towerPos))
                {
                    EmPathfindingError errorCode = PathfindingCenter.CalculatePath(myTransform.position, attackTarget.myTransform.position, pathFindingList);
                    if (errorCode == EmPathfindingError.success)
                    {
                        ChangeState(ActorStatus.Assault);
                        return true;
                    }
                    else if (errorCode == EmPathfindingError.failed_outOfRoad)
                    {
                        if (attackTarget.curState == ActorStatus.Idle || attackTarget.curState == ActorStatus.Attack)
                        {
                            attackTarget.ChangeState(ActorStatus.MovePos);
                            UnityEngine.Debug.Log("err == EmPathfindingError.failed_outOfRoad");
                        }
                    }
                }
            }
            else
            {
                // Ranged heroes enter Assault without pathfinding. UpdateAssault drops the target
                // again if it isn't in attack range.
                ChangeState(ActorStatus.Assault);
                return true;
            }
        }

        // Every path that doesn't attack or chase clears the target and returns false.
        RemoveAttackTarget();
        return false;
    }

    //画技能计算范围
    public void DrawSkillRangCircle()
    {
    }

    //隐藏技能计算范围
    public void HidSkillRangCircle()
    {
    }
}
