using UnityEngine;

/// <summary>
/// A PVP projectile: it flies to its target's hurt point and ends there. The damage of a PVP
/// battle comes from the round data the server sends, so the shot only shows the attack.
/// </summary>
public class PvpAttackAI : AttackAIBase
{
    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if (attackTo == null)
        {
            Release();
            return false;
        }
        base.InitAI(attackFrom, effect, attackTo, seAI);
        myTransform.LookAt(posTo);
        return true;
    }

    public override bool Move()
    {
        if (actorTo != null)
        {
            posTo = actorTo.GetPointHurt().position;
        }
        myTransform.position = Vector3.MoveTowards(myTransform.position, posTo, Time.deltaTime * moveSpeed);
        myTransform.LookAt(posTo);
        return true;
    }

    public override void StopMove()
    {
        Release();
    }
}
