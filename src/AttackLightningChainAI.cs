using UnityEngine;

/// <summary>
/// Chain lightning: it strikes its target, then jumps to the nearest enemy of the last one hit
/// within the skill's radius, each once, until the skill's target count is reached or no enemy
/// is left in reach. The bolt is drawn between the two actors of each jump.
/// </summary>
public class AttackLightningChainAI : AttackAIBase
{
    private ActorAIBase chainFrom;
    private float hopInterval;

    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if (attackTo == null || seAI == null)
        {
            Release();
            return false;
        }
        base.InitAI(attackFrom, effect, attackTo, seAI);
        hopInterval = StaticDataCenter.GetTime(seAI.skillEffectTemp.duration);
        GetTargetList(actorTo);
        // The chain starts when the skill calls InitLightningChain.
        isRunning = false;
        return true;
    }

    /// <summary>
    /// Starts the chain at hop index, the bolt coming from the actor from (the attacker when
    /// null).
    /// </summary>
    public void InitLightningChain(int index, ActorAIBase from)
    {
        effectCount = index;
        chainFrom = from != null ? from : actorFrom;
        if (actorTo == null || !actorTo.IsAvaliable())
        {
            Release();
            return;
        }
        isRunning = true;
        Strike();
    }

    void Strike()
    {
        if (effectData != null)
        {
            effectData.SetConnection(chainFrom.GetPointHurt(), actorTo.GetPointHurt());
        }
        skillEffectAI.CalculateSkillDamage(actorTo);
        effectCount++;
        SetWait(hopInterval);
    }

    public override void StopWait()
    {
        ActorAIBase next = null;
        if (effectCountMax <= 0 || effectCount < effectCountMax)
        {
            next = GetClosestTarget(actorTo);
        }
        if (next == null)
        {
            Release();
            return;
        }
        chainFrom = actorTo;
        actorTo = next;
        Strike();
    }
}
