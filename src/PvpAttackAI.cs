using UnityEngine;

/// <summary>
/// A PVP projectile: it flies to its target's hurt point and ends there. The damage of a PVP
/// battle comes from the round data the server sends: on arrival the attacker shows it
/// (PvpActorAI.ShowAttackDamage, which its attack leaves to the impact), and the round goes on.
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
        int effectId = effectData.GetEffectId();
        Release();
        ((PvpActorAI)actorFrom).ShowAttackDamage(effectId);
    }
}
