/*
 * Drives a display hero that stays at its local origin, picks the nearest live monster in range,
 * turns toward it and attacks on a cooldown. Each frame it advances the timers, steers and
 * resolves flying projectiles, then updates the attack state, in that order. An attack casts at
 * its key-frame time. Projectiles are tracked until they reach the target, listed laser effects
 * draw a line and deal their hit when the attack ends, and a missing effect hits at once. Release
 * frees every tracked effect.
 */
using UnityEngine;
using System.Collections.Generic;

// 根据人物key cd 等
public class FbModelHeroAnimationCtrl : FbModelAnimation
{
    public float keyTime1;                                  // 攻击1关键帧   
    public int attackEffect1;                               // 攻击特效ID
    public float attackCdTimer = 0;                         // 攻击cd
    public float attackKeyframeTime = 0;                    // 攻击释放技能读秒 
    public int attackEffects;                               // 攻击主武器伤害特效
    public int soundAttack = 0;                             // 攻击音效
    private EffectTemplateVO effectTemp;
    public float range = -1;                                // 攻击范围
    public float attackCd = -1;                             // 攻击间隔 
    private bool attackCasted = true;                       // 攻击是否已经释放
    private FbModelAnimation attackTarget = null;           // 攻击目标
    private int monsterKey;                                 // 该英雄锁定的怪物 

    private float effectSpeed;                              // 飞行子弹飞行速度
    /// <summary>
    /// Maps each live projectile to its target; effectList holds the same projectiles in an
    /// indexable order for UpdateEffect.
    /// </summary>
    Dictionary<EffectData, FbModelAnimation> effectDic;     // 子弹动画
    List<EffectData> effectList;                            // 所有特效
    EffectData releaseEffect;                               // 释放特效
    EffectData connectEffect;                           // 连线特效

    /// <summary>
    /// IDs in this list are handled as a line from weapon to target instead of a flying projectile.
    /// </summary>
    List<int> laserEffects = new List<int> { 101100,101103, 102000, 102002 };   // 激光类，使用战士的粒子效果
    protected override void InitData()
    {

        base.InitData();

        effectDic = new Dictionary<EffectData, FbModelAnimation>();
        effectList = new List<EffectData>();

        myTransform.localPosition = Vector3.zero;
        myTransform.localRotation = Quaternion.identity;
        myTransform.localScale = Vector3.one;
        attackTarget = null;
        attackCdTimer = 0.0f;
        stateDuration = 0.0f;
        stateTimer = 0.0f;
        curState = preState = ActorStatus.Idle;
    }

    // 由战斗层处理同类型
    public override void InitActorInfo(params object[] param)
    {

        if (param == null || param.Length == 0) { return; }

        HeroTemplateVO heroTemplate = param[0] as HeroTemplateVO;

        attackCd = FbModelDisplayManager.instance.config.heroAttackCd;
        // Range is scaled by one of two config multipliers, chosen by heroType. For example, a
        // template range of 5 with a multiplier of 1.2 gives 6.
        range = heroTemplate.range * (heroTemplate.heroType < 30 ? FbModelDisplayManager.instance.config.meleeHeroAttackRangeMultip : FbModelDisplayManager.instance.config.rangeHeroAttackRangeMultip);

        HeroSkillTemplateVO heroSkillVO = HeroSkillTemplateVODataCenter.GetTemplateVO(heroTemplate.heroID);
        // Without a skill template, the key frame, effect and sound fields keep their previous
        // values.
        if (heroSkillVO == null) { return; }

        keyTime1 = StaticDataCenter.GetFrameTime(heroSkillVO.keyFrame1);
        attackEffects = heroSkillVO.attackEffects1;
        soundAttack = heroSkillVO.gongji;

        effectTemp = EffectTemplateVODataCenter.GetTemplateVO(attackEffects);
        if (effectTemp != null)
        {
            // Projectile speed comes from the effect template and keeps its previous value when
            // the template is missing.
            effectSpeed = effectTemp.flySpeed;
        }
    }

    public override void OnStart()
    {
        base.OnStart();

        ChangeState(ActorStatus.Idle);
    }

    void Update()
    {

        UpdateTime();
        UpdateEffect();
        UpdateAttack();
    }

    // 更新时间
    void UpdateTime()
    {
        this.stateTimer += Time.deltaTime;
        // The cooldown timer keeps falling below zero; IsAttackInCD treats any value that is not
        // positive as ready.
        this.attackCdTimer -= Time.deltaTime;
    }

