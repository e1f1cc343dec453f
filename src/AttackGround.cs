using UnityEngine;

/// <summary>
/// A shot that lands on the ground where its skill placed it (the skill's point): on landing it
/// hurts every enemy within the skill's radius of the landing point, then the effect stays for its
/// duration.
/// </summary>
public class AttackGround : AttackAIBase
{
    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        base.InitAI(attackFrom, effect, attackTo, seAI);
        posTo = myTransform.position;
        return true;
    }

    public override bool Move()
    {
        myTransform.position = Vector3.MoveTowards(myTransform.position, posTo, Time.deltaTime * moveSpeed);
        return true;
    }

    public override void StopMove()
    {
        if (skillType == SkillType.Normal || skillEffectAI == null)
        {
            if (actorTo != null && actorTo.IsAvaliable())
            {
                actorTo.CalculateAttackDamage(actorFrom, effectData.GetEffectId());
            }
            Release();
            return;
        }
        GetTargetList(null);
        foreach (ActorAIBase actor in canDamageList)
        {
            if (CheckInRange(actor))
            {
                skillEffectAI.CalculateSkillDamage(actor);
            }
        }
        float duration = StaticDataCenter.GetTime(skillEffectAI.skillEffectTemp.duration);
        if (duration > 0)
        {
            SetWait(duration);
        }
        else
        {
            Release();
        }
    }

    public override void StopWait()
    {
        Release();
    }
}
