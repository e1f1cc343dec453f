/*
 * Builds and drives one monster actor through the state machine inherited from ActorAIBase. Init
 * reads the monster template, scales its stats by the battle's enemy ratios, attaches a
 * SkillAIBoss and loads the model. InitPath puts the actor on a route, and the Move state advances
 * it each update until an enemy is found. Combat then runs through Assault, Attack and
 * AssaultBack, which rejoins the route afterwards. Path progress is the furthest distance reached:
 * each whole percent crossed fires OnPathPercent passives, and passing the end calls
 * WinLose(true).
 */
using UnityEngine;
/// <summary>
/// 基础敌人AI
/// </summary>
public class NpcAI : ActorAIBase
{
    /// <summary>
    /// Template for the monster id. When the lookup gives null, BuildActorInfo returns early and
    /// Init loads no model.
    /// </summary>
    public MonsterTemplateVO enemyTemp;
	public Pathfinding pathFinding;
	/// <summary>
	/// Only ever raised by MoveOnPath and BackToMyPath, so running back after a chase never lowers
	/// recorded progress.
	/// </summary>
	public float curPathDistance = 0;		// 目标当前已经行走的距离
	private Vector3 nextPathPosition;
	/// <summary>
	/// Last whole path percent whose OnPathPercent triggers have been handled.
	/// </summary>
	private int percentDistanceOnPath;
    /// <summary>
    /// Facing used by StartBorn when the actor spawns.
    /// </summary>
    public float guardAngle = -180;
    public WarReportHero reportHero;

    /// <summary>
    /// InitData has to run first because the model name comes from the template it loads.
    /// </summary>
    public void Init(int monsterId)
    {
        InitData(monsterId);
        if (enemyTemp != null)
        {
            LoadActorAsset(enemyTemp.model);
        }
    }

    protected override void InitData(int actorId)
    {
        base.InitData(actorId);
        enemyTemp = StaticDataCenter.GetMonsterTemplate(actorId);
        if (enemyTemp != null)
        {
            isBoss = enemyTemp.boss > 0;
        }

        reportHero = WaveRecord.GetHero(0, actorId);
        report = reportHero.reportActor;

        BuildActorInfo();
        buffManager.InitBuffMgr(this);
        // Reuses an existing SkillAIBoss so repeated initialisation does not stack components.
        skillAI = gameObject.GetComponent<SkillAIBoss>();
        if (skillAI == null)
            skillAI = gameObject.AddComponent<SkillAIBoss>();
        skillAI.InitSkillData(this);
    }

    /// <summary>
    /// Every stat is written to both actorInfo and actorInfoBackUp, so both start from identical
    /// values.
    /// </summary>
    protected void BuildActorInfo()
    {
        if (enemyTemp == null)
            return;
        if (!string.IsNullOrEmpty(enemyTemp.nameID))
            actorInfo.name = actorInfoBackUp.name = StormLocalization.Get(enemyTemp.nameID);
        actorInfo.myId = actorInfoBackUp.myId = enemyTemp.monsterID;
        SetType(enemyTemp.monsterType, enemyTemp.target);								//单位类型。主要是远程和近战，决定警戒范围和索敌范围
        actorInfo.camp = actorInfoBackUp.camp = CampType.Monster;
        actorInfo.moveSpeed = actorInfoBackUp.moveSpeed = enemyTemp.moveSpeed;
        actorInfo.warning = actorInfoBackUp.warning = enemyTemp.warning;
        actorInfo.range = actorInfoBackUp.range = enemyTemp.range;
        actorInfo.colliderRadius = actorInfoBackUp.colliderRadius = enemyTemp.colliderRadius;
        actorInfo.taunt = actorInfoBackUp.taunt = enemyTemp.taunt;
        actorInfo.tauntPriority = actorInfoBackUp.tauntPriority = enemyTemp.tauntPriority;
        actorInfo.attackCd = actorInfoBackUp.attackCd = StaticDataCenter.GetTime(enemyTemp.attackSpeed);
        keyTime1 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame3);
        attackEffect1 = enemyTemp.attackEffects1;
        attackEffect2 = enemyTemp.attackEffects2;
        attackEffect3 = enemyTemp.attackEffects3;
        soundAttack = enemyTemp.gongji;

        // Scale is in ten-thousandths, and 0 counts as 10000. For example, scale 15000 gives
        // modelScale 1.5 and actorHeight 1.5 × high.
        int score = enemyTemp.scale == 0 ? 10000 : enemyTemp.scale;
        modelScale = score / 10000f;
        actorHeight = modelScale * enemyTemp.high;
        actorSize = enemyTemp.colliderRadius;

