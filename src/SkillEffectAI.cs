/*
 * Runs one effect of a skill cast by myActor. It picks targets, times the visual phases, then
 * applies damage, cure, buffs, summons or other effects. InitSkillEffect loads the templates and
 * works out which of the release, flight and placement phases exist. An Active method then picks
 * targets and the center point and resets the shared clock and counters. UpdateSkillEffect is then
 * called repeatedly and walks the phases in order; each finished phase adds its length to
 * skillEffectTimeModify, so the next phase measures time from zero. The damage phase fires
 * ProcessSkillEffect on a tick schedule, which filters targets with CheckInRange and tallies
 * results into the war report.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//技能效果
public class SkillEffectAI 
{
	public ActorAIBase			myActor;
	public SkillTemplateVO		skillTemp;
	public SkillControlTemplateVO skillCtrlTemp;
	public SkillEffectTemplateVO skillEffectTemp;
	public SkillTargetTemplateVO skillTargetTemp;
	
	/// <summary>
	/// Buff added on hit. ProcessBuff and CalculateSkillDamage set it to each extra buff id just
	/// before an AddBuff(this) call and restore it right after, so its value at that call is what
	/// tells the extra buffs apart.
	/// </summary>
	public int buffId = 0;
	/// <summary>
	/// Delay before the first damage tick, in the same template units as the tick interval;
	/// UpdateSkillDamage and GetPreCastTime both add it to the tick schedule.
	/// </summary>
	public int startDelay = 0;
	/// <summary>
	/// Visual effect id used by every phase; a skin id above zero passed to InitSkillEffect wins
	/// over the skill template's effectId.
	/// </summary>
	public int showEffectId = 0;
	
	
	public bool isPlaying = false;
	
	/// <summary>
	/// Gates the release and placement visuals only; flight bullets, damage, buffs and reports run
	/// whatever its value.
	/// </summary>
	private bool canPlayShow = true;
	/// <summary>
    /// 技能效果：产生伤害
    /// </summary>
	private bool activeEffectDamage = false;

	private float skillEffectTimeStart = 0;
	/// <summary>
	/// Time into the current phase: elapsed since skillEffectTimeStart minus skillEffectTimeModify,
	/// recomputed by UpdateSkillEffectTime.
	/// </summary>
	private float skillEffectTime = 0;
	/// <summary>
	/// Each finished phase adds its length here; e.g. start 10.0 and a finished 0.3 release give
	/// skillEffectTime 0.2 at Time.time 10.5.
	/// </summary>
	private float skillEffectTimeModify = 0;   // 可能需要修改的技能持续时间
	/// <summary>
	/// Spacing between damage ticks; ProcessAttraction also reads it as the pull duration.
	/// </summary>
	private int ef1IntervalTime = 0;           // 可能被修改后持续时间值，因为可能是循环持续时间			
	/// <summary>
	/// Ticks already fired in this activation; the next one is due at startDelay + effectCount *
	/// ef1IntervalTime.
	/// </summary>
	private int effectCount = 0;
	/// <summary>
	/// Tick count from the template's amount; 0 behaves as a single tick in UpdateSkillDamage and
	/// in the total helpers.
	/// </summary>
	private int effectTotalCount = 0;
	
	/// <summary>
	/// Buffs removed by ProcessClearBuff since the last ActiveSkillEffect; passed to the halo check
	/// at the end of ProcessSkillEffect.
	/// </summary>
	private int clearBuffCount = 0;
	private int calcBuffCount = 0;		//buff减计数
	
	/// <summary>
	/// Set on activation from releaseEffectTime &gt;= 0 and cleared when the release phase ends;
	/// the fly and place flags follow the same pattern.
	/// </summary>
	private bool releaseEffectPlay = false;
	/// <summary>
	/// Release phase length converted by StaticDataCenter.GetTime, or -1 when the effect template
	/// names no release part; flyEffectTime and placeEffectTime keep the same -1 rule.
	/// </summary>
	private float releaseEffectTime = 0;
	
	private bool flyEffectPlay = false;
	private float flyEffectTime = 0;
	
	private bool placeEffectPlay = false;
	private float placeEffectTime = 0;
	
	/// <summary>
	/// Only written by GetCastWarningTarget, from castRadius.
	/// </summary>
	public float castWarningRange = 1.0f;   // 当前技能可造成伤害的范围
	/// <summary>
	/// Center of the effect on the ground plane; GetTargetPos sets it with y forced to 0, and range
	/// checks, placement, summons and pulls read it.
	/// </summary>
	public Vector3 posTarget;
	/// <summary>
	/// Sum of the damage values returned by targets in CalculateSkillDamage, reset by each
	/// activation.
	/// </summary>
	public int    skillTotalDamage = 0;
	 
	/// <summary>
	/// Holds the bullet fired in the default flight; UpdateFlyEffect keeps the phase open while its
	/// isRunning stays true.
	/// </summary>
	private AttackAIBase attackAI;   // 攻击AI    用于判断弹道是否结束
	/// <summary>
	/// Copied from the target template on activation; selects the flight behavior in
	/// UpdateFlyEffect.
	/// </summary>
	private SkillSpecialEffect  specialEffect = SkillSpecialEffect.None;
	
	/// <summary>
	/// Reused across activations; GetTargetList clears it instead of allocating a new list.
	/// </summary>
	private List<ActorAIBase> targetActorList;  // 目标作用的对象列表
	
	public  AttackProperty attackProperty = AttackProperty.Physic;
	
	public SkillType skillType = SkillType.Passive;  // 技能类型
	
    /// <summary>
    /// 是否明确指定类型的目标, 如指定施法者自己为目标
    /// </summary>
	private bool isSpecificTarget = false;

	public WarReportSkill reportSkill;
	/// <summary>
	/// May be null, in which case every Report method returns without doing anything.
	/// </summary>
	public WarReportSkillEffect report;

	public SkillEffectAI(SkillType skillT, bool canShow)
	{
		// skillType decides where passive summons land and whether release visuals are registered
		// with the level manager.
		skillType = skillT;
		canPlayShow = canShow;
	}

	public void InitSkillEffect(ActorAIBase actor, SkillTemplateVO skillTemp, SkillControlTemplateVO skillCtrlTemp, 
	                            SkillEffectTemplateVO skillEffectTemp,int targetId ,int buffId, int startTime, int skinShowEffectId=0)
	{
		// Must run before any Active method, since activation and updates read the templates and
		// phase times set here; targetId is looked up anew on each call.
		this.myActor = actor;
		this.skillTemp = skillTemp;
		this.skillCtrlTemp = skillCtrlTemp;
		this.skillEffectTemp = skillEffectTemp;
		this.skillTargetTemp = SkillTargetTemplateVODataCenter.GetTemplateVO(targetId, true);
		this.buffId = buffId;
		this.startDelay = startTime;
		this.showEffectId = skinShowEffectId > 0 ? skinShowEffectId : skillTemp.effectId;
		
		this.attackProperty = (AttackProperty)skillEffectTemp.attribute;
		
		// -1 marks a phase as absent; only phases whose part is named in the effect template get a
		// real time below.
		this.releaseEffectTime = this.flyEffectTime = this.placeEffectTime = -1;
		this.skillEffectTimeStart = this.skillEffectTime = this.skillEffectTimeModify = 0;
		this.effectCount = 0;
		this.isPlaying = false;
		
		this.effectTotalCount = skillEffectTemp.amount;
		this.ef1IntervalTime = skillEffectTemp.duration;

		//效果有无
		EffectTemplateVO tempVo = EffectTemplateVODataCenter.GetTemplateVO(showEffectId, false);
		// With no effect template all three phases stay at -1, so an activation goes straight to
		// the damage ticks after the error is logged.
		if (tempVo!=null)
		{
			if( tempVo.release != string.Empty )
			{
				this.releaseEffectTime = StaticDataCenter.GetTime( skillCtrlTemp.releaseTime );
			}
			if( tempVo.flight != string.Empty )
			{
				this.flyEffectTime = StaticDataCenter.GetTime( skillCtrlTemp.flyTime );
			}
	
			if( tempVo.placement != string.Empty )
			{
				this.placeEffectTime = StaticDataCenter.GetTime( skillCtrlTemp.placeTime );
			}
		}else{
			Debug.LogError("EffectId="+showEffectId+" isn't found in EffectTemplateVO, SkillId="+skillTemp.skillId+" ActorId="+actor.actorInfo.myId);
        }
		
	}
	        
	// 是否有生成单位的效果
	public bool IsSummon()
	{
		// Effects that create or change units instead of acting on targets; SummonShow is not
		// included here.
		return skillEffectTemp.type == (int)SkillEffectPoint.Summon 
			|| skillEffectTemp.type == (int)SkillEffectPoint.ShiftShape
			|| skillEffectTemp.type == (int)SkillEffectPoint.SummonShadow;
	}


	// 触发Buff技能效果
	public bool ActiveBuffSkillEffect( WarReportSkill reportSkill )
	{
		// Applies the effect once, right now, with no phases or ticks; isPlaying stays false, so
		// UpdateSkillEffect returns false for it. It fails without targets or a center, though
		// NoTarget passes with an empty list.
		if( !GetTargetList() )
			return false;
		
		if( !GetTargetPos(myActor.transform.position) )
			return false;

		isPlaying = false;
		this.reportSkill = reportSkill;
		this.report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTemp.effectId);
		ReportType((short)skillEffectTemp.type);
		effectCount = 0;
		skillEffectTimeStart = Time.time;
		// calcBuffCount and clearBuffCount are not reset on this path, so they keep counting from
		// earlier activations.
		skillEffectTime = skillEffectTimeModify = 0;
			
		skillTotalDamage = 0;
			
		// 播放施放效果
		if(canPlayShow )
		{
			EffectController.PlayEffect(showEffectId, this.myActor, EffectPlayType.RELEASE);
		}
		ProcessSkillEffect();
		return true;
	}

	// 触发技能效果, 用于指定方向或者目标的技能
	public bool ActiveSkillEffectDir( Vector3 dir, WarReportSkill reportSkill )
	{
		
		// Starts like ActiveSkillEffect but calls neither GetTargetList nor GetTargetPos, so the
		// targets and posTarget are whatever earlier calls left.
		this.reportSkill = reportSkill;
		this.report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTemp.effectId);
		ReportType((short)skillEffectTemp.type);

		isPlaying = true;
		effectCount = 0;
		skillEffectTimeStart = Time.time;
		skillEffectTime = skillEffectTimeModify = 0;
			
		skillTotalDamage = 0;
		attackAI = null;
		
		this.releaseEffectPlay = this.releaseEffectTime >= 0;
		this.flyEffectPlay = this.flyEffectTime >= 0;
		this.placeEffectPlay = this.placeEffectTime >= 0;
		this.activeEffectDamage = true;
			
        specialEffect = (SkillSpecialEffect)skillTargetTemp.specialEffect;
		
		// The first update runs at once, so phases of length 0 finish within this call.
		UpdateSkillEffect();
		return true;
	}
	
	// 触发技能效果
	public bool ActiveSkillEffect( Vector3 pos, WarReportSkill reportSkill )
	{
		// 获取生效目标
		GetTargetList();
		// Fails only for a target-centered effect when the actor has no attack target, or for an
		// enemy-path effect on a caster that is not a monster.
		if( !GetTargetPos(pos) )
			return false;
	
		this.reportSkill = reportSkill;
		this.report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTemp.effectId);
		ReportType((short)skillEffectTemp.type);

		isPlaying = true;
		effectCount = 0;
		calcBuffCount = 0;
		clearBuffCount = 0;
		skillEffectTimeStart = Time.time;
		skillEffectTime = skillEffectTimeModify = 0;
			
		skillTotalDamage = 0;
		attackAI = null;
		
		this.releaseEffectPlay = this.releaseEffectTime >= 0;
		this.flyEffectPlay = this.flyEffectTime >= 0;
		this.placeEffectPlay = this.placeEffectTime >= 0;
		this.activeEffectDamage = true;
			
         specialEffect = (SkillSpecialEffect)skillTargetTemp.specialEffect;
		
		UpdateSkillEffect();
		
		return true;
	}
	
	public void SkillEffectOver()
	{
		// Stops updates and damage ticks; dropping attackAI means no later flight check waits on
		// the old bullet.
		isPlaying = false;
		activeEffectDamage = false;
		attackAI = null;
	}
	
	// 取得生效目标	
    public bool GetTargetList()
	{
		// Sets isSpecificTarget for types whose list ProcessSkillEffect will not range-check
		// again, and returns whether the list is non-empty, except NoTarget, which returns true
		// with an empty list.
		if( targetActorList == null )
			targetActorList = new List<ActorAIBase>();
		else
			targetActorList.Clear();
		
		isSpecificTarget = false;
		switch( (SkillTargetType)skillTargetTemp.targetType )
		{
		case SkillTargetType.NoTarget:
			isSpecificTarget = true;
			return true;
		case SkillTargetType.Mine:
			if( myActor != null )
			{
				targetActorList.Add( myActor );
				isSpecificTarget = true;
			}
			break;
		// The attack target is taken as is, without CheckInRange; with no attack target the list
		// stays empty and the method returns false.
		case SkillTargetType.Target:
			if( myActor.attackTarget != null )
			{
				targetActorList.Add( myActor.attackTarget );
				isSpecificTarget = true;
			}
			break;
		case SkillTargetType.EnemyHpMax:
		case SkillTargetType.EnemyHpMin:
			GetTargetInOrder( myActor.GetEnemyList(), (SkillTargetType)skillTargetTemp.targetType );
			isSpecificTarget = true;
			break;
		case SkillTargetType.FriendHpMaxLose:
		case SkillTargetType.FriendHpMinLose:
			GetTargetInOrder( myActor.GetFriendList(),  (SkillTargetType)skillTargetTemp.targetType);
			isSpecificTarget = true;
			break;
		// All-enemy and all-friend lists are not filtered here; isSpecificTarget stays false, so
		// ProcessSkillEffect range-checks them on each tick.
		case SkillTargetType.EnemyAll:
			targetActorList.AddRange( myActor.GetEnemyList() );
			break;
		case SkillTargetType.FriendAll:
			targetActorList.AddRange( myActor.GetFriendList() );
			break;
		}
		
		return targetActorList.Count > 0;
	}
	
	public void GetTargetInOrder(List<ActorAIBase> list, SkillTargetType type)
	{
		// Insertion sort into targetActorList: each in-range actor goes before the first entry it
		// strictly beats, else at the end, so ties keep list order. E.g. EnemyHpMax with HP 50,
		// 80, 80 gives [50], then [80, 50], then [80, 80, 50].
		foreach( ActorAIBase actor in list )
		{
			if( !CheckInRange(actor) )
				continue;
			
			// 排序
			bool inserted = false;
			for( int i=0;i<targetActorList.Count;i++)
			{
				bool write = false;
				ActorAIBase comp = targetActorList[i];
				if( type == SkillTargetType.EnemyHpMax )
				{
					write = actor.actorInfo.curHp > comp.actorInfo.curHp;
				}else if( type == SkillTargetType.EnemyHpMin )
				{
					write = actor.actorInfo.curHp < comp.actorInfo.curHp;
				}
				else if( type == SkillTargetType.FriendHpMaxLose )
				{
					// Lost HP is maxHp - curHp, so FriendHpMaxLose puts the most wounded friend
					// first.
					write = actor.actorInfo.maxHp-actor.actorInfo.curHp 
						> comp.actorInfo.maxHp-comp.actorInfo.curHp;	
				}else if( type == SkillTargetType.FriendHpMinLose )
				{
					write = actor.actorInfo.maxHp-actor.actorInfo.curHp
						< comp.actorInfo.maxHp-comp.actorInfo.curHp;
				}		
				if( write )
				{
					targetActorList.Insert(i, actor);
					inserted = true;
					break;
				}
			}
			if( !inserted )
				targetActorList.Add(actor);
		}
	}
	
	// 施法前摇所需时间
	public int GetPreCastTime()
	{
		// 释放及飞行时间
		int time = skillCtrlTemp.releaseTime;
		// Adds raw template times without GetTime. With a flight part it is releaseTime + flyTime
		// only; otherwise release, placement if present, startDelay and the tick gaps: 300 + 200 +
		// 100 + (3 - 1) * 500 = 1600.
		if( flyEffectTime >= 0 )
		{
			time += skillCtrlTemp.flyTime;
		}else
		{
			if( placeEffectTime >= 0 )
			{
				time += skillCtrlTemp.placeTime;
			}
			
			// 计算伤害持续时间
			time += this.startDelay + (this.skillEffectTemp.amount-1)*this.skillEffectTemp.duration;
		}
		
		return time;
	}
	
	// /取得需要生成警告区域的角色
	public ActorAIBase GetCastWarningTarget()
	{
		// Only circular damage effects with a nonzero radius get a warning area. castWarningRange
		// is written before the center is checked, so it changes even when null is returned.
		if( skillEffectTemp.type != (int)SkillEffectPoint.Damage && skillEffectTemp.type != (int)SkillEffectPoint.GroundDamage )
			return null;
		if( skillTargetTemp.castRange != (int)SkillRangeType.Circle || skillTargetTemp.castRadius == 0 )
			return null;
		
		castWarningRange = skillTargetTemp.castRadius;
		if( skillTargetTemp.castCenter == (int)SkillRangeCenter.mine )
		{
			return this.myActor;
		}else if( skillTargetTemp.castCenter == (int)SkillRangeCenter.target
			&& myActor.attackTarget != null )
		{
			return this.myActor.attackTarget;
		}
		return null;
	}
	
	// 检测是否在技能范围内
	public bool CheckInRange( ActorAIBase targetActor )
	{
		// Unavailable actors are never in range. The shape is measured from the castCenter point
		// with height ignored, and each limit grows by the target's colliderRadius cut to an int.
		if( !targetActor.IsAvaliable() )
			return false;
		
		Vector3 delta;
		Vector3 forward = myActor.transform.forward;
		if( skillTargetTemp.castCenter == (int)SkillRangeCenter.mine )
		{
			delta = targetActor.transform.position - myActor.transform.position;
		}else if( skillTargetTemp.castCenter == (int)SkillRangeCenter.worldPoint )
		{
			delta = targetActor.transform.position - posTarget;
		}else if( skillTargetTemp.castCenter == (int)SkillRangeCenter.target )
		{
			if( myActor.attackTarget != null )
			{
				// 如果作用对象是攻击目标，则设为命中目标
				if( targetActor == myActor.attackTarget )
					return true; 
				delta = targetActor.transform.position - myActor.attackTarget.transform.position;
			}
			else
			{
				delta = targetActor.transform.position - posTarget;
			}
		}
		else
		{
			// 忽略作用目标类型
			delta = targetActor.transform.position - posTarget;
			// An unknown center falls back to posTarget and logs, so the range test still runs.
			Debug.LogError("Illegal Value: castCenter="+skillTargetTemp.castCenter + ", targetId="+skillTargetTemp.targetId +" in skillId="+skillTemp.skillId);
		}
		
		// 忽略高度差
		delta.y = 0;
		switch( (SkillRangeType)skillTargetTemp.castRange )
		{
		case SkillRangeType.Circle:
			// A radius of 0 means the circle has no limit.
			if( skillTargetTemp.castRadius == 0 )
				return true;
			// E.g. castRadius 100 and colliderRadius 20.7 give r = 120; delta (72, 0, 96) has
			// square length 14400 and is in, while (90, 0, 80) gives 14500 and is out.
			float r = skillTargetTemp.castRadius + (int)targetActor.actorInfo.colliderRadius; 
			if( Vector3.SqrMagnitude( delta ) <= r*r )
				return true;
			break;
		case SkillRangeType.Sector:
			r = skillTargetTemp.castRadius + (int)targetActor.actorInfo.colliderRadius;   // setter contain actor's size
			// The inner limit is minRadius less the target's collider.
			float r2 = skillTargetTemp.minRadius- (int)targetActor.actorInfo.colliderRadius;
			float dist = Vector3.SqrMagnitude( delta );
			// 距离判断
			if( dist <= r*r && dist >= r2*r2 )
			{
				// 角度判断
				float angle = Vector3.Dot( delta.normalized, forward );
				// castAngle is the sector's full width in degrees, as the aiming sector draws it. A
				// target passes only if the cosine between forward and the direction to it is at
				// least the cosine of half the width.
				return angle >= Mathf.Cos( skillTargetTemp.castAngle * 0.5f * Mathf.Deg2Rad );
			}
			break;
		case SkillRangeType.Rectangle:
			// 长度判断
			float len = Vector3.Dot( delta.normalized, forward );
			// len is the cosine between the direction to the target and forward, so only targets
			// ahead pass. len*d is the distance along forward and d*d*(1-len*len) the squared
			// sideways distance. E.g. castRadius 300, castAngle 100: delta (30,0,200) with forward
			// (0,0,1) is 200 ahead and 30 aside (900 < 2500), so it is in.
			if( len > 0 )
			{
				r = skillTargetTemp.castRadius + (int)targetActor.actorInfo.colliderRadius;  // setter contain actor's size
				float d = Vector3.Magnitude( delta );
				// castAngle serves as the full rectangle width here, so r3 is half of it plus half
				// the collider.
				float r3 = (skillTargetTemp.castAngle + (int)targetActor.actorInfo.colliderRadius)*0.5f;
				// 宽度判断    勾股定理
				if( len*d < r && d*d*(1-len*len) < r3*r3 )
					return true;
			}
			break;
		}
		return false;
	}
	
	Vector2 GetPointInCircle(Vector2 center, float radius, float range)
	{
		// Point at range degrees counter-clockwise from +x on the circle; a radius of 0 or less
		// gives the center.
		if( radius <= 0 )
		{
			return center;
		}
		return new Vector2( center.x+radius*Mathf.Cos( Mathf.Deg2Rad*range ),
		                   center.y+radius*Mathf.Sin(Mathf.Deg2Rad*range) );
	}
	
	Vector2 GetPointFromPointOnCircle(Vector2 center, float radius, Vector2 point)
	{
		float l = Mathf.Atan2( myActor.transform.forward.normalized.y-center.y,
		                      myActor.transform.forward.normalized.x-center.x
		                      );
		
		float r = Mathf.Atan2( point.y-center.y,
		                      point.x-center.x
		                      );
		float a = r-l;
		return GetPointInCircle(center, radius, a);
	}



    public Vector3 GetRandomPosInTargetRange()
    {
        // Uniform random point within castRadius of posTarget on the x/z plane, with y kept; e.g.
        // radius 100 and sample (0.5, -0.2) move x by +50 and z by -20.
        Vector2 pos = UnityEngine.Random.insideUnitCircle * skillTargetTemp.castRadius;
        Vector3 pos3 = posTarget;
        pos3.x += pos.x;
        pos3.z += pos.y;
        return pos3;
    }

	// 取得效果作用的中心位置
	public bool GetTargetPos(Vector3 pos)
	{
		// Returns false only when no center can be found; every success path ends with y set to 0.
		if( skillTargetTemp.castCenter == (int)SkillRangeCenter.mine )
		{
			posTarget = myActor.transform.position;
		}else if( skillTargetTemp.castCenter == (int)SkillRangeCenter.worldPoint )
		{
			posTarget = pos;
		}else if( skillTargetTemp.castCenter == (int)SkillRangeCenter.target )
		{
			if( myActor.attackTarget != null )
			{
				posTarget = myActor.attackTarget.transform.position;
			}
			else
			{
				return false;
			}
		}else if( skillTargetTemp.castCenter == (int)SkillRangeCenter.enemyPath )
		{
			MonsterAI enemy = myActor as MonsterAI;
			if( enemy == null )
			{
				Debug.LogError(myActor.name + " is not a enemy to cast a enemy path skill effect: "+skillEffectTemp.effectId);
				return false;
			}
			
			// 在敌人行进路径上取点
			float lenPath = enemy.pathFinding.pathLength * skillTargetTemp.castAngle/100f;
			posTarget = enemy.pathFinding.PointOnPath(lenPath);
		}
		else
		{
			// 无效施放范围
			posTarget = pos;
		}
		
		// 忽略高度差
		posTarget.y = 0;
		return true;
	}

	// 更新技能效果
	public bool UpdateSkillEffect()
	{
		// Phases run in order: release, flight, placement, damage. A phase helper returns true
		// while it still holds the effect, which ends this call; finished phases return false, so
		// several can complete in one call.
		if( !isPlaying )
			return false;

		UpdateSkillEffectTime();
		
		// 技能施放
		if( releaseEffectPlay && UpdateReleaseEffect() )
		{
			return isPlaying;	
		}
		
		// 技能飞行
		if( flyEffectPlay && UpdateFlyEffect() )
		{
			return isPlaying;	
		}
		
		// 技能位移
		if( placeEffectPlay && UpdatePlaceEffect() )
		{
			return isPlaying;	
		}
		
		// 产生伤害
		if( activeEffectDamage && UpdateSkillDamage() )
		{
			return isPlaying;       // because it may be over in UpdateSkillDamage()
		}
		
		return true;
	}
	
	// 更新施放效果时间,   减去暂停时间
	public void UpdateSkillEffectTime(float modifyTime =0)
	{
		// Called with 0 on every update and with a phase's length when that phase ends, so
		// skillEffectTime restarts near 0 for the next phase.
		skillEffectTimeModify += modifyTime;
		skillEffectTime = Time.time-skillEffectTimeStart - skillEffectTimeModify;
	}
	
	private bool UpdateReleaseEffect()
	{
		if( skillEffectTime < releaseEffectTime )
			return true;
		
		releaseEffectPlay = false;
		// 调整skillEffectTime参与后续效果计算
		UpdateSkillEffectTime(releaseEffectTime);
		if( canPlayShow )
		{
            EffectData eff = EffectController.PlayEffect(showEffectId, myActor, EffectPlayType.RELEASE);
			//自动拉伸
			if (eff != null && eff.effectTemp.canResize == 1 && string.IsNullOrEmpty(eff.effectTemp.hitDamage))
			{
				Vector2 mypos = new Vector2(myActor.transform.position.x, myActor.transform.position.z);
				Vector2 targetpos = new Vector2(posTarget.x, posTarget.z);
				// Resizable release effects without a hit part scale with the distance from caster
				// to center over 460: 920 apart gives scale 2.
				float distance = Vector2.Distance(mypos, targetpos);
				//特效缩放
				eff.ScaleParticle(distance / 460.0f);
			}

			//技能特效
			if (eff != null && this.skillType == SkillType.Active && LevelManagerBattle.instance != null)
			{
				// Only active skills register their release visual with the battle level manager.
				LevelManagerBattle.instance.SetCastSkillEffects(eff.transform);
			}
			
		}
		
		return false;
	}
	
	private bool UpdateFlyEffect()
	{
		if( skillEffectTime < flyEffectTime )
			return true;
		
		switch( specialEffect )
		{
		case SkillSpecialEffect.None:
			// The default flight fires one bullet on the first call and keeps the phase open while
			// it runs. Once no bullet exists or it stops, flight ends and the clock shifts, so
			// placement and damage can proceed in this same call.
			if( attackAI == null )
			{
				PlayFlyEffect();
			}else
			{
				if( !attackAI.isRunning )
				{
					attackAI = null;
				}
			}
			
			if( attackAI == null )
			{
				flyEffectPlay = false;
				UpdateSkillEffectTime(flyEffectTime);
				return false;
			}
			break;
        // These behaviors fire, count one effect in the report and end the whole effect at once,
        // so this object's placement and damage ticks do not run afterwards.
        case SkillSpecialEffect.MultiShot:
            ProcessMultiShot();
            ReportSkillEffect();
            SkillEffectOver();
            break;
        case SkillSpecialEffect.ChainLightning:
            PlayFlyEffect();
			if (attackAI != null)
				(attackAI as AttackLightningChainAI).InitLightningChain(0, null);
            ReportSkillEffect();
            SkillEffectOver();
            break;
		case SkillSpecialEffect.Follow:
			break;
        case SkillSpecialEffect.Bounce:
        case SkillSpecialEffect.Penetrate:
            PlayFlyEffect();
            ReportSkillEffect();
            SkillEffectOver();
            break;
		case SkillSpecialEffect.Ground:
			PlayFlyEffect(posTarget);
            ReportSkillEffect();
            SkillEffectOver();
			break;
		// Screen effects fire at posTarget and end the flight without waiting on the bullet;
		// returning true pushes placement and damage to the next update.
		case SkillSpecialEffect.Screen:
		case SkillSpecialEffect.ScrAuto:
			PlayFlyEffect(posTarget);
	        attackAI = null;
	        flyEffectPlay = false;
			UpdateSkillEffectTime(flyEffectTime);
			break;
		}
		
		
		return true;
	}
	
	
	private void PlayFlyEffect()
	{
		// Fires from the caster at its attack target with no angle offset; the bullet's AI is kept
		// so UpdateFlyEffect can poll it.
		EffectData eff = EffectController.PlayEffect(showEffectId, this.myActor, EffectPlayType.FLIGHT);
		if( eff != null )
		{
			attackAI = eff.ShootBullet(myActor, myActor.attackTarget, this, 0f);
		}
	}
	
	private void PlayFlyEffect(Vector3 pos)
	{
		EffectData eff = EffectController.PlayEffectFly(showEffectId, pos);
		if( eff != null )
		{
			attackAI = eff.ShootBullet(myActor, myActor.attackTarget, this, 0f);
		}
	}
	
	private bool UpdatePlaceEffect()
	{
		if( skillEffectTime < placeEffectTime )
			return true;
		
		placeEffectPlay = false;
		// 调整skillEffectTime参与后续效果计算
		UpdateSkillEffectTime(placeEffectTime);

		if (canPlayShow)
		{
			TDDebug.LogEffect("SkillEffect: Place " + showEffectId + " Time=" + Time.time);

			//只对直线类特效进行转向
			Quaternion rotation = Quaternion.identity;
			if (skillTargetTemp.castRange == (int)SkillRangeType.Rectangle
				&& skillTargetTemp.castCenter == (int)SkillRangeCenter.worldPoint)
			{
				rotation = myActor.transform.rotation;
			}

			EffectController.PlayEffectPlace(showEffectId, posTarget, rotation);
		}
		
		return false;
	}
	
	/// <summary>
	/// 复合型发射弹幕
	/// </summary>
    public void ProcessMultiShot()
    {
        // With targetNum 1 or less nothing is fired, yet the MultiShot flight still ends the
        // effect.
        if (skillTargetTemp.targetNum <= 1)
            return;
        
		// Bullets spread evenly across castAngle degrees centered on forward: targetNum 5 and
		// castAngle 60 give spacing 15 and offsets -30, -15, 0, 15, 30.
		float anglespace = skillTargetTemp.castAngle*1.0f/(skillTargetTemp.targetNum-1); // 每发弹幕的间隔角度
        Vector3 dir = Quaternion.Euler(0f, skillTargetTemp.castAngle * 0.5f, 0f) * myActor.transform.forward;
        float start_angle = Vector3.Angle(myActor.transform.forward, dir)*-1; // 开始时的角度偏移  
        
        EffectData eff = null;
		AttackAIBase att = null;
        for (int i = 0; i < skillTargetTemp.targetNum; i++)
        {
            eff = EffectController.PlayEffect(showEffectId, myActor, EffectPlayType.FLIGHT);
			if( eff != null)
            	att = eff.ShootBullet(myActor, null, this, start_angle + i * anglespace);   
        }
    }
	

	public void SkillEffectTip(ref string ret)
	{
		// Appends tip text to ret, first adding a two-space separator when ret was not null;
		// summon types add a localized label and a buff adds BuffInfo's tip based on the caster's
		// attack.
		if( ret == null)
			ret = string.Empty;
		else
			ret += "  ";
		switch( (SkillEffectPoint)skillEffectTemp.type )
		{
		case SkillEffectPoint.Summon:
		case SkillEffectPoint.SummonShow:
			ret += StormLocalization.Get("pve_summon");
			break;
		case SkillEffectPoint.SummonShadow:
			ret += StormLocalization.Get("pve_summon_shadow");
			break;
		}
		
		if( buffId > 0 )
		{
			if( ret == null)
				ret = string.Empty;
			else
				ret += "  ";
			SkillBuffTemplateVO vo = SkillBuffTemplateVODataCenter.GetTemplateVO(buffId, true);
			ret += BuffInfo.BuffTip(vo, (int)myActor.actorInfo.attack);
		}
	}

	public int GetTotalDamage()
	{
		// Per-tick damage against no particular target, cut to an int before multiplying by the
		// tick count; 0 ticks counts as one. E.g. 123.7 per tick over 3 ticks gives 369.
		if(effectTotalCount>0)
		{
			return (int)GetDamage(null) * effectTotalCount;
		}
		else
		{
			return (int)GetDamage(null);
		}
	}

	public float GetDamage(ActorAIBase attackTo)
	{
		// Damage is the caster's AttackDamage against attackTo scaled by GetPercent(percentValue)
		// plus the flat numberValue; non-damage types give 0.
		if (skillEffectTemp.type == (int)SkillEffectPoint.Damage 
			|| skillEffectTemp.type == (int)SkillEffectPoint.GroundDamage
			|| skillEffectTemp.type == (int)SkillEffectPoint.HpConvertDmg)
		{
			return myActor.AttackDamage(attackTo) * StaticDataCenter.GetPercent(skillEffectTemp.percentValue) + skillEffectTemp.numberValue;
		}
		return 0;
	}

	public int GetTotalCure()
	{
		// Same scheme as GetTotalDamage, applied to cure and revive values.
		if(this.effectTotalCount > 0)
		{
			return (int) this.GetCure()*this.effectTotalCount;
		}
		else
		{
			return (int)this.GetCure();
		}
	}
	
	public float GetCure()
	{
		if (skillEffectTemp.type == (int)SkillEffectPoint.Cure
			|| skillEffectTemp.type == (int)SkillEffectPoint.Revive)
		{
			// Scales the caster's attack cut to an int, the same formula ProcessCure applies.
			return (int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTemp.percentValue) + skillEffectTemp.numberValue;
		}
		return 0;
	}

	public float GetDamageBySkillEffect(float baseDmg)
	{

		// Only HpConvertDmg adds damage; other types return 0 rather than baseDmg. targetBuffId is
		// read here as three numbers a|b|c, and an empty or wrongly sized value returns baseDmg
		// unchanged.
		if (skillEffectTemp.type == (int)SkillEffectPoint.HpConvertDmg)
		{
			if (string.IsNullOrEmpty(skillEffectTemp.targetBuffId))
				return baseDmg;
			string[] parts = skillEffectTemp.targetBuffId.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
			if (parts == null || parts.Length != 3)
				return baseDmg;
			// The caster keeps maxHp * GetPercent(a) HP; anything above that is spent through Hurt
			// on itself.
			float scale = (long) myActor.actorInfo.maxHp * StaticDataCenter.GetPercent(int.Parse(parts[0]));			//监听血量
			if (scale >= myActor.actorInfo.curHp)
				return baseDmg; 
			
			float switchHP = myActor.actorInfo.curHp - scale;
			myActor.Hurt(myActor, switchHP);
			
			// Each full GetPercent(b) share of maxHp spent adds attack * GetPercent(c). E.g. maxHp
			// 1000, curHp 900, GetPercent(a) 0.5 and GetPercent(b) 0.1: 400 HP is spent, 0.4 of
			// maxHp, so times is 4.
			float bfb = switchHP / (long) myActor.actorInfo.maxHp;
			int times = (int)(bfb / StaticDataCenter.GetPercent(int.Parse(parts[1])));
			baseDmg += (int) myActor.actorInfo.attack * StaticDataCenter.GetPercent(int.Parse(parts[2])) * times;
			
			return baseDmg;
		}
		return 0;
	}

	public bool UpdateSkillDamage()
	{
		// Tick k is due once skillEffectTime reaches GetTime(startDelay + k * ef1IntervalTime),
		// and at most one tick fires per call. E.g. delay 200, interval 500, amount 3 fire at
		// GetTime of 200, 700 and 1200, then the effect ends.
		if( skillEffectTime >= StaticDataCenter.GetTime(startDelay + effectCount*ef1IntervalTime) )
		{
			// 具体效果
			ProcessSkillEffect();
			
			// 计算新的触发时间
			effectCount = effectCount+1;
			// An amount of 0 ends the effect after the first tick.
			if( effectCount >= effectTotalCount || effectTotalCount == 0 )
			{
				SkillEffectOver();
				return false;
			}
		}
		
		return true;
	}
	
	public void ProcessSkillEffect()
	{
		// Counts one effect application in the report even when no target is hit.
		ReportSkillEffect();
		switch( (SkillEffectPoint)skillEffectTemp.type )
		{
		// Summon and shape-shift types act without the target list and skip the halo check at the
		// end.
		case SkillEffectPoint.Summon:
        case SkillEffectPoint.SummonShadow:
			ProcessSummon(false);
			return;
		// 外表变身
		case SkillEffectPoint.SummonShow:
			ProcessSummon(true);
			return;
        case SkillEffectPoint.ShiftShape:
            ProcessShiftShape();
			return;
		}

		int hitCount = 0;
		// Lists that are not specific are range-checked on every tick, so targets that moved out
		// of range are skipped.
		foreach( ActorAIBase actor in targetActorList )
		{
			// 指定目标的范围在生成目标时就检测过
			if( !this.isSpecificTarget && !CheckInRange(actor) )
				continue;

			bool hit = false;
			switch( (SkillEffectPoint)skillEffectTemp.type )
			{
			case SkillEffectPoint.Damage:
			case SkillEffectPoint.GroundDamage:
	        case SkillEffectPoint.HpConvertDmg:
				hit = ProcessDamage( actor );
				break;
			case SkillEffectPoint.Cure:
				hit = ProcessCure( actor );
				break;
	        case SkillEffectPoint.Buff:
				hit = ProcessBuff( actor );
				break;
	        case SkillEffectPoint.Revive:
				hit = ProcessRevive( actor );
				break;
	        case SkillEffectPoint.Taunt:
				hit = ProcessTaunt( actor );
				break;
	        case SkillEffectPoint.Attraction:
				hit = ProcessAttraction( actor );
				break;
	        case SkillEffectPoint.ClearBuff:
				hit = ProcessClearBuff( actor );
				break;
			case SkillEffectPoint.CalcBuff:
				hit = ProcessCalcBuff( actor );
				break;
			default:
				Debug.LogError("SkillId="+skillTemp.skillId+" SkillEffectId="+skillEffectTemp.effectId + " Unknown Effect Type="+skillEffectTemp.type);
				// An unknown type logs and stops the whole pass, before the halo check.
				return;
			}

			if( !hit )
				continue;

			hitCount++;
			// targetNum caps the counted hits, and 0 or less means no cap; a target whose handler
			// returns false, such as a taunted actor that cannot attack, uses no slot.
			if( skillTargetTemp.targetNum > 0 && hitCount >= skillTargetTemp.targetNum )
				break;
		}

		//清除Buff后，BUFF环动画的结束
        myActor.buffManager.CheckHaloActive((int)HaloActiveType.DISAPPEAR_BUFF, clearBuffCount);
	}

	public bool ProcessDamage( ActorAIBase actor )
	{
		// Shakes the camera once for each target damaged, not once per tick.
		CameraMoveEffect.ShakeCamera( skillCtrlTemp);
		CalculateSkillDamage(actor);
		return true;
	}

	public bool ProcessCure( ActorAIBase actor)
	{
		int m_value = (int)((int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTemp.percentValue) + skillEffectTemp.numberValue);

		actor.CalculateCure(m_value, this);
		return true;
	}
	
	public bool ProcessBuff( ActorAIBase actor )
	{
		// 附加自己的BUFF
		if( buffId > 0 )
		{
			actor.buffManager.AddBuff(this);
		}
		
		// 附加目标的BUFF
		if( !string.IsNullOrEmpty(skillEffectTemp.extraBuffId) 
			&& actor.HasBuffByID(skillEffectTemp.targetBuffId) > 0 
		)
		{

			// 增加附加BUFF
			int extraBuff = 0;
			string[] extraBuffs = skillEffectTemp.extraBuffId.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
			for( int e=0; e < extraBuffs.Length; e++)
			{
				extraBuff = int.Parse(extraBuffs[e]);
				if( extraBuff > 0 )
				{
					// Extra buffs apply only when the target already carries targetBuffId; buffId
					// is restored after each AddBuff so later code sees the skill's own buff
					// again.
					int originalBuff = buffId;
					buffId = extraBuff;
					actor.buffManager.AddBuff(this);
					buffId = originalBuff;
				}
			}
		}
		
        // Always counts as a hit, even when no buff was added.
        ReportHit();
        return true;


	}
	
	public bool ProcessRevive( ActorAIBase actor )
	{
		actor.ChangeState(ActorStatus.Reborn);
        ReportHit();
        return true;
	}	
	
	public bool ProcessTaunt( ActorAIBase actor )
	{
		// Actors that cannot attack are not taunted and do not count toward targetNum.
		if( actor.CannotAttack() )
			return false;
		actor.BeDizziness(0);   // 中断眩晕，减少技能持续时间
		actor.SetAttackTarget( myActor );
        ReportHit();
        return true;
	}

	public bool ProcessAttraction(ActorAIBase actor)
	{
		// Pulls toward posTarget for the tick interval divided by 1000, e.g. 1500 gives 1.5.
		actor.BeAttraction(posTarget, this.ef1IntervalTime/1000.0f);
        ReportHit();
        return true;
	}
	
	public bool ProcessRepel( ActorAIBase actor )
	{
		actor.ForceTo( posTarget, 2f);
		actor.BeDizziness(0);   // 中断眩晕，减少技能持续时间
        ReportHit();
        return true;
	}
	
	public bool ProcessClearBuff(ActorAIBase actor)
	{
		// extraBuffId is read here as a |-separated list of buff types to remove; empty entries
		// are dropped, and an entry that is not a number makes int.Parse throw.
		string[] typeStr  = skillEffectTemp.extraBuffId.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
		int[] typeArray = new int[typeStr.Length];
		for(int t = 0; t < typeStr.Length; t++)
		{
			typeArray[t] = int.Parse(typeStr[t]);
		}
		// The removed count builds up in clearBuffCount for the halo check in ProcessSkillEffect.
		clearBuffCount += actor.buffManager.RemoveBuff(typeArray, true);
        ReportHit();
        return true;
	}

	public bool ProcessCalcBuff(ActorAIBase actor)
	{
		string[] typeStr  = skillEffectTemp.extraBuffId.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
		int[] typeArray = new int[typeStr.Length];
		for(int t = 0; t < typeStr.Length; t++)
		{
			typeArray[t] = int.Parse(typeStr[t]);
		}
		// Parsed like ProcessClearBuff; the returned counts add up in calcBuffCount.
		calcBuffCount += actor.buffManager.CalcBuff(typeArray, true);
        ReportHit();
        return true;
	}

	public void ProcessSummon(bool show)
	{
        // Counts a hit before acting, even when no battle level manager exists.
        ReportHit();
        if (LevelManagerBattle.instance != null)
        {
            // 召唤
            if (show)
            {
                // The show variant makes no new unit: it calls HangOver on the first friendly
                // monster whose summoner is this actor.
                List<ActorAIBase> list = myActor.GetFriendList();
                foreach (ActorAIBase actor in list)
                {
                    MonsterAI monster = actor as MonsterAI;
                    if (monster != null && monster.summoner == myActor)
                    {
                        monster.HangOver();
                        break;
                    }
                }
            }
            else
            {
                // Active skills summon at posTarget; other skill types pick a random point within
                // castRadius of it.
                if (skillType == SkillType.Active)
                {
                    LevelManagerBattle.instance.CreateSummon(skillEffectTemp, posTarget, myActor);
                }
                else
                {
                    LevelManagerBattle.instance.CreateSummon(skillEffectTemp, GetRandomPosInTargetRange(), myActor);
                }
            }
        }
		// The buff goes on the caster, not on the summoned unit.
		if( buffId > 0 ) 
		{
			myActor.buffManager.AddBuff(this);
		}
	}


    public void ProcessShiftShape()
    {
        if (this.myActor == null)
            return;
        // Only a monster caster can change shape; for any other actor nothing happens.
        MonsterAI monster = myActor as MonsterAI;
        if (monster == null)
            return;

        monster.ShiftShape();
    }
	
	public void CalculateSkillDamage( ActorAIBase actorTo)
	{
        if (this.myActor == null)
            return;
		AudioMgr.PlaySound(skillCtrlTemp.hitSoundID);
        // The target computes the damage from the caster and this effect; buffs are added only
        // after that call returns, and the returned value adds to skillTotalDamage.
        int this_damage = actorTo.CalculateSkillDamage( myActor, this );
		
		// 增加自己的BUFF
		if( buffId > 0 )
		{
			// 相关继承参数进一步通过BUFF向后传递
			actorTo.buffManager.AddBuff(this);
		}
		
		// 附加目标的BUFF
		if( !string.IsNullOrEmpty(skillEffectTemp.extraBuffId) 
		   && actorTo.HasBuffByID(skillEffectTemp.targetBuffId) > 0 
		   )
		{
			// 增加附加BUFF
			int extraBuff = 0;
			string[] extraBuffs = skillEffectTemp.extraBuffId.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
			for( int e=0; e < extraBuffs.Length; e++)
			{
				extraBuff = int.Parse(extraBuffs[e]);
				if( extraBuff > 0 )
				{
					// Same buffId swap as in ProcessBuff, so the skill's own buff id is back in
					// place after each extra buff.
					int originalBuff = buffId;
					buffId = extraBuff;
					actorTo.buffManager.AddBuff(this);
					buffId = originalBuff;
				}
			}
		}
		skillTotalDamage += this_damage;
	}
	
    public void ReportType(short type)
    {
        // Report methods return without doing anything while report is null, so effects also run
        // with no war report.
        if (this.report == null)
            return;
        this.report.type = type;
    }

    public void ReportSkillEffect()
    {
        if (this.report == null)
            return;
        this.report.effectCount++;
    }

    public void ReportHit(bool isCrit, bool isParry, int value)
    {
        if (this.report == null)
            return;
        // Adds a crit when flagged, then one hit and the value to the running total.
        if (isCrit)
            this.report.hitCritCount++;
        this.report.hitCount++;
        this.report.totalValue += value;
    }

    /// <summary>
    /// Plain hit count for effects that carry no value, such as buffs, revives and summons.
    /// </summary>
    public void ReportHit()
    {
        if (this.report == null)
            return;
        this.report.hitCount++;
    }
}
