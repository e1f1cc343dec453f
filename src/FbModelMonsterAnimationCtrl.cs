/*
 * Runs a display monster that walks from its spawn point toward the shared destination. It is
 * removed when it arrives or when its death animation ends. A small state machine cycles Move,
 * BeHurt and Idle, and switches to Die on the last hit; heroes land hits through BeAttack and
 * PlayHitEffect. Hit effects are collected so DestroySelf can release them along with the
 * monster's controller. The valid flag stops all updates once the monster is destroyed or
 * released.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbModelMonsterAnimationCtrl : FbModelAnimation
{
    public FbModelDisplayItemCtr monsterCtr;                 // 怪物的具体controller
    public int HP;                                           // 生命值

    private float speed;                                     // 移动速度
    private Transform destination;					         // 目标地点
    private Vector3 moveDir;						         // 移动方向
    private bool valid;							             // 合法 怪物生命被扣完 值转false

    private List<EffectData> hitEffectList;                  // 攻击效果释放列表
    protected override void InitData()
    {

        base.InitData();
        myTransform.localPosition = Vector3.zero;
        myTransform.localRotation = Quaternion.Euler(new Vector3(0, 50, 0));
        myTransform.localScale = Vector3.one;
        hitEffectList = new List<EffectData>();

        destination = FbModelDisplayManager.instance.destination;
        // The direction is fixed from the starting position, so the monster walks in a straight
        // line.
        moveDir = (destination.position - myTransform.position).normalized;

        stateDuration = 0.0f;
        stateTimer = 0.0f;

        speed = FbModelDisplayManager.instance.config.monsterMoveSpeed;
        key = FbModelDisplayManager.monsterKey++;
        // Keys wrap: the shared counter increases per monster, and a key above 100 becomes 0 with
        // the counter reset to 1, so the next monster gets key 1.
        if (key > 100) { key = 0; FbModelDisplayManager.monsterKey = 1; }
        curState = preState = ActorStatus.Idle;

        // Integer Random.Range excludes the upper bound, so HP is 1, 2 or 3.
        HP = Random.Range(1, 4);

        valid = true;

    }

    public override void InitActorInfo(params object[] param)
    {

    }

    public override void OnStart()
    {
        base.OnStart();

        ChangeState(ActorStatus.Move);
    }

    void Update()
    {

        UpdateTime();
        UpdateState();
    }

    // 更新时间
    void UpdateTime()
    {
        this.stateTimer += Time.deltaTime;
    }

    // 更新怪物状态
    void UpdateState()
    {

        if (!valid)
        {
            return;
        }

        switch (curState)
        {

            case ActorStatus.Move:
                UpdateMove();
                break;
            case ActorStatus.BeHurt:
                UpdateBeHurt();
                break;
            case ActorStatus.Born:
                UpdateBorn();
                break;
            case ActorStatus.Die:
                UpdateDie();
                break;
            case ActorStatus.Attack:
                UpdateAttack();
                break;
            case ActorStatus.Idle:
                UpdateIdle();
                break;
        }
    }

    //------------------------切换状态模块----------------------
    // 怪物出现
    protected override void EnterBorn()
    {
        actorAnim.PlayAni(AniType.ChuSheng01);
        stateDuration = 0.2f;
    }

    // 怪物受击
    protected override void EnterBeHurt()
    {
        stateDuration = actorAnim.PlayAni(AniType.BeiJi01);
    }

    // 怪物跑动
    protected override void EnterMove()
    {
        actorAnim.PlayAni(AniType.PaoBu01);
    }

    // 怪物死亡
    protected override void EnterDie()
    {
        stateDuration = actorAnim.PlayAni(AniType.SiWang01);
    }

    // 怪物待机
    protected override void EnterIdle()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
        stateDuration = 0.1f;
    }

    //-----------------------更新状态模块----------------------
    void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.Move);
        }
    }

    void UpdateBeHurt()
    {
        if (stateTimer >= stateDuration)
        {
            // After a hit, the monster idles for the short Idle duration and then moves again.
            ChangeState(ActorStatus.Idle);
        }
    }

    void UpdateMove()
    {
        Vector3 deltaPos = moveDir * speed * Time.deltaTime;
        // A dot product that is not positive means the destination is no longer ahead along this
        // step, so the monster is removed instead of moved.
        if (Vector3.Dot(destination.position - myTransform.position, deltaPos) <= 0)
        {
            DestroySelf();
        }
        else
        {
            myTransform.position += deltaPos;
        }
    }

    void UpdateDie()
    {
        if (stateTimer >= stateDuration)
        {
            DestroySelf();
        }
    }

    void UpdateAttack()
    {

    }

    void UpdateIdle()
    {
        if (stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.Move);
        }
    }

    //-----------------------控制怪物是否存在模块----------------------
    public override void BeAttack()
    {
        // Each hit removes one HP. A monster with 2 HP plays its hurt animation on the first hit
        // and dies on the second.
        HP--;
        if (HP <= 0)
        {
            ChangeState(ActorStatus.Die);
        }
        else
        {
            ChangeState(ActorStatus.BeHurt);
        }
    }

    private void DestroySelf()
    {
        // 销毁所有特效
        valid = false;
        // valid is cleared before this point, which stops UpdateState and makes IsAlive false, so
        // heroes drop this monster as a target.
        if (hitEffectList != null && hitEffectList.Count > 0)
        {
            foreach (EffectData data in hitEffectList)
            {
                if (data != null)
                {
                    data.Release();
                }
            }
            hitEffectList.Clear();
        }
        HP = 0;

        monsterCtr.Release();
    }

    public override bool IsAlive()
    {
        // A dying monster is not alive, so heroes stop targeting it while its death animation
        // plays.
        return valid && curState != ActorStatus.Die;
    }

    /// <summary>
    /// 播放主武器被击打，敌人身上特效
    /// </summary>
    /// <param name="effectId">主武器ItemId</param>
    public void PlayHitEffect(int effectId = 0)
    {
        EffectData effect = null;
        if (effectId > 0)
        {
            EffectTemplateVO template = EffectTemplateVODataCenter.GetTemplateVO(effectId);
            // An unknown effect ID ends the call with no hit effect at all, while a known ID whose
            // effect fails to play falls back to the default.
            if (template == null) { return; }
            effect = PlayEffect(template, EffectPlayType.HITDAMAGE);
        }
        if (effect == null) // 没有被攻击特效，则使用默认特效
        {
            // The default template is looked up by ID 1 and played as a RELEASE effect.
            EffectTemplateVO template = EffectTemplateVODataCenter.GetTemplateVO(1);
            effect = PlayEffect(template, EffectPlayType.RELEASE);
        }
        if (effect != null)
        {
            // The effect is tracked so DestroySelf can release it.
            this.hitEffectList.Add(effect);
        }
    }

    public override void Release()
    {
        base.Release();
        // Clearing valid stops UpdateState and makes IsAlive false after release.
        valid = false;
    }
}
