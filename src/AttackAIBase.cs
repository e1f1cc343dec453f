/*
 * Drives a projectile or attack effect from its spawn point toward a target actor or along a
 * direction, and applies damage when it arrives. Each InitAI overload reads the skill data, or
 * falls back to PvP or normal-attack defaults, records the start and end points, and calls
 * StartMove. Update then runs a small state machine. In AS_MOVE it calls the subclass Move and
 * CheckMoveEnd each frame, and in AS_WAIT it counts down stateTime. When the phase ends it hands
 * off to StopMove or StopWait. Release ends the cycle and stops the effect, while canDamageList is
 * shared by the target-picking helpers used by multi-hit subclasses.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackAIBase : MonoBehaviour {

    /// <summary>
    /// SetMoveSpeed does not clamp a speed below this floor up to it; it swaps in
    /// MOVE_SPEED_DEFAULT instead.
    /// </summary>
    public const float MOVE_SPEED_MIN = 200.0f;
    /// <summary>
    /// Also used by the direction overload of InitAI as the distance at which posTo is placed.
    /// </summary>
    public const float MOVE_SPEED_DEFAULT = 2000.0f;

    /// <summary>
    /// While false, Update returns at once; StartMove sets it and Release clears it.
    /// </summary>
    public bool isRunning = false;
    /// <summary>
    /// Set when a move or wait phase finishes, so StopMove or StopWait runs once per phase;
    /// StartMove and SetWait clear it to begin a new phase.
    /// </summary>
    public bool isActionOver = false;
    public GameObject bulletPic;
    public AttackState state;
    protected DamageType damType = DamageType.PointDamage;

    protected ActorAIBase actorFrom;
    protected ActorAIBase actorTo;

    public Vector3 posFrom;
    public Vector3 posTo;
    public float moveSpeed = 2000;
    /// <summary>
    /// Spawn-to-target distance taken at init; subclasses use it to scale the arc pitch or as the
    /// reach of an untargeted flight.
    /// </summary>
    protected float totalDistance;
    protected float stateTime;

    /// <summary>
    /// Chooses which side GetTargetList scans: the hero list when true, the monster list otherwise.
    /// </summary>
    protected bool isTargetCampHero = false;
    /// <summary>
    /// Radius that CheckInRange adds to the target's collider radius.
    /// </summary>
    protected int castRadius;
    /// <summary>
    /// Hits dealt so far, compared with effectCountMax by AttackBounceAI, where a cap of zero or
    /// less never ends the chain by count.
    /// </summary>
    protected int effectCount;
    protected int effectCountMax;
    protected float angleRot = 0;
    /// <summary>
    /// Candidate targets, created lazily and refilled by GetTargetList; GetClosestTarget removes
    /// each target it returns so it is not picked twice before a refill.
    /// </summary>
    protected List<ActorAIBase> canDamageList;
    protected EffectData effectData;
    protected SkillEffectAI skillEffectAI;

    protected SkillType skillType;
    protected SkillSpecialEffect specialEffect;

    protected Transform myTransform;

	public void SetMoveSpeed(int speed)
	{
		// For example, SetMoveSpeed(150) gives 2000, while SetMoveSpeed(500) gives 500.
		if(speed < MOVE_SPEED_MIN)
		{
			moveSpeed = MOVE_SPEED_DEFAULT;
		}
		else
		{
			moveSpeed = speed;
		}
		
	}

	// Use this for initialization
    public virtual bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        myTransform = transform;
        effectData = effect;
        skillEffectAI = seAI;
        // Unity only calls Update on active objects, so the projectile must be activated before
        // StartMove.
        gameObject.SetActive(true);

        if(skillEffectAI != null)
        {
            skillType = skillEffectAI.skillType;
            specialEffect = (SkillSpecialEffect)skillEffectAI.skillTargetTemp.specialEffect;
            // Line and Penetrate bullets use the skill's bulletRadius as their hit radius; all
            // other fly types use castRadius.
            if (effectData.effectTemp.flyType == (int)EffectFlyType.Line || effectData.effectTemp.flyType == (int)EffectFlyType.Penetrate)
            {
                castRadius = skillEffectAI.skillTargetTemp.bulletRadius;
            }
            else
            {
                castRadius = skillEffectAI.skillTargetTemp.castRadius;
            }
            effectCount = 0;
            effectCountMax = skillEffectAI.skillTargetTemp.targetNum;
        }
        else if(Main.IsInPvpBattle())
        {
            skillType = SkillType.Active;
            specialEffect =SkillSpecialEffect.None;
        }
        else
        {
            skillType = SkillType.Normal;
            specialEffect = SkillSpecialEffect.None;
            // Normal attacks reach as far as the attacker's own range; only HeroAI attackers get a
            // target cap, from extraTarget.
            castRadius = attackFrom.actorInfo.range;
            effectCount = 0;
            if(attackFrom is HeroAI)
            {
                effectCountMax = (attackFrom as HeroAI).heroTemp.extraTarget;
            }   
        }

        damType = DamageType.PointDamage;

		actorFrom = attackFrom;
		actorTo = attackTo;
		// The start point is wherever this object already is, so the caller must position it
		// before InitAI.
		posFrom = myTransform.position;
        // With a null target, posTo and totalDistance keep their previous values; AttackArcAI
        // rejects that case.
        if (attackTo != null)
        {
            isTargetCampHero = attackTo.isCampHero;
            posTo = attackTo.GetPointHurt().position;

            totalDistance = Vector3.Distance(posFrom, posTo);
        }

        // Called last so that Update only ever sees a fully initialised state.
        StartMove();

        return true;
	}

    public virtual void SetDefaultRot(float angle)
    {
        angleRot = angle;
    }

    /// <summary>
    /// Untargeted overload. No actorTo is set, and castRadius and the counters are only filled from
    /// skill data.
    /// </summary>
    public virtual bool InitAI(ActorAIBase attackFrom, EffectData effect, Vector3 direction, SkillEffectAI seAI)
    {
        myTransform = transform;
        effectData = effect;
        skillEffectAI = seAI;
        gameObject.SetActive(true);

        if(skillEffectAI != null)
        {
            skillType = skillEffectAI.skillType;
            specialEffect = (SkillSpecialEffect)skillEffectAI.skillTargetTemp.specialEffect;
            castRadius = skillEffectAI.skillTargetTemp.castRadius;
            effectCount = 0;
            effectCountMax = skillEffectAI.skillTargetTemp.targetNum;
        }
        else if(Main.IsInPvpBattle())
        {
            specialEffect =SkillSpecialEffect.None;
            skillType = SkillType.Active;
        }
        else
        {
            skillType = SkillType.Normal;
            specialEffect = SkillSpecialEffect.None;
        }
		
        damType = DamageType.PointDamage;

        actorFrom = attackFrom;
        posFrom = myTransform.position;
        isTargetCampHero = false;
        // The end point is measured from the attacker rather than from the projectile, at 2000
        // units along the normalised direction. For example, an attacker at the origin with
        // direction (0,0,5) gives posTo (0,0,2000).
        posTo = attackFrom.myTransform.position + direction * MOVE_SPEED_DEFAULT / direction.magnitude;

        totalDistance = Vector3.Distance(posFrom, posTo);
        StartMove();

        return true;
    }

    /// <summary>
    /// Marks the attack AS_END and halts Update. A second call finds effectData already null and
    /// skips Stop.
    /// </summary>
    public void Release()
    {
        state = AttackState.AS_END;
        isRunning = false;
        
        if (effectData != null)
        {
            effectData.Stop();
            effectData = null;
        }
        skillEffectAI = null;
    }

	// Update is called once per frame
	void Update () {
		
		if (!isRunning)
			return;

        if (isActionOver)
        {
            return; 
        }
        if (state == AttackState.AS_MOVE)
        {
            // The move ends either when the subclass Move reports false or when the end point is
            // reached. isActionOver is set before StopMove so that StopMove can begin a new phase
            // through SetWait or StartMove, which clear it again.
            if (!Move() || CheckMoveEnd())
            {
                isActionOver = true;
                StopMove();
            }
        }
        else if (state == AttackState.AS_WAIT)
        {
            stateTime -= Time.deltaTime;
            if(stateTime <= 0)
            {
                isActionOver = true;
                StopWait();
            }
        }
    }

    public virtual void StartMove()
    {
        isRunning = true;
        state = AttackState.AS_MOVE;
        isActionOver = false;
    }

    public void SetMoveNext(ActorAIBase attackTo)
    {
        actorTo = attackTo;
        StartMove();
    }

    /// <summary>
    /// The base does not move the object; subclasses override this, returning false to end the
    /// flight early.
    /// </summary>
    public virtual bool Move()
    {
        return true;
    }

    public virtual bool CheckMoveEnd()
    {
        // Arrival counts once the projectile is within 5 units of posTo.
        if (Vector3.Distance(posTo, myTransform.position) < 5.0f)
            return true;
        return false;
    }

    public virtual void StopMove()
    {
        // Only normal attacks deal damage and release here. For other skill types nothing happens,
        // so Update idles because isActionOver stays true.
        if (skillType == SkillType.Normal)
        {
            actorTo.CalculateAttackDamage(actorFrom,effectData.GetEffectId());
            Release();
        }
    }

    /// <summary>
    /// Does not touch isRunning, so a wait only progresses while the attack is still running.
    /// </summary>
    public void SetWait(float time)
    {
        stateTime = time;
        state = AttackState.AS_WAIT;
        isActionOver = false;
    }

    public virtual void StopWait()
    { }

    public bool CheckInRange(ActorAIBase target, bool fromAttacker = false)
    {
        int ColliderAdport = 1;
        // With fromAttacker, distance is measured from the attacker instead of the projectile, and
        // one extra unit of slack is added.
        Vector3 fromPos = fromAttacker ? actorFrom.myTransform.position : myTransform.position;

        Vector3 dis = target.transform.position - fromPos;
        // Example: castRadius 100, collider radius 20 and fromAttacker true give 121. That value
        // is compared squared against the squared offset, which avoids a square root.
        float realRange = castRadius + target.actorInfo.colliderRadius + (fromAttacker?ColliderAdport:0);
        if (dis.sqrMagnitude <= realRange * realRange)
            return true;

        return false;
    }

    public void GetTargetList(ActorAIBase target)
    {
        // The list is reused across calls, so each call replaces its previous contents.
        if (canDamageList == null)
        {
            canDamageList = new List<ActorAIBase>();
        }
        else
        {
            canDamageList.Clear();
        }

        List<ActorAIBase> list = null;
        // Without a battle manager the list stays empty.
        if (LevelManagerBattle.instance != null)
        {
            list = isTargetCampHero ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetMonsterList();
        }
        
        if(list != null)
        {
            foreach(ActorAIBase actor in list)
            {
                // The current target and any unavailable actors are left out.
                if(actor != target && actor.IsAvaliable())
                {
                    canDamageList.Add(actor);
                }
            }
        }
    }

    /// <summary>
    /// Finds the available candidate nearest to target by squared distance. It is returned and
    /// removed from the list only if it lies within the skill castRadius; this needs skillEffectAI
    /// to be set.
    /// </summary>
    public ActorAIBase GetClosestTarget(ActorAIBase target)
    {
        ActorAIBase temp = null;
        float dis = float.MaxValue;
        foreach (ActorAIBase actor in canDamageList)
        {
            if(!actor.IsAvaliable())
            {
                continue;
            }
            Vector3 targetDis = actor.transform.position - target.transform.position;
            if (dis > targetDis.sqrMagnitude)
            {
                dis = targetDis.sqrMagnitude;
                temp = actor;
            }
        }
        if(temp == null)
        {
            return null;
        }
        // Uses the skill's castRadius rather than the castRadius field, which for Line and
        // Penetrate holds bulletRadius. Example: a radius of 300 accepts a squared distance of
        // 80000 (about 283 units) but rejects 100000.
        float cellCastRadius = (skillEffectAI.skillTargetTemp.castRadius );
        if (dis <= cellCastRadius * cellCastRadius)
        {
            canDamageList.Remove(temp);
            return temp;
        }
        return null;
    }

    /// <summary>
    /// Keeps up to needCount in-radius candidates, replacing the farthest kept one whenever a
    /// nearer one appears. The result is unsorted, and nothing is removed from canDamageList.
    /// </summary>
    public ActorAIBase[] GetClosestTargets(ActorAIBase target, int needCount)
    {
        List<ActorAIBase> tempResult = new List<ActorAIBase>();

        float cellCastRadius = skillEffectAI.skillTargetTemp.castRadius;
        foreach (ActorAIBase temp in canDamageList)
        {
            if (!temp.IsAvaliable())
            {
                continue;
            }
            Vector3 targetDis = temp.transform.position - target.transform.position;
            if (targetDis.sqrMagnitude > cellCastRadius * cellCastRadius)
            {
                continue;
            }
            // 建数组
            if (tempResult.Count < needCount)
            {
                tempResult.Add(temp);
            }
            else
            {
                int farIndex = -1;
                // Starting from the new candidate's distance means only a kept entry farther than
                // the candidate gets replaced. If none is farther, farIndex stays -1 and the
                // candidate is dropped.
                float farDis = targetDis.sqrMagnitude;
                for (int i =0; i < tempResult.Count; i++)
                {
                    Vector3 compareDis = tempResult[i].transform.position - target.transform.position;
                    if (farDis < compareDis.sqrMagnitude)
                    {
                        farDis = compareDis.sqrMagnitude;
                        farIndex = i;
                    }
                }
                if (farIndex >= 0)
                {
                    tempResult[farIndex] = temp;
                }
            }

        }
        return tempResult.ToArray();
    }
}
