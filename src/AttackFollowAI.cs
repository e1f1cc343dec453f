using UnityEngine;

/// <summary>
/// A beam (laser) from the attacker to its target: it hits at once, then stays on the target,
/// following both, for the effect's duration.
/// </summary>
public class AttackFollowAI : AttackAIBase
{
    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if (attackTo == null)
        {
            Release();
            return false;
        }
        return base.InitAI(attackFrom, effect, attackTo, seAI);
    }

    public override bool Move()
    {
        Follow();
        return true;
    }

    public override bool CheckMoveEnd()
    {
        return true;
    }

    void Follow()
    {
        if (actorFrom == null || actorTo == null)
        {
            return;
        }
        myTransform.position = actorFrom.GetPoint(EffectPoint.Weapon).position;
        posTo = actorTo.GetPointHurt().position;
        myTransform.LookAt(posTo);
    }

    public override void StopMove()
    {
        if (actorTo == null || !actorTo.IsAvaliable())
        {
            Release();
            return;
        }
        if (skillType == SkillType.Normal)
        {
            actorTo.CalculateAttackDamage(actorFrom, effectData.GetEffectId());
        }
        else if (skillEffectAI != null)
        {
            skillEffectAI.CalculateSkillDamage(actorTo);
        }
        if (effectData != null && effectData.duration > 0)
        {
            SetWait(effectData.duration);
        }
        else
        {
            Release();
        }
    }

    void LateUpdate()
    {
        if (isRunning && state == AttackState.AS_WAIT)
        {
            Follow();
        }
    }

    public override void StopWait()
    {
        Release();
    }
}
