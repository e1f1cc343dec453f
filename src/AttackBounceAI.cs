/*
 * Sends a projectile that hits one target, waits, then jumps to the nearest other enemy until the
 * hit cap or the candidates run out. With no target it flies straight ahead and takes the first
 * enemy it passes in range. InitAI requires skill data, reads the wait between hits and fills
 * canDamageList. The base Update drives Move. StopMove applies damage and then either releases or
 * calls SetWait. StopWait picks the next target and restarts the flight through SetMoveNext.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackBounceAI : AttackAIBase
{
    private ActorAIBase targetActor;
    private Transform targetTrans;
    /// <summary>
    /// Seconds between a hit and the jump to the next target.
    /// </summary>
    private float waitDuration;

	// Use this for initialization
    public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if (seAI == null)
        {
            Release();
            return false;
        }

        // Set before base.InitAI, which overwrites totalDistance whenever attackTo is given, so
        // this reach only applies to untargeted shots.
        if (seAI != null && seAI.skillTargetTemp.castRadius != 0)
        {
            totalDistance = seAI.skillTargetTemp.castRadius;
        }

        base.InitAI(attackFrom, effect, attackTo, seAI);

        // Normal attacks from heroes wait for the hero's extraInterval; every other case uses the
        // skill effect duration.
        if (skillType == SkillType.Normal)
        {
            if (attackFrom is HeroAI)
            {
                waitDuration = StaticDataCenter.GetTime((attackFrom as HeroAI).heroTemp.extraInterval);
            }
            else
            {
                waitDuration = StaticDataCenter.GetTime(seAI.skillEffectTemp.duration);
            }
        }
        else
        {
            waitDuration = StaticDataCenter.GetTime(seAI.skillEffectTemp.duration);
        }

        // Excludes the initial target so the first bounce goes to someone else.
        GetTargetList(actorTo);

        myTransform.LookAt(posTo);

        return true;
	}

    public override bool Move()
    {
        if (actorTo != null)
        {
            // Tracks the target's hurt point every frame, so the projectile homes in.
            posTo = actorTo.GetPointHurt().position;
        }
        else
        {
            if (skillType == SkillType.Normal)
            {
                posTo = actorFrom.myTransform.position + actorFrom.myTransform.forward * actorFrom.actorInfo.range;
                // This second assignment replaces the first. The flight point ends up
                // totalDistance ahead of the spawn along the attacker's facing, at spawn height.
                posTo = actorFrom.myTransform.forward * totalDistance + posFrom;

                posTo.y = posFrom.y;
            }
            else
            {
                isTargetCampHero = false;
                posTo = actorFrom.myTransform.position + actorFrom.myTransform.forward * skillEffectAI.skillTargetTemp.castRadius;
                posTo = actorFrom.myTransform.forward * totalDistance + posFrom;

                posTo.y = posFrom.y;
            }
            // Takes the first in-range candidate. Once one is found, later frames home on it
            // instead of flying straight.
            actorTo = CheckAttackTarget();

        }
        myTransform.position = Vector3.MoveTowards(myTransform.position, posTo, Time.deltaTime * moveSpeed);
        myTransform.LookAt(posTo);
        
        return true;
    }

    public override void StopMove()
    {
        // An untargeted flight that reached its end point without a hit simply ends.
        if(actorTo == null)
        {
            Release();
            return;
        }
        if (skillType == SkillType.Normal)
        {
            actorTo.CalculateAttackDamage(actorFrom, effectData.GetEffectId());
            effectCount++;
            // Example: with targetNum 3, the third hit releases; with a cap of 0, the chain only
            // ends when no next target is found.
            if (effectCount >= effectCountMax && effectCountMax > 0)
            {
                Release();
            }
            else
            {
                SetWait(waitDuration);
            }
        }
        else
        {
            skillEffectAI.CalculateSkillDamage(actorTo);
            effectCount++;
            if (effectCount >= effectCountMax && effectCountMax > 0)
            {
                Release();
            }
            else
            {
                SetWait(waitDuration);
            }
        }
    }

    public override void StopWait()
    {
        actorTo = GetNextTarget(actorTo);
        if (actorTo == null)
        {
            Release();
        }
        else
        {
            SetMoveNext(actorTo);
        }
    }

    public ActorAIBase GetNextTarget(ActorAIBase target)
    {
        // If no remaining candidate is in reach, the list is rebuilt around the current target,
        // which lets already-hit actors back in, and the search is retried once.
        ActorAIBase rst = GetClosestTarget(target);
        if (rst == null)
        {
            GetTargetList(target);
            rst = GetClosestTarget(target);
        }

        return rst;
    }

    public ActorAIBase CheckAttackTarget()
    {
        if (effectCount >= effectCountMax && effectCountMax > 0)
        {
            return null;
        }
        foreach (ActorAIBase target in canDamageList)
        {
            if (target.IsAvaliable() && CheckInRange(target))
            {
                // Removing during the foreach is followed at once by return, so enumeration never
                // continues over the changed list.
                canDamageList.Remove(target);
                return target;
            }
        }

        return null;
    }
}
