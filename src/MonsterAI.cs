/*
 * Runs an enemy monster's behaviour as a state machine on top of ActorAIBase, from spawn through
 * walking, fighting and portals to escape or death. Init reads the monster template through
 * InitData, scales its stats for the battle mode and then loads the model; InitAtt then starts the
 * monster in Born, Idle or an already set Hang state. While moving, a Pathfinding instance
 * supplies position and distance. curPathDistance only grows, and percentDistanceOnPath fires
 * OnPathPercent passive triggers as whole percents are crossed. Skill casting adds an optional
 * pre-cast bar and a three-phase a/b/c animation. Death, escape at an end point and fading out all
 * end in LevelManagerBattle calls.
 */
using UnityEngine;

/// <summary>
/// 怪物AI
/// </summary>
public class MonsterAI : ActorAIBase {
    /// <summary>
    /// Used by FallGround, where it is multiplied by Time.deltaTime, so it is a distance per
    /// second.
    /// </summary>
    public const float FALL_SPEED = 800f; //下落速度

    /// <summary>
    /// 怪物数据对象，只读
    /// </summary>
    public MonsterTemplateVO enemyTemp;
    /// <summary>
    /// 路径API对象
    /// </summary>
    public Pathfinding pathFinding;
    /// <summary>
    /// 当前沿路径行进距离
    /// </summary>
    public float curPathDistance;
    /// <summary>
    /// 下一个导航位置点
    /// </summary>
    Vector3 nextPathPosition;
    /// <summary>
    /// 沿路径走路的百分比距离
    /// </summary>
    int percentDistanceOnPath;
    /// <summary>
    /// 出生时的等待时间，倒计时
    /// </summary>
    float birthIdleTime;
    /// <summary>
    /// Set to 0 in InitData, and ShiftShape only moves it from 0 to 1.
    /// </summary>
    int shapeShift;
    /// <summary>
    /// 召唤主人
    /// </summary>
    public MonsterAI summoner;
    #region 传送门相关
    bool isPortalArrived;//是否已到传送目标点
    float portalDistance;//传送需行走的路程距离
    float portalSpeed;//传送速度
    /// <summary>
    /// Measured against stateTimer: portal movement begins once the state has run this long, and
    /// portalTime is the span over which portalDistance is covered.
    /// </summary>
    float portalStartTime;//开始传送的时间
    float portalTime;//传送时间
    #endregion
    #region ABC动作相关的处理
    private const char PLAY_ANI_NONE = ' ';
    private const char PLAY_ANI_A = 'a';
    private const char PLAY_ANI_B = 'b';
    private const char PLAY_ANI_C = 'c';
    /// <summary>
    /// Tracks the skill animation phase: a plays once, b holds while the skill is still casting, c
    /// plays after casting stops, and none means a plain single animation.
    /// </summary>
    private char playingAniABC;
    #endregion

    #region 无限波次技能
    /// <summary>
    /// Pre-cast length in seconds. It is above zero only while the cast bar is showing, and it is
    /// reset to 0 when that time has passed or in QuitCastSkill.
    /// </summary>
    float preCastSkillTime;
    /// <summary>
    /// Warning effect shown on the skill's target during pre-cast; it is stopped and cleared in the
    /// same places that reset preCastSkillTime.
    /// </summary>
    EffectData castWarningEffect;
    #endregion

    /// <summary>
    /// boss播放死亡特效中
    /// </summary>
    bool isBossPlayDieEffect;

    /// <summary>
    /// 战报怪物数据对象
    /// </summary>
    public WarReportMonster reportMonster;

    /// <summary>
    /// 关卡编辑器用，释放怪物对象
    /// </summary>
    /// <param name="destroyModel"></param>
    public override void Release(bool destroyModel = false) {
        // With pathFinding cleared, the next InitPath call builds a fresh Pathfinding instance.
        pathFinding = null;
        base.Release(destroyModel);
    }

    public override void Clear() {
        base.Clear();
        summoner = null;
    }