        isInvisible = isSilence = isDizziness = 0;
        // Ratios are percentages, and each multiply is done in long to avoid int overflow. For
        // example, hp 50000 with ratio 150 gives 75000; attack and defences are cast back to int.
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = (long)enemyTemp.hp * LevelManagerBattle.enemyHpRatio / 100;
        actorInfoBackUp.attack = actorInfo.attack = (int)((long)enemyTemp.attack * LevelManagerBattle.enemyAttackRatio / 100);
        actorInfoBackUp.armor = actorInfo.armor = (int)((long)enemyTemp.armor * LevelManagerBattle.enemyArmorRatio / 100);
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = (int)((long)enemyTemp.magicResistance * LevelManagerBattle.enemyMagicResistanceRatio / 100);
        actorInfoBackUp.hit = actorInfo.hit = enemyTemp.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = enemyTemp.dodge;
        actorInfoBackUp.crit = actorInfo.crit = enemyTemp.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = enemyTemp.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = enemyTemp.tenacity;
        actorInfoBackUp.block = actorInfo.block = enemyTemp.block;
        actorInfoBackUp.blockValue = actorInfo.blockValue = enemyTemp.blockValue;
        actorInfoBackUp.storm = actorInfo.storm = enemyTemp.storm;
    }

    protected override void InitAtt()
    {
        // Spawn point becomes the place AssaultBack returns to when there is no path.
        guardPosition = myTransform.position;
        myTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        CreateShadow(0);
        UpdateHpSlider();
        base.InitAtt();
        StartBorn();
        // During formation only the spawn effect plays; in a running fight the actor also starts
        // battle right away.
        if (LevelManagerBattle.IsFormation())
        {
            EffectController.PlayEffect(4, this);
        }
        else if (LevelManagerBattle.IsFighting())
        {
            StartBattle();
            EffectController.PlayEffect(4, this);
        }
    }

    protected virtual void InitAttMore()
    {
        guardPosition = myTransform.position;
    }

    protected override void InitEffect()
	{
        base.InitEffect();
        skillAI.PreloadPassiveEffect();
        EffectController.PreloadEffect(this, enemyTemp.attackEffects1);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects2);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects3);
	}

    public override void StartBorn()
    {
        // Turns to guardAngle first so the birth animation plays facing that way.
        FaceToAngle(guardAngle);
        ChangeState(ActorStatus.Born);
    }

    public override void StartBattle()
    {
        // Always-type passives fire at battle start; movement starts only from Idle, and
        // UpdateBorn handles actors still being born.
        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always);
        if (curState == ActorStatus.Idle)
            TryMove();
    }

    /// <summary>
    /// Returns false without a path, and callers then fall back to Idle or walk back to
    /// guardPosition.
    /// </summary>
    public bool TryMove()
    {
        if (pathFinding != null)
        {
            ChangeState(ActorStatus.Move);
            return true;
        }
        return false;
    }

    public void InitPath(int pathId)
    {
        // A negative id removes the route, leaving the actor stationary.
        if (pathId < 0)
        {
            pathFinding = null;
            return;
        }

        // Keeps an existing Pathfinding instance and only resets its route.
        if (pathFinding == null)
            pathFinding = new Pathfinding();
        pathFinding.SetPath(pathId);
        InitMyPositionFromPathFinding();
    }

    public void InitMyPositionFromPathFinding()
    {
        myTransform.position = pathFinding.myPosition;
        curPathDistance = pathFinding.myDistance;
        myTransform.LookAt(pathFinding.nextPosition);
        // Integer percent of the route already covered. For example, 37.5 of 150 gives 25.
        percentDistanceOnPath = (int)(curPathDistance * 100f / pathFinding.pathLength);
    }

    // 寻路，移动当前位置
    // 到达终点回家啦。
    private bool MoveOnPath(float speed)
    {
        // Moves the path cursor by speed and snaps the transform to it, keeping progress as the
        // maximum distance reached.
        pathFinding.MoveOnPath(speed);
        myTransform.position = pathFinding.myPosition;
        if (curPathDistance < pathFinding.myDistance) {
            curPathDistance = pathFinding.myDistance;
        }
        LookTo(pathFinding.nextPosition);

        CheckMovePathPercent();
        // Strictly greater: landing exactly on pathLength does not end the route yet.
        if (curPathDistance > pathFinding.pathLength)
        {
            MoveOver();
            return false;
        }
        return true;
    }

    /// <summary>
    /// 退出追击，回到自己的路上
    /// </summary>
    public void BackToMyPath()
    {
        // Pathfinding is given the current position and recorded progress so it can find where to
        // rejoin.
        pathFinding.BackToPath(myTransform.position, curPathDistance);
        if (curPathDistance < pathFinding.myDistance) {
            curPathDistance = pathFinding.myDistance;
        }
        CheckMovePathPercent();
    }

    public override int GetDistanceOnPath(ActorAIBase target)
    {
        if (pathFinding == null)
            return 0;
        // Remaining distance truncated to int, or 0 for an actor with no route.
        return (int)(pathFinding.pathLength - curPathDistance);
    }

    public float RemainPathDistance()
    {
        // With no path the actor reports float.MaxValue, so it never counts as close to the end.
        if (pathFinding != null)
            return pathFinding.pathLength - curPathDistance;
        else
            return float.MaxValue;
    }

    private void CheckMovePathPercent()
    {
        // Tries each whole percent skipped since the last call and stops at the first one that
        // fires a trigger. For example, going from 10 to 13 tries 11 and 12; if 12 fires, 13 is
        // skipped and the counter still becomes 13.
        int percent = (int)(curPathDistance * 100f / pathFinding.pathLength);
        if (percentDistanceOnPath < percent)
        {
            while (percentDistanceOnPath < percent)
            {
                percentDistanceOnPath++;
                if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPathPercent, percentDistanceOnPath))
                    break;
            }
            percentDistanceOnPath = percent;
        }
    }

    private void MoveOver()
    {
        LevelManagerBattle.instance.WinLose(true);
    }

    protected override void EnterBorn()
    {
        // Born lasts as long as the birth animation; UpdateBorn waits for stateTimer to reach it.
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1);
    }
    protected override void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
        {
            if (transWeapon != null)
                transWeapon.gameObject.SetActive(true);
            // Outside a fight the actor goes to Idle without moving; during a fight it goes to
            // Idle only when it has no path.
            if (!LevelManagerBattle.IsFighting() || !TryMove())
                ChangeState(ActorStatus.Idle);
        }
    }

    protected override void EnterIdle()
    {
        // Outside combat an idle monster turns to face the camera.
        if (!LevelManagerBattle.IsFighting())
            FaceToCamera();
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1);
    }
    protected override void UpdateIdle()
    {
        // While invisibility is active the actor does not search for targets.
        if (isInvisible > 0)
            return;
        LookingForEnemy();
    }

    protected override void EnterMove()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    protected override void UpdateMove()
    {
        // A true result from LookingForEnemy means combat took over, so no path step is taken this
        // update.
        if (LookingForEnemy())
            return;
        MoveOnPath(actorInfo.moveSpeed);
    }

    /// <summary>
    /// 近战敌人战斗接近人物
    /// </summary>
    protected override void EnterAssault()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    /// <summary>
    /// 近战敌人靠近人物攻击
    /// </summary>
    protected override void UpdateAssault()
    {
        if (CheckTargetAvailable(20))
        {
            // Only melee units close the distance. A ranged unit out of range skips chasing and
            // goes to Attack once facing the target.
            if (!IsTargetInAttackRange() && isMelee)
            {
                MoveTo(attackTarget.myTransform.position);
                LookTo(attackTarget.myTransform.position);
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
            // Target lost or invalid, so the actor heads back to its route or guard point.
            ChangeState(ActorStatus.AssaultBack);
        }
    }

    protected override void EnterAssaultBack()
    {
        // With a route, TryMove has already switched to Move and BackToMyPath recomputes progress.
        // Without one, the actor runs back to guardPosition in UpdateAssaultBack.
        if (TryMove())
            BackToMyPath();
        else
            actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    protected override void UpdateAssaultBack()
    {
        //处理近战单位攻击停止。
        if (MoveTo(guardPosition))
        {
            // After reaching the guard point it looks for a new target first, then tries the
            // route, and otherwise idles.
            if (!LookingForEnemy() && !TryMove())
                ChangeState(ActorStatus.Idle);
        }
        else
            LookTo(guardPosition);
    }

    protected override void NextAttack()
    {
        // Keeps attacking only while the target is both in range and in front. Otherwise it
        // chases, and when the target is gone it searches before retreating.
        if (CheckTargetAvailable(20))
        {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection())
            {
                ChangeState(ActorStatus.Attack);
            }
            else
            {
                ChangeState(ActorStatus.Assault);
            }
        }
        else if (!LookingForEnemy())
        {
            ChangeState(ActorStatus.AssaultBack);
        }
    }

    protected override void EnterCastSkill()
    {
        // The cast lasts as long as the skill animation chosen in CastSkill.
        stateDuration = actorAnim.PlayAni(skillAnimType, 1);
    }
    protected override void UpdateCastSkill()
    {
        if (attackTarget != null)
        {
            LookTo(attackTarget.myTransform.position);
        }
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }
    protected override void QuitCastSkill()
    {
        // Clears the animation so the next cast must set its own.
        skillAnimType = AniType.None;
    }

    protected override void EnterDie()
    {
        base.EnterDie();
        stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1);
        EffectController.PlayEffect(enemyTemp.dieEffect, this);
        AudioMgr.PlaySound(enemyTemp.siwang);

        // Clear runs after the death effect and sound are started.
        Clear();
    }

    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            // The level is told of the death only after the death animation ends and the actor has
            // switched to Disappear.
            ChangeState(ActorStatus.Disappear);
            LevelManagerBattle.NPCDead(this);
        }
    }

    public void ReachEndPoint(EndPointAI epAI)
    {
        // Reaching an end point ends the route the same way as running past pathLength in
        // MoveOnPath.
        ChangeState(ActorStatus.ReachEnd);
        MoveOver();
    }
    protected override void EnterReachEnd()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1);
    }

    public override void CastSkill(AniType type, SkillManager skill)
    {
        // Dead actors ignore skill cast requests.
        if (!IsAlive(SkillTriggerConditions.Always))
            return;
        skillAnimType = type;
        ChangeState(ActorStatus.CastSkill);
    }
}
