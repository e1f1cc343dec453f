using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An interactive object of the battle scene (SceneInteractiveTemplateVO): when the battle starts
/// it waits ready; once an enemy comes within its cast range it sets off its skill at the nearest
/// one, then cools down for its cooldown and is ready again, until it has gone off triggerTimes
/// times (0: without end).
/// </summary>
public class InteractiveAI : ActorAIBase
{
    public SceneInteractiveTemplateVO interactiveTemp;
    private int triggeredCount;
    private ActorAIBase triggerTarget;

    public void Init(int id)
    {
        InitData(id);
        interactiveTemp = StaticDataCenter.GetSceneInteractiveTemplate(id);
        triggeredCount = 0;
        if (interactiveTemp != null)
        {
            actorInfoBackUp.name = actorInfo.name = interactiveTemp.name;
            actorInfoBackUp.range = actorInfo.range = interactiveTemp.castRange;
        }
        actorInfoBackUp.myId = actorInfo.myId = id;
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = 1;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = 0;

        skillAI = gameObject.GetComponent<SkillAIInteractive>();
        if (skillAI == null)
        {
            skillAI = gameObject.AddComponent<SkillAIInteractive>();
        }
        skillAI.InitSkillData(this);
        buffManager.InitBuffMgr(this);
        ChangeState(ActorStatus.Idle);
        // Its model is the mark's, already made, so no model load ends in InitAtt: it runs here,
        // and with it the object's updates.
        InitAtt();
    }

    public override void StartBattle()
    {
        if (interactiveTemp != null)
        {
            ChangeState(ActorStatus.TriggerReady);
        }
    }

    protected override void EnterIdle()
    {
    }

    protected override void UpdateTriggerReady()
    {
        triggerTarget = FindTriggerTarget();
        if (triggerTarget != null)
        {
            ChangeState(ActorStatus.TriggerCast);
        }
    }

    ActorAIBase FindTriggerTarget()
    {
        ActorAIBase nearest = null;
        float best = float.MaxValue;
        List<ActorAIBase> enemies = LevelManagerBattle.GetMonsterList();
        if (enemies == null)
        {
            return null;
        }
        float range = interactiveTemp.castRange;
        foreach (ActorAIBase actor in enemies)
        {
            if (actor == null || !actor.IsAvaliable())
            {
                continue;
            }
            float d = Vector3.SqrMagnitude(actor.myTransform.position - myTransform.position);
            if (d <= range * range && d < best)
            {
                best = d;
                nearest = actor;
            }
        }
        return nearest;
    }

    protected override void EnterTriggerCast()
    {
        triggeredCount++;
        attackTarget = triggerTarget;
        stateDuration = StaticDataCenter.GetTime(interactiveTemp.effectLastTime);
        SkillManager skill = skillAI.skill1 != null ? skillAI.skill1 : skillAI.passiveSkill1;
        if (skill != null && triggerTarget != null)
        {
            skill.StartSkillEffects(triggerTarget.myTransform.position);
        }
    }

    protected override void UpdateTriggerCast()
    {
        if (stateTimer >= stateDuration)
        {
            if (interactiveTemp.triggerTimes > 0 && triggeredCount >= interactiveTemp.triggerTimes)
            {
                ChangeState(ActorStatus.Idle);
            }
            else
            {
                ChangeState(ActorStatus.TriggerCD);
            }
        }
    }

    protected override void EnterTriggerCD()
    {
        stateDuration = StaticDataCenter.GetTime(interactiveTemp.cooldown);
    }

    protected override void UpdateTriggerCD()
    {
        if (stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.TriggerReady);
        }
    }
}
