using UnityEngine;

/// <summary>
/// A beam (laser) from the attacker to its target: it hits at once, then stays on the target,
/// following both and hitting again at the attacker's attack interval, while the attacker keeps
/// that target.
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
        Hurt();
    }

    /// <summary>
    /// Hurts the target, and again after each of the attacker's attack intervals while the
    /// attacker keeps this target (its later attacks on it fire no new beam:
    /// ActorAIBase.PlayAttackEffect); the beam goes once the target is gone or another is taken.
    /// </summary>
    void Hurt()
    {
        if (actorTo == null || !actorTo.IsAvaliable() || actorFrom == null || !actorFrom.IsAvaliable() || actorFrom.attackTarget != actorTo)
        {
            Release();
            return;
        }
        if (skillType == SkillType.Normal)
        {
            actorTo.CalculateAttackDamage(actorFrom, effectData.GetEffectId());
        }
        SetWait(actorFrom.actorInfo.attackCd);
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
        Hurt();
    }
}
