using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A projectile flying straight; a multi-shot's bullet (no target) flies along the attacker's
/// facing turned by its angle. A normal attack follows its target and hurts it on arrival. A
/// penetrating or multi-shot skill shot hurts the enemies it passes within its radius: a
/// penetrating shot every one of them up to the skill's target count, a multi-shot only the
/// first, where it stops; a shot that met nobody hurts its target at the end. Any other skill
/// shot hurts nobody: its skill does once the shot has stopped.
/// </summary>
public class AttackLineAI : AttackAIBase
{
    private bool hitOnWay;
    private bool hurts;

    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        base.InitAI(attackFrom, effect, attackTo, seAI);
        InitShot();
        return true;
    }

    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, Vector3 direction, SkillEffectAI seAI)
    {
        actorTo = null;
        base.InitAI(attackFrom, effect, direction, seAI);
        InitShot();
        return true;
    }

    void InitShot()
    {
        hitOnWay = false;
        hurts = specialEffect == SkillSpecialEffect.Penetrate || specialEffect == SkillSpecialEffect.MultiShot;
        if (hurts)
        {
            GetTargetList(null);
        }
        myTransform.LookAt(posTo);
    }

    public override void SetDefaultRot(float angle)
    {
        base.SetDefaultRot(angle);
        if (actorTo == null && specialEffect == SkillSpecialEffect.MultiShot)
        {
            InitAI(actorFrom, effectData, Quaternion.Euler(0, angle, 0) * actorFrom.myTransform.forward, skillEffectAI);
        }
    }

    public override bool Move()
    {
        if (skillType == SkillType.Normal && actorTo != null && actorTo.IsAvaliable())
        {
            posTo = actorTo.GetPointHurt().position;
        }
        myTransform.position = Vector3.MoveTowards(myTransform.position, posTo, Time.deltaTime * moveSpeed);
        myTransform.LookAt(posTo);

        if (hurts)
        {
            return HitOnWay();
        }
        return true;
    }

    /// <summary>
    /// Hurts the enemies now within the shot's radius; false once the shot must stop.
    /// </summary>
    bool HitOnWay()
    {
        bool penetrate = specialEffect == SkillSpecialEffect.Penetrate;
        for (int i = canDamageList.Count - 1; i >= 0; i--)
        {
            ActorAIBase actor = canDamageList[i];
            if (!actor.IsAvaliable() || !CheckInRange(actor))
            {
                continue;
            }
            canDamageList.RemoveAt(i);
            skillEffectAI.CalculateSkillDamage(actor);
            hitOnWay = true;
            effectCount++;
            if (!penetrate || (effectCountMax > 0 && effectCount >= effectCountMax))
            {
                return false;
            }
        }
        return true;
    }

    public override void StopMove()
    {
        if (skillType == SkillType.Normal)
        {
            if (actorTo != null && actorTo.IsAvaliable())
            {
                base.StopMove();
            }
            else
            {
                Release();
            }
            return;
        }
        if (hurts && !hitOnWay && actorTo != null && actorTo.IsAvaliable())
        {
            skillEffectAI.CalculateSkillDamage(actorTo);
        }
        Release();
    }
}