    // 进入待机
    protected override void EnterIdle()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);
        stateDuration = 0.0f;
        if (releaseEffect != null)
        {
            releaseEffect.Release();
        }
    }

    // 攻击改变状态
    protected override void EnterAttack()
    {
        attackCasted = false;
        // The cooldown restarts as the attack begins. The attack then lasts for whatever duration
        // PlayAniInTime returns for attackCd.
        attackCdTimer = attackCd;
        stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, attackCd);
        releaseEffect = PlayAttackEffect(EffectPlayType.RELEASE);
    }

    // 更新攻击
    void UpdateAttack()
    {

        if (curState == ActorStatus.Attack)
        {
            // Once the attack duration is over, a pending laser line is broken and its damage and
            // hit effect are applied. The hero then returns to Idle.
            if (stateTimer >= stateDuration)
            {

                // 激光类效果能量
                if (connectEffect != null)
                {
                    connectEffect.BreakConnection();
                    connectEffect.Release();

                    attackTarget.BeAttack();

                    FbModelMonsterAnimationCtrl monsetraniCtrl = attackTarget as FbModelMonsterAnimationCtrl;
                    monsetraniCtrl.PlayHitEffect(connectEffect.GetEffectId());
                    connectEffect = null;
                }

                ChangeState(ActorStatus.Idle);
            }
            else if (!attackCasted)
            {

                if (stateTimer >= keyTime1)
                {
                    // A missing or dead target leaves attackCasted false, so the cast is retried
                    // each frame until the attack duration ends.
                    if (attackTarget == null || !attackTarget.IsAlive()) return;

                    attackCasted = true;
                    
                    EffectData attackEffect = PlayAttackEffect(EffectPlayType.FLIGHT);
                    // 纯特效中的激光类，非子弹特效类，特殊处理
                    if (attackEffect != null && laserEffects.Contains(attackEffect.GetEffectId()))
                    {
                        
                        // The laser's damage is deferred to the end of the attack, and returning
                        // here skips the projectile bookkeeping.
                        connectEffect = attackEffect;
                        connectEffect.SetConnection(GetPoint(EffectPoint.Weapon), attackTarget.GetPoint(EffectPoint.Du));
                        return;
                    }
                    else if (attackEffect != null)
                    {
                        // The projectile deals its damage later, in UpdateEffect, when it reaches
                        // the target.
                        effectDic.Add(attackEffect, attackTarget);
                        effectList.Add(attackEffect);
                    }
                    else{
                        // With no attack effect, the hit is applied at once with the monster's
                        // default hit effect.
                        attackTarget.BeAttack();
                        
                        FbModelMonsterAnimationCtrl monsetraniCtrl = attackTarget as FbModelMonsterAnimationCtrl;
                        monsetraniCtrl.PlayHitEffect();
                    }
                }
            }
        }
        else
        {
            NextAttack();
        }
    }

    // 下次攻击
    void NextAttack()
    {

        LookForTarget();
        // The hero turns toward its target every frame, even during cooldown, which helps it face
        // the target by the time the cooldown ends.
        if (attackTarget != null) { LookTo(attackTarget.myTransform.position); }

        if (IsAttackInCD()) { return; }

        // An attack begins only when the target lies inside the facing cone given by the
        // configured angle.
        if (attackTarget != null && IsTargetInAttackDirection())
        {
            ChangeState(ActorStatus.Attack);
        }
    }

    /// <summary>
    /// 是否处于冷却当中
    /// </summary>
    /// <returns></returns>
    public bool IsAttackInCD()
    {
        if (0 < attackCdTimer)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 攻击目标是否选择为null
    /// </summary>
    void LookForTarget()
    {

        if (FbModelDisplayManager.monsterAniCtrlList == null || FbModelDisplayManager.monsterAniCtrlList.Count == 0) { attackTarget = null; return; }

        // 没有目标 or 目标年龄已超过100 or 目标已死亡 or 三个英雄同时选择一个怪物 or 超出攻击释放
        if (attackTarget != null && attackTarget.IsAlive() && FbModelDisplayManager.monsterAniCtrlList.Contains(attackTarget) && attackTarget.key == monsterKey && IsInRange(attackTarget.myTransform))
        {
            // The current target is kept while it is alive, still listed, keyed as monsterKey and
            // in range. Otherwise the nearest live monster in range is chosen below.
            return;
        }

        attackTarget = null;
        // The scan keeps the closest candidate; on equal distance, the earlier monster in the list
        // stays selected.
        foreach (FbModelAnimation monsterAni in FbModelDisplayManager.monsterAniCtrlList)
        {

            if (!monsterAni.IsAlive()) continue;
            if (!IsInRange(monsterAni.myTransform)) continue;

            if (attackTarget == null)
            {
                attackTarget = monsterAni;
            }
            // 距离 更新怪物对象
            else if (MoreNeraBy(attackTarget.myTransform, monsterAni.myTransform))
            {
                attackTarget = monsterAni;
            }
        }
    }

    // 攻击朝向
    public bool LookTo(Vector3 endPos)
    {
        Vector3 dir = endPos - myTransform.position;
        // Height is ignored, so the hero turns only around the vertical axis.
        dir.y = 0;

        if (dir.Equals(Vector3.zero))
        {
            return true;
        }

        Quaternion targetLook = Quaternion.LookRotation(dir);
        // Each frame the rotation is limited to angularVelocity × deltaTime degrees, and being
        // within 1 degree of the target direction counts as facing it.
        myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, targetLook, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);
        if (Quaternion.Angle(targetLook, myTransform.rotation) < 1)
        {
            return true;
        }

        return false;
    }

    // 判断是不是最近的目标
    public bool MoreNeraBy(Transform curTarget, Transform newTarget)
    {

        // Squared distances avoid square roots and keep the same ordering.
        return Vector3.SqrMagnitude(curTarget.position - myTransform.position) > Vector3.SqrMagnitude(newTarget.position - myTransform.position);
    }

    // 在攻击范围内
    public bool IsInRange(Transform monster)
    {
        // The check compares against range squared: with range 6, a monster 5.9 units away (34.81
        // ≤ 36) is in range.
        return Vector3.SqrMagnitude(monster.position - myTransform.position) <= Mathf.Pow(range, 2);
    }

    // 目标朝向
    public bool IsTargetInAttackDirection()
    {
        Vector3 dir = attackTarget.myTransform.position - myTransform.position;
        dir.y = 0;
        // A target at the hero's position or straight above it counts as being in the facing cone.
        if (dir.Equals(Vector3.zero))
        {
            return true;
        }

        Quaternion targetLook = Quaternion.LookRotation(dir);
        float angelDiff = Quaternion.Angle(myTransform.rotation, targetLook); ;
        if (angelDiff < StaticDataCenter.GetConstVO().angle)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 播放攻击特效
    /// </summary>
    public EffectData PlayAttackEffect(EffectPlayType type)
    {
        // The sound plays on every call, even when no visual effect is configured.
        AudioMgr.PlaySound(soundAttack);
        if (attackEffects > 0)
        {

            if (effectTemp == null) { return null; }

            EffectData data = PlayEffect(effectTemp, type);
            // Flight effects are moved under effectParent and placed at their follow point's world
            // position before UpdateEffect steers them.
            if (type == EffectPlayType.FLIGHT)
            {
                if (data != null)
                {
                    data.transform.SetParent(effectParent);
                    data.transform.position = data.transFollow.position;
                }
            }
            return data;
        }

        return null;
    }

    /// <summary>
    /// 攻击范围介于该范围，则将该特效加入攻击特效位特效，则该怪物将会遭到伤害 通过子弹管理早攻击中还发射
    /// 通过该方式，保证特效的播放可控
    /// 普通攻击目前只有飞行物 	ATTACKSHOW		"0.飞行类攻击（飞行物）",
    /// 非飞行物类           ATTACKSHOW		"1.近战/非飞行物类",
    /// </summary>
    void UpdateEffect()
    {
        if (effectList == null || effectList.Count == 0 || effectDic == null) return;

        // 倒着遍历
        for (int i = effectList.Count - 1; i >= 0; i--)
        {

            // Iterating backward keeps the indices valid while entries are removed.
            EffectData attackEffect = effectList[i];
            if (!effectDic.ContainsKey(attackEffect))
            {
                effectList.Remove(attackEffect);
                continue;
            }
            else if (effectDic[attackEffect] == null || !effectDic[attackEffect].IsAlive())
            {

                // Projectiles whose target is gone or dead are dropped and released without
                // dealing damage.
                effectDic.Remove(attackEffect);
                effectList.Remove(attackEffect);
                attackEffect.Release();
                continue;
            }

            FbModelAnimation target = effectDic[attackEffect];
            // A projectile hits when the remaining distance is within one frame's travel. Speed 20
            // and a 0.02-second frame give 0.4, so a target 0.3 away is hit this frame.
            Vector3 targetPos = target.GetPoint(EffectPoint.Du).position;
            Vector3 targetDir = targetPos - attackEffect.transform.position;

            // 到达目标 对该目标造成伤害
            if (Vector3.Magnitude(targetDir) <= effectSpeed * Time.deltaTime)
            {

                target.BeAttack();

                FbModelMonsterAnimationCtrl monsetraniCtrl = target as FbModelMonsterAnimationCtrl;
                monsetraniCtrl.PlayHitEffect(attackEffect.GetEffectId());

                effectDic.Remove(attackEffect);
                effectList.Remove(attackEffect);
                attackEffect.Release();
            }
            else
            {
                // Otherwise the projectile faces the target point and moves one frame's travel
                // toward it.
                attackEffect.transform.LookAt(targetPos);
                attackEffect.transform.position += effectSpeed * targetDir.normalized * Time.deltaTime;
            }
        }
    }

    public override void Release()
    {
        base.Release();

        // InitData creates effectList, so a null list means there is nothing to free.
        if (effectList == null) return;

        foreach (EffectData attackEffect in effectList)
        {
            attackEffect.Release();
        }
        effectList.Clear();
        effectDic.Clear();

        if (releaseEffect != null)
        {
            releaseEffect.Release();
        }

        if (connectEffect != null)
        {
            connectEffect.BreakConnection();
            connectEffect.Release();
        }
    }
}