    /// <summary>
    /// 初始化怪物
    /// </summary>
    /// <param name="monsterId"></param>
    /// <param name="birthTime">延迟时间，毫秒</param>
    public void Init(int monsterId, int birthTime = 0) {
        // birthTime is in milliseconds and is converted by GetTime. The result only counts down in
        // UpdateBorn and UpdateIdle, and only while fighting.
        birthIdleTime = StaticDataCenter.GetTime(birthTime);
        // The template must be read before the model load, because the model name comes from
        // enemyTemp; with no template, no model is loaded.
        InitData(monsterId);
        if (enemyTemp != null) {
            LoadActorAsset(enemyTemp.model);
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="actorId"></param>
    protected override void InitData(int actorId) {
        base.InitData(actorId);
        enemyTemp = StaticDataCenter.GetMonsterTemplate(actorId);
        if (enemyTemp != null) {
            // Any positive boss value marks a boss. This drives the boss info panel, the boss cast
            // slider type and the boss death calls.
            isBoss = enemyTemp.boss > 0;
        }
        // Links this actor to the wave's battle-report record; ReportDie later writes survival
        // times into it.
        reportMonster = WaveRecord.GetMonster(actorId);
        report = reportMonster.reportActor;
        BuildActorInfo();

        // An existing SkillAIBoss is reused so that re-initialising the same GameObject does not
        // stack components.
        skillAI = gameObject.GetComponent<SkillAIBoss>();
        if (skillAI == null) {
            skillAI = gameObject.AddComponent<SkillAIBoss>();
        }
        skillAI.InitSkillData(this);
        buffManager.InitBuffMgr(this);
        shapeShift = 0;
    }

    /// <summary>
    /// 构造角色数据
    /// </summary>
    protected void BuildActorInfo() {
        // Without a template, actorInfo and its backup keep whatever values they already had.
        if (enemyTemp == null) {
            return;
        }
        if (!string.IsNullOrEmpty(enemyTemp.nameID)) {
            // Each stat is written to actorInfo and actorInfoBackUp with the same value, so both
            // start out identical.
            actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(enemyTemp.nameID);
        }
        actorInfoBackUp.myId = actorInfo.myId = enemyTemp.monsterID;
        this.SetType(enemyTemp.monsterType, enemyTemp.target);
        actorInfo.camp = actorInfoBackUp.camp = CampType.ENEMY;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = enemyTemp.moveSpeed;
        actorInfoBackUp.warning = actorInfo.warning = enemyTemp.warning;
        actorInfoBackUp.range = actorInfo.range = enemyTemp.range;
        actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = enemyTemp.colliderRadius;

        #region 属性倍率属性修改
        // In elite battles each stat is first scaled by a percent ratio, then, if the
        // MonsterWeaken event is active, by spEvent in ten-thousandths. For example, hp 5000 with
        // ratio 150 gives 7500, and spEvent 8000 gives 7500*8000/10000 = 6000. Integer division
        // truncates at each step.
        long value = enemyTemp.hp;
        if (Main.battleType == BattleType.ELITE_BATTLE) {
            value = value * Singleton<EliteCopyManager>.Instance.GetCurryHpRatio() / 100;
            int spEvent = Singleton<EliteCopyManager>.Instance.GetEliteSpecialEvent(EnumEliteCopySpecialEvent.MonsterWeaken);
            if (spEvent > 0)
                actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = (SafeLong)(value * spEvent / 10000);
            else
                actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = (SafeLong)value;

            // Attack, armor and magic resistance follow the same two-step scaling as hp, each with
            // its own ratio.
            value = enemyTemp.attack;
            value = value * Singleton<EliteCopyManager>.Instance.GetCurryAtkRatio() / 100;
            if (spEvent > 0)
                actorInfoBackUp.attack = actorInfo.attack = (SafeInt)((int)value * spEvent / 10000);
            else
                actorInfoBackUp.attack = actorInfo.attack = (SafeInt)value;

            value = enemyTemp.armor;
            value = value * Singleton<EliteCopyManager>.Instance.GetCurryArmorRatio() / 100;
            if (spEvent > 0)
                actorInfoBackUp.armor = actorInfo.armor = (SafeInt)((int)value * spEvent / 10000);
            else
                actorInfoBackUp.armor = actorInfo.armor = (SafeInt)value;

            value = enemyTemp.magicResistance;
            value = value * Singleton<EliteCopyManager>.Instance.GetCurryMagicResistanceRatio() / 100;
            if (spEvent > 0)
                actorInfoBackUp.magicResistance = actorInfo.magicResistance = (SafeInt)((int)value * spEvent / 10000);
            else
                actorInfoBackUp.magicResistance = actorInfo.magicResistance = (SafeInt)value;
        } else {
            // Outside elite battles each stat is scaled only by the level's percent ratio; for
            // example, attack 200 with enemyAttackRatio 120 becomes 240.
            value = value * LevelManagerBattle.enemyHpRatio / 100;
            actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = (SafeLong)value;

            value = enemyTemp.attack;
            value = value * LevelManagerBattle.enemyAttackRatio / 100;
            actorInfoBackUp.attack = actorInfo.attack = (SafeInt)value;

            value = enemyTemp.armor;
            value = value * LevelManagerBattle.enemyArmorRatio / 100;
            actorInfoBackUp.armor = actorInfo.armor = (SafeInt)value;

            value = enemyTemp.magicResistance;
            value = value * LevelManagerBattle.enemyMagicResistanceRatio / 100;
            actorInfoBackUp.magicResistance = actorInfo.magicResistance = (SafeInt)value;
        }
        #endregion

        // attackSpeed is stored as a raw time value and converted by GetTime into the attack
        // cooldown.
        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(enemyTemp.attackSpeed);
        actorInfoBackUp.hit = actorInfo.hit = enemyTemp.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = enemyTemp.dodge;
        actorInfoBackUp.crit = actorInfo.crit = enemyTemp.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = enemyTemp.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = enemyTemp.tenacity;
        actorInfoBackUp.block = actorInfo.block = enemyTemp.block;
        actorInfoBackUp.blockValue = actorInfo.blockValue = enemyTemp.blockValue;
        actorInfoBackUp.storm = actorInfo.storm = enemyTemp.storm;

        actorInfoBackUp.taunt = actorInfo.taunt = enemyTemp.taunt;
        actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = enemyTemp.tauntPriority;

        // Attack key frames are turned into times, and EnterReachEnd later compares keyTime1
        // against the animation length.
        keyTime1 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame3);
        attackEffect1 = enemyTemp.attackEffects1;
        attackEffect2 = enemyTemp.attackEffects2;
        attackEffect3 = enemyTemp.attackEffects3;
        soundAttack = enemyTemp.gongji;

        // scale is in ten-thousandths, and 0 is treated as 10000. For example, scale 15000 gives
        // modelScale 1.5, and with high 2 that makes actorHeight 3. actorHeight also positions the
        // cast slider.
        modelScale = (float)(enemyTemp.scale == 0 ? 10000 : enemyTemp.scale) / 10000;
        actorHeight = modelScale * enemyTemp.high;
        actorSize = enemyTemp.colliderRadius;
        // Invisibility, silence and dizziness timers start cleared.
        isInvisible = isSilence = isDizziness = 0f;
    }

    /// <summary>
    /// 初始化模型
    /// </summary>
    override protected void InitAtt() {
        // The birth sound plays only during formation or fighting.
        if (LevelManagerBattle.IsFormationOrFighting()) {
            AudioMgr.PlaySound(enemyTemp.chusheng);
        }
        CreateShadow(0);

        // The boss panel and hp slider are only touched when a battle panel exists.
        if (LevelManagerBattle.battlePanel != null) {
            if (isBoss) {
                LevelManagerBattle.ShowBossInfo(true);
            }
            UpdateHpSlider();
        }

        base.InitAtt();
        if (LevelManagerBattle.IsFighting()) {
            // A summoned monster that is already in Hang keeps that state; every other monster is
            // born and started.
            if (summoner == null || curState != ActorStatus.Hang) {//召唤出来的状态自己已经设为hang状态了
                ChangeState(ActorStatus.Born);
                StartBattle();
            }
        }
        else {
            // Outside fighting, the monster just stands idle.
            ChangeState(ActorStatus.Idle);
        }
    }

    override protected void InitEffect() {
        base.InitEffect();

        // Passive and attack effects are preloaded so their first use in battle does not need a
        // load.
        skillAI.PreloadPassiveEffect();
        EffectController.PreloadEffect(this, enemyTemp.attackEffects1);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects2);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects3);
    }

    /**
     * 开始战斗，播放初始动画。
     */
    public override void StartBattle() {
        // Passive skills with the Always condition fire once at battle start.
        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always, 0);

        // The monster leaves Idle at once only when it has no birth delay left; otherwise
        // UpdateIdle moves it on when the countdown ends.
        if (curState == ActorStatus.Idle && birthIdleTime <= 0f) {
            ChangeState(ActorStatus.Move);
        }
    }

    /// <summary>
    /// 初始化路径
    /// </summary>
    /// <param name="pathId">路径Id</param>
    /// <param name="pathDist">当前对象所在路径上的距离</param>
    /// <param name="curPos">当前路径位置</param>
    public void InitPath(int pathId, float pathDist, Vector3 curPos) {
        // An existing Pathfinding instance is reused and only given the new path.
        if (pathFinding == null) {
            pathFinding = new Pathfinding();
        }
        pathFinding.SetPath(pathId, pathDist, curPos);
        InitMyPositionFromPathFinding();
    }

    /// <summary>
    /// 设置自身位置，从路径实例中获取
    /// </summary>
    public void InitMyPositionFromPathFinding() {
        myTransform.position = pathFinding.myPosition;
        curPathDistance = pathFinding.myDistance;
        myTransform.LookAt(pathFinding.nextPosition);
        // Progress is kept as a whole percent; for example, 30 along a path of length 120 gives
        // 25.
        percentDistanceOnPath = (int)(curPathDistance * 100 / pathFinding.pathLength);
    }

    /// <summary>
    /// 走路
    /// </summary>
    /// <param name="speed">速度，米每秒</param>
    /// <returns>true留在路径上，false已经走完</returns>
    bool MoveOnPath(float speed) {

        pathFinding.MoveOnPath(speed);
        myTransform.position = pathFinding.myPosition;
        // curPathDistance never goes down, so being pushed back along the path does not reduce
        // recorded progress or refire percent triggers.
        if (curPathDistance < pathFinding.myDistance) {
            curPathDistance = pathFinding.myDistance;
        }
        LookTo(pathFinding.nextPosition);
        CheckMovePathPercent();

        // Reaching the end of the path triggers escape handling with no end point given, so
        // MoveOver looks up the closest one.
        if (curPathDistance > pathFinding.pathLength) {
            MoveOver(null);
            //这一段多余的距离，需不需要走掉。现在是不走，直接设置为播放结束动画。
            return false;
        }
        return true;
    }

    /// <summary>
    /// 脱离路线后的返回，重新回到path上
    /// </summary>
    public void BackToMyPath() {
        // Rejoins the path near the current position, using curPathDistance as the reference; as
        // in MoveOnPath, progress can only grow.
        pathFinding.BackToPath(myTransform.position, curPathDistance);
        if (curPathDistance < pathFinding.myDistance) {
            curPathDistance = pathFinding.myDistance;
        }
        CheckMovePathPercent();
    }

    /// <summary>
    /// 剩余路程
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public override int GetDistanceOnPath(ActorAIBase target) {
        // The target argument is ignored, and the remaining distance is truncated to int.
        return (int)(pathFinding.pathLength - curPathDistance);
    }

    /// <summary>
    /// 剩余路线长度
    /// </summary>
    /// <returns></returns>
    public float RemainPathDistance() {
        if (pathFinding != null) {
            return pathFinding.pathLength - curPathDistance;
        }
        // Without a path, the largest possible remaining distance is reported.
        return float.MaxValue;
    }

    /// <summary>
    /// 确认路径在走路过程中百分比的行进度
    /// </summary>
    void CheckMovePathPercent() {
        // Fires OnPathPercent for each whole percent crossed since the last check, stopping at the
        // first one that triggers, and then jumps straight to the new percent. For example, moving
        // from 10 to 13 checks 11, 12 and 13; if 12 triggers, 13 is skipped and never fired later.
        int newPercent = (int)(curPathDistance * 100 / pathFinding.pathLength);
        if (percentDistanceOnPath < newPercent) {
            while (percentDistanceOnPath < newPercent) {
                percentDistanceOnPath++;
                if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPathPercent, percentDistanceOnPath)) {
                    break;
                }
            }
            percentDistanceOnPath = newPercent;
        }
    }

    /// <summary>
    /// 移动到终点
    /// </summary>
    /// <param name="epAI">怪物逃跑目标点</param>
    void MoveOver(EndPointAI epAI) {
        TDDebug.LogAI(actorInfo.name + " Escape " + epAI, DebugLevel.Info);

        if (epAI == null) {
            // When no end point is passed in, the closest one to the current position is used.
            epAI = LevelManagerBattle.FindClosestEndPoint(myTransform.position);
        }

        // If there is no end point, or PlayOnHurt with the negated template damage returns true,
        // the monster fades out and counts as a died enemy. Otherwise WinLose(true) is called.
        if (epAI == null || epAI.PlayOnHurt(-enemyTemp.damage)) {
            // The release effect and death animation play only for monsters that deal damage to
            // the end point.
            if (enemyTemp.damage > 0) {
                var effectData = EffectController.PlayEffect(29, this, EffectPlayType.RELEASE);
                if (effectData != null) effectData.Ejection();
                stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1);
            }
            ChangeState(ActorStatus.Disappear);//让基地发消息，显示该动画。
            UpdateHpSlider();
            // Clear runs before the died counter is bumped, and the state is already Disappear, so
            // UpdateDisappear will remove the object.
            Clear();
            LevelManagerBattle.instance.enemyDiedNum++;
        }
        else {
            WinLose(true);
        }
    }

    /// <summary>
    /// 幻象替身
    /// </summary>
    public void ShiftShape() {
        // Only switches from 0 to 1; further calls change nothing.
        if (shapeShift == 0) {
            shapeShift = 1;
        }
    }

    protected override void EnterBorn() {
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1f);
    }

    protected override void UpdateBorn() {
        // The birth delay does not run down outside fighting.
        if (birthIdleTime > 0 && LevelManagerBattle.IsFighting()) {
            birthIdleTime -= Time.deltaTime;
        }
        // Once the birth animation ends, the monster waits in Idle if delay remains and otherwise
        // starts walking.
        if (stateTimer >= stateDuration) {
            if (birthIdleTime > 0f) {
                ChangeState(ActorStatus.Idle);
            }
            else {
                ChangeState(ActorStatus.Move);
            }
        }
    }

    protected override void QuitBorn() {
    }

    protected override void EnterIdle() {
        stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
    }

    protected override void UpdateIdle() {
        // When the countdown crosses zero it is clamped to 0 and the monster starts moving in the
        // same frame.
        if (birthIdleTime > 0 && LevelManagerBattle.IsFighting()) {
            birthIdleTime -= Time.deltaTime;
            if (birthIdleTime < 0f) {
                birthIdleTime = 0;
                ChangeState(ActorStatus.Move);
                return;
            }
        }
        // An invisible monster does nothing else while waiting.
        if (isInvisible > 0) {
            return;
        }
        //下面都是出生等待时可能会发生的逻辑
        if (isTempted > 0) {
            LookingForEnemy();
        }
    }

    protected override void EnterHang() {
        stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
    }

    protected override void UpdateHang() {
        if (summoner != null) {
            // While hanging, the monster stays invisible and is placed so that its Tou point sits
            // on the summoner's Jiao point, with the summoner's rotation.
            BeInvisible(true, 10f);
            Vector3 posMove = summoner.GetPoint(EffectPoint.Jiao).position - (GetPoint(EffectPoint.Tou).position - myTransform.position);
            myTransform.position = posMove;
            myTransform.rotation = summoner.myTransform.rotation;
            // The hang ends as soon as the summoner stops being available.
            if (!summoner.IsAvaliable()) {
                HangOver();
            }
        }
        else {
            // A hanging monster with no summoner drops to the ground and then enters AttackIdle.
            if (FallGround()) {
                ChangeState(ActorStatus.AttackIdle);
            }
        }
    }

    protected override void QuitHang() {
    }

    /// <summary>
    /// 怪物下落地面
    /// </summary>
    /// <returns>到达地面时返回true</returns>
    public bool FallGround() {
        // The exact comparison works because the clamp below sets y to exactly 0. For example,
        // from y 100 with deltaTime 0.05, one frame brings it to 60.
        if (myTransform.position.y == 0) {
            return true;
        }
        Vector3 posMove = myTransform.position;
        // Each frame lowers the monster by FALL_SPEED times the frame time.
        posMove.y -= Time.deltaTime * FALL_SPEED;
        if (posMove.y <= 0) {
            posMove.y = 0;
        }
        myTransform.position = posMove;
        return false;
    }

    /// <summary>
    /// 通知召唤已结束
    /// </summary>
    public override void HangOver() {
        // Path progress is taken from the summoner before the reference is cleared on the next
        // line.
        curPathDistance = summoner.curPathDistance;
        summoner = null;
        // A monster released outside the path area is killed by setting hp to 0 and entering Die;
        // inside it, it becomes visible again.
        if (pathFinding.IsPointInPathArea(myTransform.position)) {
            BeInvisible(false, 10f);
        }
        else {
            actorInfo.curHp = 0;
            ChangeState(ActorStatus.Die);
        }
    }

    protected override void EnterMove() {
        actorAnim.PlayAni(AniType.PaoBu01, 1f);
    }

    protected override void UpdateMove() {
        // Finding an enemy takes priority over walking; when one is found, this frame does not
        // move.
        if (LookingForEnemy()) {
            return;
        }

        // Portals are only checked while the monster is still on its path.
        if (MoveOnPath(actorInfo.moveSpeed)) {
            CheckStartPortal();
        }
    }

    /// <summary>
    /// 怪物有可能在for中执行传送门，检查一下是否进入传送门了
    /// </summary>
    public void CheckStartPortal() {
        if (pathFinding.IsInPortal()) {
            pathFinding.myPathMark.ShowStartEffect();
            // A portal with no transfer time moves the monster straight to its exit without a
            // Portal state.
            if (pathFinding.myPathMark.transferTime > 0) {
                ChangeState(ActorStatus.Portal);
            }
            else {
                EndPortal();
            }
        }
    }

    /// <summary>
    /// 跳过传送过程，直接进出口
    /// </summary>
    public void EndPortal() {
        // A speed of 0 is passed, and the position, distance, facing and percent are then rebuilt
        // from the path state.
        pathFinding.MoveToEndPortal(0);
        InitMyPositionFromPathFinding();
    }

    /// <summary>
    /// 在传送门上移动
    /// </summary>
    /// <param name="speed">米/秒</param>
    /// <returns></returns>
    bool MoveOnPortal(float speed) {
        // The result of MoveToEndPortal is returned and becomes isPortalArrived in UpdatePortal.
        var ret = pathFinding.MoveToEndPortal(speed);
        myTransform.position = pathFinding.myPosition;
        LookTo(pathFinding.myPathMark.endPosVec3);
        return ret;
    }

    protected override void EnterPortal() {
        isPortalArrived = false;
        // The Portal state lasts the mark's transferTime.
        stateDuration = pathFinding.myPathMark.transferTime;
        portalDistance = pathFinding.myPathMark.GetPortalDistance();
        if (pathFinding.myPathMark.portalType == PortalType.Invisible)//PortalType.Show
        {
            portalStartTime = 0;
            portalTime = stateDuration;
            SetInvisible(true);
        }
        else if (pathFinding.myPathMark.portalType == PortalType.Jump)//PortalType.Jump
        {
            // Jump portals move only during part of the animation: from 2/9 to 5/9 of the
            // duration. For example, with 0.9 s the move starts at 0.2 s and lasts 0.3 s.
            portalStartTime = stateDuration * 2.0f / 9.0f;
            portalTime = stateDuration * 3.0f / 9.0f;
            actorAnim.PlayAniWithTime(AniType.TiaoYue01, stateDuration);
        }
        else if (pathFinding.myPathMark.portalType == PortalType.Fly)//PortalType.Fly
        {
            portalStartTime = 0;
            portalTime = stateDuration;
            actorAnim.PlayAniWithTime(AniType.ZhanDouDaiJi01, stateDuration);
        }
        // The speed covers the portal distance within portalTime; for example, 6 over 0.3 s gives
        // 20 per second.
        portalSpeed = portalDistance / portalTime;
        BeInvisible(true, pathFinding.myPathMark.transferTime);
        UpdateHpSlider();
    }

    protected override void UpdatePortal() {
        // Movement runs from portalStartTime until MoveToEndPortal reports arrival.
        if (!isPortalArrived && stateTimer >= portalStartTime) {
            isPortalArrived = MoveOnPortal(portalSpeed);
        }

        if (stateTimer >= stateDuration) {
            ChangeState(ActorStatus.Move);
        }
    }

    protected override void QuitPortal() {
        // Leaving the Portal state always snaps the monster to the exit, even if it left early or
        // has not arrived.
        EndPortal();
        if (pathFinding.myPathMark.portalType == PortalType.Invisible)//PortalType.Show
        {
            SetInvisible(false);
        }
        BeInvisible(false, 10);//确认传送时不施放隐身技能。
        UpdateHpSlider();
    }

    protected override void EnterMovePos() {
        actorAnim.PlayAni(AniType.PaoBu01, 1f);
    }

    protected override void UpdateMovePos() {
        // The number passed to CheckTargetAvailable is not explained by the code shown here.
        if (CheckTargetAvailable(20)) {
            LookTo(nextStepPos);
            // Once MoveTo returns true for the chosen standing point, the monster moves on to
            // Assault.
            if (MoveTo(nextStepPos)) {
                ChangeState(ActorStatus.Assault);
            }
        }
        else {
            ChangeState(ActorStatus.AssaultBack);
        }
    }

    protected override void EnterAssault() {
        actorAnim.PlayAni(AniType.PaoBu01, 1f);
    }

    protected override void UpdateAssault() {
        if (CheckTargetAvailable(20)) {
            // The monster closes distance first, then turns to face the target, and attacks only
            // when both range and direction hold.
            if (!IsTargetInAttackRange()) {
                MoveTo(attackTarget.myTransform.position);
                LookTo(attackTarget.myTransform.position);
            }
            else if (!IsTargetInAttackDirection()) {
                LookTo(attackTarget.myTransform.position);
            }
            else {
                ChangeState(ActorStatus.Attack);
            }
        }
        else {
            ChangeState(ActorStatus.AssaultBack);
        }
    }

    protected override void EnterAssaultBack() {
        // Tempted monsters idle instead of going back to their path.
        if (isTempted > 0) {
            ChangeState(ActorStatus.Idle);
        }
        else {
            // The path must be rejoined before Move, or UpdateMove would carry on from a stale
            // path position.
            BackToMyPath();
            ChangeState(ActorStatus.Move);
        }
    }

    protected override void NextAttack() {
        if (CheckTargetAvailable(20)) {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection()) {
                ChangeState(ActorStatus.Attack);
            }
            else {
                ChangeState(ActorStatus.Assault);
            }
        }
        else if (!LookingForEnemy()) {
            ChangeState(ActorStatus.AssaultBack);
        }
    }

    protected override void EnterCastSkill() {
        // Models with a/b/c variants of the skill animation start at phase a; all others play the
        // single animation.
        if (actorAnim.HasAniABC(skillAnimType)) {
            stateDuration = actorAnim.PlayAniABC(skillAnimType, 'a');
            playingAniABC = PLAY_ANI_A;
        }
        else {
            stateDuration = actorAnim.PlayAni(skillAnimType, 1f);
            playingAniABC = PLAY_ANI_NONE;
        }
    }

    protected override void UpdateCastSkill() {
        // While pre-cast time remains, the slider shows progress as stateTimer over
        // preCastSkillTime; for example, 0.5 of 2 seconds shows 0.25.
        if (preCastSkillTime > 0) {
            if (stateTimer > preCastSkillTime) {
                if (null != HpSliderMgr.instance) {
                    HpSliderMgr.instance.HideCastSlider(gameObject);
                }
                if (castWarningEffect != null) {
                    castWarningEffect.Stop();
                    castWarningEffect = null;
                }
                preCastSkillTime = 0;
            }
            else if (null != HpSliderMgr.instance) {
                HpSliderMgr.instance.ShowCastSlider(
                    gameObject,
                    stateTimer / preCastSkillTime,
                    actorHeight,
                    isBoss ? ESliderType.SliderBossCastSkill : ESliderType.SliderEnemyCastSkill);
            }
        }

        if (playingAniABC == PLAY_ANI_NONE) {
            if (stateTimer >= stateDuration && isCastingSkill) {
                // While the skill is still casting, stateDuration is extended by replaying the
                // animation, so the state is not ended by the base update.
                stateDuration += actorAnim.PlayAni(skillAnimType, 1f);
            }
            base.UpdateCastSkill();
        }
        else if (playingAniABC == PLAY_ANI_A) {
            if (stateTimer >= stateDuration) {
                stateDuration = actorAnim.PlayAniABC(skillAnimType, 'b');
                playingAniABC = PLAY_ANI_B;
            }
        }
        else if (playingAniABC == PLAY_ANI_B) {
            // Phase b holds with no time check until casting stops.
            if (isCastingSkill == false) {
                stateDuration = actorAnim.PlayAniABC(skillAnimType, 'c');
                playingAniABC = PLAY_ANI_C;
            }
        }
        else if (playingAniABC == PLAY_ANI_C) {
            if (stateTimer >= stateDuration) {
                playingAniABC = PLAY_ANI_NONE;
            }
            // The base update runs only in the none and c phases, so phases a and b cannot end the
            // state through it.
            base.UpdateCastSkill();
        }
    }

    protected override void QuitCastSkill() {
        // preCastSkillTime is still above zero only if the state was left before the pre-cast
        // finished, which is treated as an interrupt.
        if (preCastSkillTime > 0) {
            skillAI.Interrupt();
            BattleTipsMgr.instance.ShowCastInterrupt(myTransform.position + damageTipOffset);
            HpSliderMgr.instance.HideCastSlider(gameObject);
            if (castWarningEffect != null) {
                castWarningEffect.Stop();
                castWarningEffect = null;
            }
            preCastSkillTime = 0;
        }
    }

    protected override void EnterWin() {
        stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
    }

    protected override void UpdateWin() {
        // ChangeState(Win) is called again once each idle animation ends.
        if (stateTimer > stateDuration) {
            ChangeState(ActorStatus.Win);
        }
    }

    protected override void EnterDie() {
        base.EnterDie();
        if (actorAnim != null && actorAnim.HasAnimCore()) {
            // When IsProbability(3000) holds, SiWang02 is used if the model has it; in every other
            // case SiWang01 plays.
            if (IsProbability(3000)) {
                if (actorAnim.HasAnim(AniType.SiWang02.ToString())) {
                    stateDuration = actorAnim.PlayAni(AniType.SiWang02, 1f);
                }
                else {
                    stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1f);
                }
            }
            else {
                stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1f);
            }
        }
        EffectController.PlayEffect(enemyTemp.dieEffect, this, EffectPlayType.RELEASE);
        AudioMgr.PlaySound(enemyTemp.siwang);
        Clear();
        // The boss death effect starts only once per death; for non-bosses the flag is simply
        // cleared.
        if (isBoss && !isBossPlayDieEffect) {
            isBossPlayDieEffect = true;
            LevelManagerBattle.BossDieEffect(true);
        }
        else {
            isBossPlayDieEffect = false;
        }
        // A money ball appears at the head point only for monsters with a positive killRes and
        // while BattleInfo exists.
        if (enemyTemp.killRes > 0 && BattleInfo.instance != null) {
            BattleInfo.instance.ShowMoneyBall(GetPoint(EffectPoint.Tou).position, enemyTemp.killRes);
        }
    }

    protected override void UpdateDie() {
        // The boss death effect is turned off one second into the Die state.
        if (isBossPlayDieEffect && stateTimer >= 1) {
            isBossPlayDieEffect = false;
            LevelManagerBattle.BossDieEffect(false);
        }
        // When the death animation ends, the kill is reported, the monster starts fading, and for
        // bosses BossDie is also called.
        if (stateTimer >= stateDuration) {
            LevelManagerBattle.EnemyKilled(this, enemyTemp);
            ChangeState(ActorStatus.Disappear);
            if (isBoss)
                LevelManagerBattle.BossDie(this);
        }
    }

    protected override void QuitDie() {
        if (isBossPlayDieEffect) {
            isBossPlayDieEffect = false;
            LevelManagerBattle.BossDieEffect(false);
        }
    }

    protected override void UpdateDisappear() {
        // Alpha falls from 1 to 0 over the state; for example, 0.5 s into a 2 s fade gives 0.75.
        SetAlpha((stateDuration - stateTimer) / stateDuration);
        if (stateTimer > stateDuration) {
            // Once the fade is over, the monster is destroyed and the level checks whether the
            // battle is won or lost.
            LevelManagerBattle.DestroyMonster(this);
            LevelManagerBattle.CheckEnemyDieWinLose(this);
        }
    }

    /// <summary>
    /// 终点区域逃脱，通知状态切换
    /// </summary>
    /// <param name="epAI"></param>
    public void ReachEndPoint(EndPointAI epAI) {
        TDDebug.LogAI(actorInfo.name + " ReachEndPoint", DebugLevel.Info);
        // The end point is stored as attackTarget so that UpdateReachEnd can face it and pass it
        // to MoveOver.
        attackTarget = epAI;
        ChangeState(ActorStatus.ReachEnd);
    }

    protected override void EnterReachEnd() {
        stateDuration = actorAnim.PlayAni(AniType.GongJi01, 1f);
        // The hit key frame is capped at the animation length, so a key frame set past the end
        // still fires.
        attackKeyframeTime = keyTime1;
        if (attackKeyframeTime > stateDuration) {
            attackKeyframeTime = stateDuration;
        }
        attackCasted = false;
    }

    protected override void UpdateReachEnd() {
        if (attackTarget != null) {
            LookTo(attackTarget.myTransform.position);
        }
        // MoveOver runs once per ReachEnd state, at the key frame.
        if (!attackCasted && stateTimer >= attackKeyframeTime) {
            attackCasted = true;
            MoveOver(attackTarget as EndPointAI);
        }
    }

    protected override void QuitReachEnd() {
        // attackTarget is cleared only when it is an end point, leaving any other target in place.
        if (attackTarget as EndPointAI != null) {
            attackTarget = null;
        }
    }

    /// <summary>
    /// 怪物攻击或移动到敌人身边
    /// </summary>
    /// <returns></returns>
    public override bool AttackOrAssault() {
        // Against a hero that is not moving, the monster first tries to get a standing point
        // around it within collider plus attack range and walks there in MovePos. If no point is
        // found, the base behaviour is used.
        if (attackTarget.isCampHero && attackTarget.curState != ActorStatus.Move) {
            posingData = PathfindingCenter.EnemyPositioning(
                attackTarget.dataList, attackTarget.myTransform.position, myTransform.position, actorInfo.colliderRadius,
                attackTarget.actorInfo.colliderRadius + actorInfo.range);
            if (posingData != null) {
                nextStepPos = posingData.pos;
                ChangeState(ActorStatus.MovePos);
                return true;
            }
        }

        return base.AttackOrAssault();
    }

    /// <summary>
    /// 不能跨越路线攻击目标
    /// </summary>
    /// <param name="targetActor"></param>
    /// <returns></returns>
    public override bool CanAttack(ActorAIBase targetActor) {
        // Targets across a road edge from the monster are rejected before the base checks.
        if (PathfindingCenter.IsCrossRoadEdge(myTransform.position, targetActor.myTransform.position)) {
            return false;
        }
        return base.CanAttack(targetActor);
    }

    /// <summary>
    /// 重写怪物施放技能的功能
    /// </summary>
    /// <param name="type"></param>
    public override void CastSkill(AniType type, SkillManager skill) {
        // The skill's trigger condition is passed to IsAlive, and the cast is dropped if that
        // check fails.
        if (!IsAlive((SkillTriggerConditions)skill.skillTriggerTemp.condition)) {
            return;
        }

        if (CannotCastSkill()) {
            return;
        }

        int preCastTime = skill.GetPreCastTime();
        // Pre-cast times below the interruptCast constant get no cast bar and no interrupt
        // handling.
        if (preCastTime < StaticDataCenter.GetConstVO().interruptCast) {
            preCastSkillTime = 0;
        }
        else {
            preCastSkillTime = StaticDataCenter.GetTime(preCastTime);
            if (preCastSkillTime > 0) {
                HpSliderMgr.instance.ShowCastSlider(
                    gameObject,
                    0f,
                    actorHeight,
                    isBoss ? ESliderType.SliderBossCastSkill : ESliderType.SliderEnemyCastSkill);
                if (skill.skillEffectAI1 != null) {
                    ActorAIBase targetObj = skill.skillEffectAI1.GetCastWarningTarget();
                    if (targetObj != null) {
                        // The warning effect is sized to twice castWarningRange and shown on the
                        // target chosen by the skill's first effect.
                        castWarningEffect = EffectController.PlayEffect(12, targetObj, EffectPlayType.RELEASE);
                        if (castWarningEffect != null) {
                            castWarningEffect.SetLocalScale(skill.skillEffectAI1.castWarningRange * 2);
                        }
                    }
                }
            }
        }
        // The animation type must be set before entering CastSkill, because EnterCastSkill reads
        // skillAnimType.
        skillAnimType = type;
        ChangeState(ActorStatus.CastSkill);
    }

    public override void ReportDie() {
        report.dieCount++;
        // Survival time since birth is converted by GetShortTime and added to the running total
        // ta; tl and ts are then compared against it.
        var bTime = WaveRecord.GetShortTime(Time.time - birthTime);
        reportMonster.ta += bTime;
        if (reportMonster.tl < bTime) {
            reportMonster.tl = bTime;
        }
        else if (reportMonster.ts > bTime) {
            reportMonster.ts = bTime;
        }
    }

    public int GetPercentDistance() {
        // Returns the last whole percent stored by CheckMovePathPercent or
        // InitMyPositionFromPathFinding.
        return percentDistanceOnPath;
    }
}
