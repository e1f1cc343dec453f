using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A projectile flying straight. A normal attack follows its target and hurts it on arrival. A
/// skill shot flies to its end point and hurts the enemies it passes within its radius: a
/// penetrating shot every one of them up to the skill's target count, any other shot only the
/// first, where it stops; a shot that met nobody hurts its target at the end.
/// </summary>
public class AttackLineAI : AttackAIBase
{
    private bool hitOnWay;

    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        hitOnWay = false;
        base.InitAI(attackFrom, effect, attackTo, seAI);
        if (skillType != SkillType.Normal && skillEffectAI != null)
        {
            GetTargetList(null);
        }
        myTransform.LookAt(posTo);
        return true;
    }

    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, Vector3 direction, SkillEffectAI seAI)
    {
        hitOnWay = false;
        actorTo = null;
        base.InitAI(attackFrom, effect, direction, seAI);
        if (skillEffectAI != null)
        {
            GetTargetList(null);
        }
        myTransform.LookAt(posTo);
        return true;
    }

    public override bool Move()
    {
        if (skillType == SkillType.Normal && actorTo != null && actorTo.IsAvaliable())
        {
            posTo = actorTo.GetPointHurt().position;
        }
        myTransform.position = Vector3.MoveTowards(myTransform.position, posTo, Time.deltaTime * moveSpeed);
        myTransform.LookAt(posTo);

        if (skillType != SkillType.Normal && skillEffectAI != null && canDamageList != null)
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
        if (!hitOnWay && skillEffectAI != null && actorTo != null && actorTo.IsAvaliable())
        {
            skillEffectAI.CalculateSkillDamage(actorTo);
        }
        Release();
    }
}
