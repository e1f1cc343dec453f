/*
 * Wraps one skill for one actor. CreateSkill loads the skill, trigger and control rows.
 * SetSkillInfo binds the actor, works out the cooldown and builds up to three effect runners. The
 * Start methods then fire those effects, charge mana and restart the cooldown. Each frame
 * UpdateSkill counts the cooldown down and advances running effects until none is left. Passive
 * skills instead wait on CheckPassiveSkillTrigger, whose same-frame guard and trigger counter
 * limit repeat firing. CreateSkill and then SetSkillInfo must run first, since most other calls
 * read skillTemp and myActor directly.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 这个类处理单个技能，也就是处理单个技能组的技能。不要与SkillGrp搞混淆 /// </summary>
public class SkillManager
{
	public SkillTemplateVO skillTemp;
	public SkillTriggerTemplateVO skillTriggerTemp; // 被动技能的触发条件
	public SkillControlTemplateVO skillCtrlTemp;
	/// <summary>
	/// Effect slots 1 to 3 follow the effectId1..3 columns. Slot 1 runs unconditionally on cast;
	/// slots 2 and 3 also need their triggerId2 or triggerId3 check to pass.
	/// </summary>
	public SkillEffectAI skillEffectAI1 = null;
	public SkillEffectAI skillEffectAI2 = null;
	public SkillEffectAI skillEffectAI3 = null;

    public int consumeMana = 0;
	/// <summary>
	/// Full cooldown length after SetSkillInfo applies the modifier and flips the sign; never
	/// negative once set. CDTime counts down from it, and 0 means ready.
	/// </summary>
	public float skillCooldown = 0;
	public float CDTime = 0; // 技能使用冷却时间 技能cd时间

	//技能作用于
	public ActorAIBase myActor;

	/// <summary>
	/// Holds CDTime / skillCooldown while the countdown runs and returns to 1 when the skill is
	/// ready.
	/// </summary>
	public float activeSkillCDPercent = 0;		// 技能使用冷却百分比
	/// <summary>
	/// Counts successful passive fires since the last SetSkillInfo; the two HP-threshold conditions
	/// fire only while it is 0.
	/// </summary>
	private int triggerCount = 0;
	/// <summary>
	/// Frame number of the last successful passive fire, used to reject a second fire within the
	/// same frame.
	/// </summary>
	private int triggerFrameCount = 0;
	public SkillType skillType = SkillType.Active;
	public bool isPlaying = false; // 是否策划状态中
    /// <summary>
    /// Fetched from the actor on first cast and reused afterwards; castCount is raised on each
    /// successful cast.
    /// </summary>
    public WarReportSkill report = null;

	/// <summary>
	/// Returns null for a non-positive id or when the skill or control row is missing. For a
	/// passive skill it also returns null when triggerId1 is nonzero but unmatched. A passive with
	/// triggerId1 = 0 is still built with a null trigger, and CheckPassiveSkillTrigger then rejects
	/// every call for it.
	/// </summary>
	public static SkillManager CreateSkill( SkillType skillT, int skillId )
	{
		if (skillId <= 0) {
			return null;
		}

		SkillTemplateVO tempVO = SkillTemplateVODataCenter.GetTemplateVO(skillId, true);

		if (tempVO == null) {
			return null;
		}

		SkillTriggerTemplateVO triggerVO = null;
		if (skillT == SkillType.Passive) {
			triggerVO = SkillTriggerTemplateVODataCenter.GetTemplateVO(tempVO.triggerId1, false);
			if (tempVO.triggerId1 != 0 && triggerVO == null) {
                Debug.LogError("SkillId=" + skillId + " 的 TriggerId=" + tempVO.triggerId1 + " 不在SkillTriggerTemplateVO表中。");
				return null;
			}
		}

		SkillControlTemplateVO ctrlVO = SkillControlTemplateVODataCenter.GetTemplateVO(skillId, true);
		
		if (ctrlVO == null) {
			return null;
		}
						
		SkillManager skill = new SkillManager();
		skill.skillType = skillT;
		skill.skillTemp = tempVO;
		skill.skillTriggerTemp = triggerVO;
		skill.skillCtrlTemp = ctrlVO;
        return skill;
    }

	/// <summary>
	/// Resets all cast state, so calling it again rearms the cooldown, the trigger counter and all
	/// three effects.
	/// </summary>
	public void  SetSkillInfo( ActorAIBase actor, int cdModifier = 0 )
	{
		myActor = actor;		
		skillCooldown = StaticDataCenter.GetTime(skillTemp.cooldown);
		if (cdModifier != 0) {
			// Example: a base of 10 and a modifier that GetPercent turns into -0.2 give 10 × 0.8 =
			// 8.
			skillCooldown *= (1 + StaticDataCenter.GetPercent(cdModifier));
		}

		// A negative result starts the skill on cooldown: -6 becomes skillCooldown 6 with CDTime
		// 6. A positive value leaves the skill ready at once.
		if (skillCooldown < 0) {
			skillCooldown = -skillCooldown;
			CDTime = skillCooldown;
		}
		else {
			CDTime = 0;
		}
		
		activeSkillCDPercent = 1;
		consumeMana = skillTemp.consume;
		triggerCount = 0;
		isPlaying = false;

		bool canPlayShow = true; //第一个技能返回true，set为false
		int showEffectId1 = 0;
		int showEffectId2 = 0;
		int showEffectId3 = 0;
		
		if(myActor.skinTemp != null)
		{
			showEffectId1 = myActor.skinTemp.attackEffects1;
			showEffectId2 = myActor.skinTemp.attackEffects2;
			showEffectId3 = myActor.skinTemp.attackEffects3;
		}
		
		// These three calls must stay in this order. canPlayShow is passed by ref and cleared by
		// the first effect actually built, so only that effect gets the show flag. Each slot takes
		// the matching skin attack effect, or 0 when the actor has no skin.
		skillEffectAI1 = InitSkillEffect(skillTemp.effectId1, skillTemp.targetId1, skillTemp.buffId1, skillTemp.startTime1, ref canPlayShow, showEffectId1);
		skillEffectAI2 = InitSkillEffect(skillTemp.effectId2, skillTemp.targetId2, skillTemp.buffId2, skillTemp.startTime2, ref canPlayShow, showEffectId2);
		skillEffectAI3 = InitSkillEffect(skillTemp.effectId3, skillTemp.targetId3, skillTemp.buffId3, skillTemp.startTime3, ref canPlayShow, showEffectId3);
	}

	/// <summary>
	/// Returns null and leaves canPlayShow unchanged when effectId is 0 or below or has no record;
	/// a missing record is logged.
	/// </summary>
	public SkillEffectAI InitSkillEffect(int effectId, int targetId, int buffId, int startTime, ref bool canPlayShow, int showEffectId = 0)
	{
		if (effectId > 0) {
			SkillEffectTemplateVO effectTemp = SkillEffectTemplateVODataCenter.GetTemplateVO(effectId, true);

			if (effectTemp != null) {
                SkillEffectAI skillAI = new SkillEffectAI(skillType, canPlayShow);

				skillAI.InitSkillEffect(myActor, skillTemp, skillCtrlTemp, effectTemp, targetId, buffId, startTime, showEffectId);				

				canPlayShow = false;
				// A summon effect spawns its summon right here at setup, at the actor's position,
				// but only while a battle is running.
				if (skillAI.skillEffectTemp.type == (int)SkillEffectPoint.Summon  && LevelManagerBattle.IsFighting()) {
					LevelManagerBattle.instance.CreateSummon(skillAI.skillEffectTemp, myActor.transform.position, myActor);
				}
				return skillAI;
			}
			else {
                Debug.LogError("SkillEffectTemplateVO 中沒有effectId=" + effectId + " 的記錄");
			}
		}
		return null;
	}

	/// <summary>
	/// 召唤专用 如果有一个技能效果为召唤 则返回为真
	/// </summary>
	/// <returns><c>true</c> if this instance is summon; otherwise, <c>false</c>.</returns>
	public bool IsSummon() {
		if (skillEffectAI1 != null && skillEffectAI1.IsSummon()) {
			return true;
		}
		if (skillEffectAI2 != null && skillEffectAI2.IsSummon()) {
			return true;
		}
		if (skillEffectAI3 != null && skillEffectAI3.IsSummon()) {
			return true;
		}
		return false;
	}

	// 检测被动技能被触发
	public bool CheckPassiveSkillTrigger(SkillTriggerConditions curTiggerType, int param)
	{
        // 被动技能的触发条件是有集中的，被动技能只能在战斗开始就初始化存储好，某些条件下才触发
        // 触发条件有攻击时触发，受击时触发，血量小于一定比例时触发，场景移动几步触发，战争开始时触发这样
        if (skillTriggerTemp == null || skillTriggerTemp.condition != (int)curTiggerType || CDTime > 0 || triggerFrameCount == Time.frameCount) {
            // Rejected before any check when there is no trigger row, when the condition differs
            // from the event raised, while the skill is on cooldown, or when it already fired this
            // frame.
            return false;
        }

        bool ret = false;

        if (curTiggerType == SkillTriggerConditions.OnAttack) {
            // parameter is converted with GetPercent and compared with a uniform roll in [0, 1]; a
            // result of 0.25 fires on about a quarter of attacks.
            ret = Random.Range(0.0f, 1.0f) <= StaticDataCenter.GetPercent(skillTriggerTemp.parameter);
        }
        else if (curTiggerType == SkillTriggerConditions.OnSomeOneHpNotEnough)
        {
            // 有周围已方人血閥減 被攻击的直接看自己血量，进入战场基本就是表示攻击的，不用检测
            List<ActorAIBase> friendList = myActor.GetFriendList();
            // Fires for the first living friend inside effect 1's cast radius whose HP is below
            // max. Squared distances are compared, so radius 5 accepts a squared distance up to
            // 25.
            foreach (ActorAIBase friend in friendList)
            {
                // 在施法范围是血没满的才加上。 在改版的过程中修改为被动技能的触发条件志跟敌人的刷新位置有关
                if (Vector3.SqrMagnitude(myActor.transform.position - friend.transform.position) <= skillEffectAI1.skillTargetTemp.castRadius * skillEffectAI1.skillTargetTemp.castRadius &&
                    friend.actorInfo.maxHp != friend.actorInfo.curHp && friend.IsAlive(SkillTriggerConditions.Always))
                {
                    ret = true;
                    break;
                }
            }
        }
        else if (curTiggerType == SkillTriggerConditions.OnHppercent)
        {
            //以技能开始时血量作为参照，使用多次则变为上一个阈值到当前值的比例计算
            if (triggerCount == 0 && (float)myActor.actorInfo.maxHp * StaticDataCenter.GetPercent(skillTriggerTemp.parameter) > myActor.actorInfo.curHp)
            {
                // Because triggerCount must be 0, this fires at most once per SetSkillInfo. With
                // maxHp 1000 and a threshold that GetPercent reads as 0.3, it fires once curHp
                // drops below 300.
                ret = true;
            }
        }
        else if (curTiggerType == SkillTriggerConditions.BeHpPercent)
        {
            //以技能开始时血量作为参照，使用多次则变为上一个阈值到当前值的比例计算
            if (triggerCount == 0 && myActor.attackTarget != null && myActor.attackTarget.IsAvaliable() && (float)myActor.attackTarget.actorInfo.maxHp * StaticDataCenter.GetPercent(skillTriggerTemp.parameter) > myActor.attackTarget.actorInfo.curHp)
            {
                // Same one-time threshold test, applied to the current attack target, which must
                // exist and be available.
                ret = true;
            }
        }
        else if (curTiggerType == SkillTriggerConditions.OnCastSkill || curTiggerType == SkillTriggerConditions.BeforeSkill)
        {
            // Fires only when the event parameter equals the configured value exactly.
            ret = (skillTriggerTemp.parameter == param);
        }
        else if (curTiggerType == SkillTriggerConditions.OnPathPercent)
        {
            // parameter is read in hundredths, so 500 gives perPath 5 and fires on param 5, 10, 15
            // and so on.
            int perPath = skillTriggerTemp.parameter / 100;
            ret = (param % perPath == 0);
        }
		else if (curTiggerType == SkillTriggerConditions.AttackCount || curTiggerType == SkillTriggerConditions.AttackTime
            || curTiggerType == SkillTriggerConditions.CalcBuffCount || curTiggerType == SkillTriggerConditions.RemoveBuffCount)
        {
            // Fires once the counter passed in reaches the configured value: param 3 against
            // parameter 3 fires, and so does anything higher.
            ret = (skillTriggerTemp.parameter <= param);
        }
        else if (curTiggerType == SkillTriggerConditions.OnKill)
        {
            ret = (skillTriggerTemp.parameter <= param);
        }
        else if (curTiggerType == SkillTriggerConditions.OnDie)
        {
            ret = true;
        }
        else //Always - 默认情况
        {
            // Any other condition, including Always, falls back to a probability roll on
            // parameter.
            ret = ActorAIBase.IsProbability(skillTriggerTemp.parameter);

        }

        if (ret)
        {
            // The frame recorded here is what the same-frame guard at the top reads.
            triggerCount++;
            triggerFrameCount = Time.frameCount;

        }
        return ret;
    }

	// 检测战争技能中的效果触发部分是否符合条件
	public bool CheckSkillEffectTrigger(int triggerId) {
		if (triggerId == 0) {
			// Zero means no condition, so the effect always goes ahead.
			return true;
		}
		// A triggerId with no record blocks the effect.
		SkillTriggerTemplateVO triggerTemp = SkillTriggerTemplateVODataCenter.GetTemplateVO(triggerId, true);
		if (triggerTemp == null) {
			return false;
		}

		bool ret = false;

		SkillTriggerConditions tiggerType = (SkillTriggerConditions)triggerTemp.condition;
		if (tiggerType == SkillTriggerConditions.OnSomeOneHpNotEnough)
		{	
			// 有周围已方人血閥減 被攻击的直接看自己血量，进入战场基本就是表示攻击的，不用检测
			List<ActorAIBase> friendList = myActor.GetFriendList();
			foreach (ActorAIBase friend in friendList)
			{
				// 在施法范围是血没满的才加上。 在改版的过程中修改为被动技能的触发条件志跟敌人的刷新位置有关
				if (Vector3.SqrMagnitude(myActor.transform.position - friend.transform.position) <= skillEffectAI1.skillTargetTemp.castRadius * skillEffectAI1.skillTargetTemp.castRadius &&
				    friend.actorInfo.maxHp != friend.actorInfo.curHp && friend.IsAlive(SkillTriggerConditions.Always) )
				{
					ret = true;
					break;
				}
			}
		}

		else if (tiggerType == SkillTriggerConditions.OnHppercent)
		{	
			//以技能开始时血量作为参照，使用多次则变为上一个阈值到当前值的比例计算
			if (myActor.actorInfo.maxHp * StaticDataCenter.GetPercent(triggerTemp.parameter) > myActor.actorInfo.curHp)
			{
				// Unlike the passive check, there is no triggerCount gate here, so this passes on
				// every cast while HP stays under the threshold.
				ret = true;
			}
		}
		else if (tiggerType == SkillTriggerConditions.BeHpPercent)
		{	
			//以技能开始时血量作为参照，使用多次则变为上一个阈值到当前值的比例计算
			if (myActor.attackTarget != null && myActor.attackTarget.IsAvaliable() && myActor.attackTarget.actorInfo.maxHp * StaticDataCenter.GetPercent(triggerTemp.parameter) > myActor.attackTarget.actorInfo.curHp)
			{
				ret = true;
			}
		}
		else if (tiggerType == SkillTriggerConditions.OnCastSkill)
		{
            // Here OnCastSkill is a probability roll, not the exact match used in
            // CheckPassiveSkillTrigger.
            ret = ActorAIBase.IsProbability(triggerTemp.parameter);
        }
		else
		{
			// Any other condition is logged and treated as not met.
			Debug.LogError("Illegal Value: condition=" + tiggerType + ", triggerId=" + triggerId + " in skillId=" + skillTemp.skillId);
		}
		return ret;
	}
	
	/// <summary>
	/// Direction-based twin of StartSkillEffects; the two differ only in which effect activation
	/// method receives the argument.
	/// </summary>
	public bool StartSkillEffectsDir(Vector3 dir) {
		//激活战场技能
		//进入战场时，使用技能生成函数。获取的技能类型为ActiveSkillType
        if (report == null)
        {
            report = myActor.GetSkillReport(skillTemp.skillId);
        }
		isPlaying = false;

        //技能第一个效果为预备技能，则先执行。执行后，跳出下一个技能效果
        if (skillEffectAI1 != null && skillEffectAI1.ActiveSkillEffectDir(dir, report))
        {
            isPlaying = true;
		}
        //检查第二个效果是否符合条件，符合条件则执行
        //以此类推检测下一个技能效果和持续性buff更新
		if (skillEffectAI2 != null && CheckSkillEffectTrigger(skillTemp.triggerId2) && skillEffectAI2.ActiveSkillEffectDir(dir,report)) {
			isPlaying = true;
		}
		// The && chain runs the trigger check only for an existing effect and activates the effect
		// only when the check passes. Reordering it would roll probabilities for absent effects or
		// activate effects that should be skipped.
		if (skillEffectAI3 != null && CheckSkillEffectTrigger(skillTemp.triggerId3) && skillEffectAI3.ActiveSkillEffectDir(dir, report)) {
			isPlaying = true;
		}
		
		if (isPlaying) {
			TDDebug.LogSkill(string.Format("{0} cast skillId={1}", myActor.actorInfo.name, skillTemp.skillId));

            report.castCount++; // 统计英雄技能释放次数

			// The cooldown restarts only when at least one effect activated; a cast where every
			// effect declines costs neither cooldown nor mana.
			CDTime = skillCooldown;
			
			//英雄释放技能消费mana（针对自身）
			if(myActor.isCampHero)
			{
				// Camp heroes draw from the shared battle mana pool. Other interactive actors only
				// show a mana ball, and non-interactive ones pay nothing.
				LevelManagerBattle.ChangeMana(-skillTemp.consume);				
			}			
			else if (myActor.isInteractive)
			{
				LevelManagerBattle.ShowManaBall(myActor.transform.position, -skillTemp.consume);
			}
        }
        return isPlaying;
	}
	
	/// <summary>
	/// Same sequence as StartSkillEffectsDir but with a target position; the two need to stay in
	/// step when cast rules change.
	/// </summary>
	public bool StartSkillEffects(Vector3 pos) {
		//激活战场技能
		//进入战场后，使用技能生成函数。获取的技能类型为ActiveSkillType
        if (report == null)
        {
            report = myActor.GetSkillReport(skillTemp.skillId);
        }
		isPlaying = false;

        //技能第一个效果为预备技能，则先执行。执行后，跳出下一个技能效果
        if (skillEffectAI1 != null && skillEffectAI1.ActiveSkillEffect(pos, report))
        {
            isPlaying = true;
		}
        //检查第二个效果是否符合条件，符合条件则执行
        //以此类推检测下一个技能效果和持续性buff更新
		if (skillEffectAI2 != null && CheckSkillEffectTrigger(skillTemp.triggerId2) && skillEffectAI2.ActiveSkillEffect(pos,report)) {
			isPlaying = true;
		}
		if (skillEffectAI3 != null && CheckSkillEffectTrigger(skillTemp.triggerId3) && skillEffectAI3.ActiveSkillEffect(pos, report)) {
			isPlaying = true;
		}
		
		if (isPlaying) {
			TDDebug.LogSkill(string.Format("{0} cast skillId={1}", myActor.actorInfo.name, skillTemp.skillId));

            report.castCount++; // 统计英雄技能释放次数

            CDTime = skillCooldown;

			//英雄释放技能消费mana（针对自身）
			if(myActor.isCampHero)
			{
				LevelManagerBattle.ChangeMana(-skillTemp.consume);
			}
			else if (myActor.isInteractive)
			{
				LevelManagerBattle.ShowManaBall(myActor.transform.position, -skillTemp.consume);
			}
        }
        return isPlaying;
	}

	
	public void StartSkillCD() {

		CDTime = skillCooldown; //技能cd剩余时间
	}
	
	/// <summary>
	/// Relies on UpdateSkill and ClearSkillCD setting CDTime to exactly 0. Mana is compared with
	/// the value cached in SetSkillInfo, not read again from the table.
	/// </summary>
	public bool CanCast() {
		return ((CDTime == 0) && (consumeMana <= LevelManagerBattle.CurrentMana()));
	}

	public int GetPreCastTime() {
        // Delegates to effect 1 alone.
        return skillEffectAI1.GetPreCastTime();
    }

    /// <summary>
    /// Builds the tip from localized damage and cure totals, each shown only when nonzero. Each
    /// existing effect then appends its own text through ref, in slot order.
    /// </summary>
    public string SkillTip()
    {
        string str = string.Empty;
        int damage = 0;
        int cure = 0;
        if (skillEffectAI1 != null)
        {
            damage += skillEffectAI1.GetTotalDamage();
            cure += skillEffectAI1.GetTotalCure();
        }
        if (skillEffectAI2 != null)
        {
            damage += skillEffectAI2.GetTotalDamage();
            cure += skillEffectAI2.GetTotalCure();
        }
        if (skillEffectAI3 != null)
        {
            damage += skillEffectAI3.GetTotalDamage();
            cure += skillEffectAI3.GetTotalCure();
        }

        if (damage != 0)
        {
            str += StormLocalization.Get("pve_damage") + damage;
        }
        if (cure != 0)
        {
            str += StormLocalization.Get("pve_cure") + cure;
        }
        if (skillEffectAI1 != null)
        {
            skillEffectAI1.SkillEffectTip(ref str);
        }
        if (skillEffectAI2 != null)
        {
            skillEffectAI2.SkillEffectTip(ref str);
        }
        if (skillEffectAI3 != null)
        {
            skillEffectAI3.SkillEffectTip(ref str);
        }
        return str;
    }
    /// <summary>
    /// Same damage sum as SkillTip, without any text.
    /// </summary>
    public int SkillDamage()
    {
        int damage = 0;
        if (skillEffectAI1 != null)
        {
            damage += skillEffectAI1.GetTotalDamage();
        }
        if (skillEffectAI2 != null)
        {
            damage += skillEffectAI2.GetTotalDamage();
        }
        if (skillEffectAI3 != null)
        {
            damage += skillEffectAI3.GetTotalDamage();
        }
        return damage;
    }

    /// <summary>
    /// Uses the damage gathered during play (skillTotalDamage) rather than GetTotalDamage. The
    /// popup goes at effect 1's target, or at the origin when effect 1 is absent. Nothing is shown
    /// for 0 damage or when there is no panel.
    /// </summary>
    public void ShowTotalDamage()
    {
        int damage = 0;
        Vector3 pos = Vector3.zero;
        if (skillEffectAI1 != null)
        {
            damage += skillEffectAI1.skillTotalDamage;
            pos = skillEffectAI1.posTarget;
        }
        if (skillEffectAI2 != null)
        {
            damage += skillEffectAI2.skillTotalDamage;
        }
        if (skillEffectAI3 != null)
        {
            damage += skillEffectAI3.skillTotalDamage;
        }
        if (damage > 0 && UIBattleDynamicPanel.instance != null)
        {
            UIBattleDynamicPanel.instance.ShowBattleTips(damage, pos);
        }
    }

	//只要技能还处于激活状态，就一直循环使得技能生效，然后更新技能cd
	public bool UpdateSkill(float cdSpeed) { //主角技能更新

		//更新CD时间
		if (CDTime > 0 && skillTemp != null && LevelManagerBattle.CanCastSkill()) {
			// The countdown pauses while CanCastSkill is false and scales with cdSpeed. With
			// cooldown 10, cdSpeed 2 and a 0.5 frame, CDTime goes from 10 to 9, giving a percent
			// of 0.9.
			CDTime -= Time.deltaTime * cdSpeed;
            activeSkillCDPercent = CDTime / skillCooldown;
            if (CDTime <= 0) {
                // Setting it to exactly 0 is what lets CanCast test for equality.
                CDTime = 0;
                activeSkillCDPercent = 1;
			}
		}
		
		//技能效果更新，没有可用效果返回false
        if (isPlaying)
        {
			// Worked out again each frame; it stays true only while some effect is still playing
			// and its update reports more work.
			isPlaying = false;
            if (skillEffectAI1 != null && skillEffectAI1.isPlaying && skillEffectAI1.UpdateSkillEffect())
            {
                isPlaying = true;
            }
			if (skillEffectAI2 != null && skillEffectAI2.isPlaying && skillEffectAI2.UpdateSkillEffect()) {
				isPlaying = true;
			}
			if (skillEffectAI3 != null && skillEffectAI3.isPlaying && skillEffectAI3.UpdateSkillEffect()) {
				isPlaying = true;
			}

            //技能结束，统计输出总伤害
            if (!isPlaying && skillType == SkillType.Active)
            {
                // Only active skills show the damage popup, once, on the frame their last effect
                // finishes.
                ShowTotalDamage();
            }
        }
        return isPlaying;
    }

    // 除了召唤类的SkillManager，人物的停下来动作，将会强制停下来
	public void Interrupt() {
        // Ends any playing effects without the damage popup that a normal finish in UpdateSkill
        // would show.
        if (isPlaying)
        {
            if (skillEffectAI1 != null && skillEffectAI1.isPlaying)
            {
                skillEffectAI1.SkillEffectOver();
            }
            if (skillEffectAI2 != null && skillEffectAI2.isPlaying)
            {
                skillEffectAI2.SkillEffectOver();
            }
            if (skillEffectAI3 != null && skillEffectAI3.isPlaying)
            {
                skillEffectAI3.SkillEffectOver();
            }
            isPlaying = false;
        }
    }
	
	public void ClearSkillCD() { //清除技能CD时间
		CDTime = 0;
		activeSkillCDPercent = 1;
		// This call also advances any playing effects by one update, not just the cooldown
		// display.
		UpdateSkill(1);
	}

}
