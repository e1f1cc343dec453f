/*
 * Tracks one buff placed on an actor: it reads timing, stacking and values from a buff template,
 * fires the buff's effect on a schedule, and undoes stat changes when the buff ends. InitBuffInfo
 * must run first because it creates the link dictionary and computes the base value; it then calls
 * AddBuff, which resets the timing and raises the stack each time it is called. UpdateBuff is
 * driven once per frame with a layer, adds the frame time and calls ProcessBuff when a trigger is
 * due, returning false once timed triggers are used up. RemoveBuff restores the actor's stats from
 * its backup, then Clear stops effects and breaks any link lines shared with other actors. The
 * Report methods count triggers, hits and net healing in a war report record fetched in AddBuff.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuffInfo
{
    /// <summary>
    /// One-shot flag shared by all Report methods, so the missing-report error is logged at most
    /// once for this instance; it is never set back to true.
    /// </summary>
    private bool reportIsNull = true;
    /// <summary>
    /// buff数据
    /// </summary>
    public SkillBuffTemplateVO buffTempVO;

    /// <summary>
    /// 作用目标
    /// </summary>
    private ActorAIBase myActor;

    /// <summary>
    /// buff生效
    /// </summary>
    private bool isActive;

    /// <summary>
    /// 作用时间
    /// </summary>
    private float buffTime;

    /// <summary>
    /// 开始动作触发时间
    /// </summary>
    private float startTime;

    /// <summary>
    /// 动作触发时间
    /// </summary>
    private float interval;

    /// <summary>
    /// 动作触发次数
    /// </summary>
    public int buffCount;

    /// <summary>
    /// 叠加次数
    /// </summary>
    public int stackNum;

    /// <summary>
    /// 是否额外增加伤害
    /// </summary>
    private bool isAdditionEffect;

    /// <summary>
    /// 释放技能
    /// </summary>
    public SkillEffectAI skillEffectAISource;

    /// <summary>
    /// 释放技能
    /// </summary>
    private SkillEffectAI skillEffectAI;

    /// <summary>
    /// 播放的特效
    /// </summary>
    private EffectData buffEffect;

    /// <summary>
    /// 连接线特效
    /// </summary>
    private EffectData connectEffect;

    /// <summary>
    /// 基础攻击力
    /// </summary>
    private float baseAttack;

    /// <summary>
    /// 被转换伤害对象
    /// </summary>
    public int connectToId = 0;

    /// <summary>
    /// 被转换伤害对象
    /// </summary>
    public int connectFromId = 0;
    

    /// <summary>
    /// Link line effects keyed by the instance id of the other actor. It is created in
    /// InitBuffInfo, so every method that reads it needs InitBuffInfo to have run. One EffectData
    /// object is stored on both ends of a link.
    /// </summary>
    private Dictionary<int, EffectData> connectDict;

    /// <summary>
    /// Instance id of the partner of this buff's own outgoing link, or 0 when there is none.
    /// UpdateBuff uses it to keep checking only that partner.
    /// </summary>
    private int linkToId = 0;

    /// <summary>
    /// Write-only: setting a value hurts linked actors instead of storing anything.
    /// </summary>
    public float TransportDmg
    {
        set
        {
            // Nothing happens unless this buff holds at least one link, and nothing happens for
            // zero or negative values either.
            if (connectDict.Count <= 0) return;

            if (value > 0f)
            {
                // 找到对方角色
                var allActors = buffTempVO.auraTarget == 1 ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetMonsterList();
                int targetId = 0;
                int myId = myActor.GetInstanceID();
                for (int i = 0; i < allActors.Count; i++)
                {
                    targetId = allActors[i].GetInstanceID();
                    if (myId == targetId) continue;

                    // Every other actor in the list that has a link in either direction is hurt by
                    // the full value, with myActor as the source. The number shown is the value
                    // truncated to int.
                    if (allActors[i].buffManager.InConnectingFrom() || allActors[i].buffManager.InConnectingTo())
                    {
                        allActors[i].Hurt(myActor, value);
                        allActors[i].ShowDamageNumber((int)value, false, false, SkillType.Buff);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 是否在connection中
    /// </summary>
    public bool InConnecting(int instanceId)
    {
        // The id argument is not used; the result is true whenever any link is held.
        return connectDict.Count > 0;
    }

    public void AddConnection(int instanceId, EffectData eData)
    {
        // A second effect for an id that is already present is ignored, and the first one is kept.
        if (!connectDict.ContainsKey(instanceId))
        {
            connectDict.Add(instanceId, eData);
        }
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    public void InitBuffInfo(SkillEffectAI seAI, SkillBuffTemplateVO buffVO, ActorAIBase curActor)
    {
        skillEffectAISource = seAI;
        buffTempVO = buffVO;
        myActor = curActor;
        // A leftover skillEffectAI from earlier use of this instance is logged and dropped before
        // the buff is set up again.
        if (skillEffectAI != null)
        {
            Debug.LogError("InitBuffInfo: skillEffectAI != null");
            skillEffectAI = null;
        }
        // A fresh dictionary on each init, so links held before this call are no longer tracked
        // here.
        connectDict = new Dictionary<int, EffectData>();
        // Only CurHP buffs set baseAttack. With a fixed or percent value set, it is the source's
        // raw attack. With neither set, it is the source's attack against myActor after myActor's
        // CalculateModifiedDamage for the skill's attack property.
        if (buffTempVO.percentValue > 0 || buffTempVO.numberValue > 0)
        {
            if (buffTempVO.type == (int)BuffType.CurHP)
            {
                baseAttack = skillEffectAISource.myActor.AttackDamage(null);
            }
        }
        else//     没有固定值及百分比
        {
            if (buffTempVO.type == (int)BuffType.CurHP)
            {
                baseAttack = myActor.CalculateModifiedDamage(skillEffectAISource.myActor.AttackDamage(myActor), skillEffectAISource.attackProperty);
            }
        }
        //配置为等于-1 增加到无限次数
        if (buffTempVO.type == (int)BuffType.Halo)
        {
            // auraTrigger 0 or below makes the halo run without limit. Otherwise it stays off
            // until CheckHaloActiveCondition gives it a count of passes.
            haloActive = buffTempVO.auraTrigger <= 0 ? int.MaxValue : 0;
        }
        startTime = StaticDataCenter.GetTime(buffTempVO.startTime);
        interval = StaticDataCenter.GetTime(buffTempVO.interval);
        // The stack starts at 0 so that the AddBuff call below makes it 1. If the template's stack
        // limit is 0, it stays 0, and every value scaled by stackNum comes out as 0.
        stackNum = 0;
        // Reset so that the first UpdateLayer call after init moves the effect.
        layerNow = 0;

        AddBuff();
    }

    /// <summary>
    /// 叠加
    /// </summary>
    public void AddBuff()
    {
        // The report record is looked up again on every add, keyed by the source skill's report
        // and the buff id, and it may be null.
        report = WaveRecord.GetBuff(skillEffectAISource.reportSkill, buffTempVO.buffId);
        ReportType((short)buffTempVO.type);
        isActive = true;
        // Re-adding restarts the schedule: trigger count and elapsed time go back to 0, so a
        // refreshed buff fires from its start time again.
        buffCount = 0;
        buffTime = 0f;
        // The stack rises by one per add up to the template limit. With a limit of 3, the fourth
        // add keeps 3 but still refreshes the timer.
        if (stackNum < buffTempVO.stack)
        {
            ++stackNum;
        }
    }

    /// <summary>
    /// buff结束
    /// </summary>
    public void RemoveBuff()
    {
        if (buffTempVO.showEndId > 0)//buff特效
        {
            EffectController.PlayEffect(buffTempVO.showEndId, myActor, EffectPlayType.RELEASE);
        }

        // Stats are restored before Clear, which stops the effects and marks the buff inactive.
        RestoreBuff();
        Clear();
    }

    public void Clear()
    {
        // Uses Unity's object test, so an effect whose object has already been destroyed also
        // counts as absent.
        if (buffEffect)
        {
            buffEffect.Stop();
            buffEffect = null;
        }
        // Every stored line is broken, including lines that another actor's buff also holds in its
        // own dictionary.
        foreach (var cEffect in connectDict.Values)
        {
            cEffect.BreakConnection();
        }
        connectDict.Clear();
        skillEffectAI = null;
        isActive = false;

        connectFromId = connectToId = 0;
        linkToId = 0;
    }

    /// <summary>
    /// 消耗buff
    /// </summary>
    public bool ConsumeBuff()
    {
        // Counts one use and reports whether uses remain. With amount 3, successive calls return
        // true, true, false.
        ++buffCount;
        return buffCount < buffTempVO.amount;
    }

    private int layerNow = 0;
    /// <summary>
    /// The offset is added to the current position instead of being set. Going from layer 0 to 1
    /// adds 1 forward, and then going from 1 to 2 adds a further 2. It needs buffEffect to be set,
    /// which UpdateBuff checks before calling it.
    /// </summary>
    public void UpdateLayer(int layer)
    {
        if (layerNow != layer)
        {
            layerNow = layer;
            buffEffect.transform.localPosition = buffEffect.transform.localPosition + Vector3.forward * layer;
        }
    }

    /// <summary>
    /// 检查是否作用
    /// </summary>
    /// <returns>buff有效：true; buff无效：false</returns>
    public bool UpdateBuff(int layer)
    {
        // An inactive buff does nothing here but still reports itself as valid.
        if (isActive)
        {
            buffTime += Time.deltaTime;
            // An interval of 0 makes a one-shot buff: it fires once when the elapsed time reaches
            // startTime, and after that buffCount is no longer 0. This branch never returns false.
            if (interval == 0f)
            {
                if (buffCount == 0)
                {
                    if (buffTime >= startTime)
                    {
                        if (buffTempVO.showId > 0 && buffEffect == null)//显示buff特效
                        {
                            buffEffect = EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.RELEASE);
                        }
                        ProcessBuff();
                    }
                }
            }
            else if (buffTime >= startTime + buffCount * interval)
            {
                // An amount of 0 means no limit. With amount 3, the call that comes due after the
                // third trigger returns false, and the caller is expected to end the buff.
                if (buffTempVO.amount == 0 || buffTempVO.amount > buffCount)
                {
                    if (buffCount == 0 && buffTempVO.showId > 0 && buffEffect == null)//显示buff特效
                    {
                        buffEffect = EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.RELEASE);
                    }
                    ProcessBuff();
                }
                else
                {
                    return false;
                }
            }
        

            // The looping effect is moved to the given layer on every update while it exists.
            if (buffEffect != null)
            {
                UpdateLayer(layer);
            }

            // The link search runs on every update while the buff is active, whether or not a
            // trigger was due this frame.
            if (buffTempVO.type == (int)BuffType.Connection)
            {
                // 寻找攻击目标
                EffectData eConnect = null;
                var allActors = buffTempVO.auraTarget == 1 ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetMonsterList();
                int myId = myActor.GetInstanceID();
                float distance = float.MaxValue;
                ActorAIBase connectActor = null;
                //连接线距离判断
                float radius = buffTempVO.auraRadius * 2;
                for (int i = 0; i < allActors.Count; i++)
                {
                    // Only actors that carry a Connection buff themselves can be linked.
                    if (allActors[i].buffManager.HasBuff(BuffType.Connection) > 0)
                    {
                        int targetId = allActors[i].GetInstanceID();
                        // An actor keeps at most one outgoing link. Once it has one, only its
                        // partner is checked.
                        if (myActor.buffManager.InConnectingTo() && targetId != linkToId) continue;
                        // A candidate that already has an incoming link is skipped, unless it is
                        // this actor's own partner.
                        if (allActors[i].buffManager.InConnectingFrom() && targetId != linkToId) continue;

                        if (myId == targetId) continue;

                        float dis = Vector3.SqrMagnitude(myActor.myTransform.position - allActors[i].myTransform.position);
                        if (dis > radius * radius)
                        {
                            // The outgoing link is stored under the partner's id, so it is
                            // removed under that id.
                            if (targetId == linkToId && connectDict.ContainsKey(targetId))// 超出最大距离判定主动断开
                            {
                                // Both actors' link markers are cleared before the shared line
                                // effect is broken and removed from this dictionary.
                                myActor.buffManager.SetConnectingTo(0);
                                allActors[i].buffManager.SetConnectingFrom(0);
                                connectDict[targetId].BreakConnection();//断开连接
                                connectDict.Remove(targetId);
                                linkToId = 0;
                            }
                        }
                        else
                        {
                            // The first in-range actor with no outgoing link of its own is taken
                            // at once, in list order and not by distance. Failing that, the
                            // nearest in-range actor that does have an outgoing link is kept.
                            if (!allActors[i].buffManager.InConnectingTo()) // 对方无连接直接返回
                            {
                                distance = dis;
                                connectActor = allActors[i];
                                break;
                            }
                            else if (dis < distance) // 对方有连接寻找最近距离
                            {
                                distance = dis;
                                connectActor = allActors[i];
                            }
                        }
                    }
                }
                if (connectActor != null)
                {
                    int targetId = connectActor.GetInstanceID();
                    // If the chosen actor is already linked from this side, nothing new is
                    // created, so a kept link costs no further effects.
                    if (!connectDict.ContainsKey(targetId))
                    {
                        // The HITDAMAGE effect becomes the line, stretched between the two
                        // transforms, and FLIGHT effects play on each end.
                        eConnect = EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.HITDAMAGE);
                        eConnect.SetConnection(myActor.myTransform, connectActor.myTransform);
                        EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.FLIGHT);
                        EffectController.PlayEffect(buffTempVO.showId, connectActor, EffectPlayType.FLIGHT);

                        // Both sides record the link, and the same line effect goes into both
                        // dictionaries, so breaking it from either side stops the one line.
                        myActor.buffManager.SetConnectingTo(targetId);
                        connectActor.buffManager.SetConnectingFrom(myId);
                        AddConnection(targetId, eConnect);
                        connectActor.buffManager.AddConnection(myId, eConnect);
                        linkToId = targetId;
                    }
                }
            }
        }

        // True means the buff is still valid. The only false result comes from the used-up timed
        // case above.
        return true;
    }

    /// <summary>
    /// 计算buff
    /// </summary>
    public void CalcBuff()
    {
        // Runs every trigger the buff has left right away, then ends it. The count is reset after
        // the remaining number is taken.
        int times = buffTempVO.amount - buffCount;
        // With amount 5 and 2 triggers already used, the loop runs 3 times. An amount of 0 gives
        // no iterations, so the buff is only removed.
        buffCount = 0;
        for (int i = 0; i < times; i++)
        {
            ProcessBuff();
        }
        // RemoveBuff restores stat buffs right away, so only effects that are not undone there,
        // such as CurHP healing or damage, outlast this call.
        RemoveBuff();
    }

    /// <summary>
    /// Result is base times the percent, plus base times the extra-level percent for each stack
    /// above one, plus the fixed value times the stack. If the percents come out as 0.1 and 0.05,
    /// with stack 3, fixed value 4 and base 100: 10 + 10 + 12 = 32.
    /// </summary>
    public float GetPercentValue(float baseValue)
    {
        float moreLvValue = 0;
        if (stackNum > 1)
        {
            moreLvValue = baseValue * StaticDataCenter.GetPercent(buffTempVO.moreLvBuffEffect) * (stackNum - 1);
        }
        return baseValue * StaticDataCenter.GetPercent(buffTempVO.percentValue) + moreLvValue + buffTempVO.numberValue * stackNum;
    }

    /// <summary>
    /// The percent is scaled by the stack before conversion and applied on top of the full base. If
    /// the converted percent is 0.2, with stack 2, fixed value 5 and base 200: 240 + 10 = 250.
    /// </summary>
    public float GetModifyPercentValue(float baseValue)
    {
        return baseValue * (1 + StaticDataCenter.GetPercent(buffTempVO.percentValue * stackNum)) + buffTempVO.numberValue * stackNum;
    }
    public long GetModifyPercentValue(long baseValue)
    {
        // Computed in floating point, then truncated toward zero into a long.
        return (long)(baseValue * (1 + StaticDataCenter.GetPercent(buffTempVO.percentValue * stackNum)) + buffTempVO.numberValue * stackNum);
    }

    public float GetPercent()
    {
        return StaticDataCenter.GetPercent(buffTempVO.percentValue * stackNum);
    }

    public int GetNumber()
    {
        return buffTempVO.numberValue * stackNum;
    }

    /// <summary>
    /// 触发伤害反弹
    /// </summary>
    /// <param name="actorTarget"></param>
    /// <param name="damage"></param>
    public float ProcessCounterAttack(ActorAIBase actorTarget, float damage)
    {
        // Incoming damage is first turned into this buff's share by GetPercentValue, then passed
        // to the target as buff damage from this buff.
        damage = GetPercentValue(damage);
        return actorTarget.CalculateBuffDamage(this, damage);
    }

    /// <summary>
    /// 执行buff
    /// </summary>
    private void ProcessBuff()
    {
        // Every trigger is counted in the report before its effect is applied.
        ReportBuff();
        switch ((BuffType)buffTempVO.type)
        {
            case BuffType.CurHP:
                {
                    float value = GetPercentValue(baseAttack);
                    // The sign of the computed value decides the kind: positive cures, while zero
                    // or negative deals damage of the magnitude.
                    if (value > 0)
                    {
                     value = myActor.CalculateBuffCure(this, value);
                    }
                    else// 伤害类Buff
                    {
                      value = myActor.CalculateBuffDamage(this, -value);
                    }
                }
                break;
            case BuffType.MaxHP:
                {
                    // Stat buffs recompute from actorInfoBackUp on each trigger, so repeated
                    // triggers do not compound, and they replace any value another writer left in
                    // that actorInfo field.
                    myActor.actorInfo.maxHp = GetModifyPercentValue((long)myActor.actorInfoBackUp.maxHp);
                }
                break;
            case BuffType.MoveSpeed:
                {
                    myActor.actorInfo.moveSpeed = GetModifyPercentValue(myActor.actorInfoBackUp.moveSpeed);
                }
                break;
            case BuffType.Attack:
                {
                    //根据攻击类型
                    if ((int)myActor.attackProperty == buffTempVO.attribute)
                    {
                        myActor.actorInfo.attack = (int)GetModifyPercentValue((long)myActor.actorInfoBackUp.attack);
                    }
                }
                break;
            case BuffType.AttackSpeed:
                {
                    // The cooldown is turned into a rate, the rate is raised by the percent, and
                    // it is turned back. A cooldown of 2 with 0.25 gives a rate of 0.625 and a
                    // cooldown of 1.6.
                    myActor.actorInfo.attackCd = 1f / (1f / myActor.actorInfoBackUp.attackCd * (1 + GetPercent()));
                }
                break;
            case BuffType.AttackRange:
                {
                    myActor.actorInfo.range = (int)GetModifyPercentValue((long)myActor.actorInfoBackUp.range);
                }
                break;
            case BuffType.Armor:
                {
                    myActor.actorInfo.armor = (int)GetModifyPercentValue((long)myActor.actorInfoBackUp.armor);
                }
                break;
            case BuffType.MagicDef:
                {
                    myActor.actorInfo.magicResistance = (int)GetModifyPercentValue((long)myActor.actorInfoBackUp.magicResistance);
                }
                break;
            case BuffType.Hit:
                {
                    // These stats add the converted percent straight onto the backup value, then
                    // truncate to int.
                    myActor.actorInfo.hit = (int)(myActor.actorInfoBackUp.hit + GetPercent());
                }
                break;
            case BuffType.Dodge:
                {
                    myActor.actorInfo.dodge = (int)(myActor.actorInfoBackUp.dodge + GetPercent());
                }
                break;
            case BuffType.Crit:
                {
                    myActor.actorInfo.crit = (int)(myActor.actorInfoBackUp.crit + GetPercent());
                }
                break;
            case BuffType.CritDamage:
                {
                    myActor.actorInfo.critDamage = (int)(myActor.actorInfoBackUp.critDamage + GetPercent());
                }
                break;
            case BuffType.Toughness:
                {
                    myActor.actorInfo.tenacity = (int)(myActor.actorInfoBackUp.tenacity + GetPercent());
                }
                break;
            case BuffType.Parry:
                {
                    myActor.actorInfo.block = (int)(myActor.actorInfoBackUp.block + GetPercent());
                }
                break;
            case BuffType.Storm:
                {
                    myActor.actorInfo.storm = (int)(myActor.actorInfoBackUp.storm + GetPercent());
                }
                break;
            case BuffType.Dizziness:
                {
                    if (myActor != null && myActor.IsAvaliable())
                    {
                        // Control effects use the trigger interval as their duration.
                        myActor.BeDizziness(interval);
                    }
                }
                break;
            case BuffType.Silence:
                {
                    myActor.BeSilence(interval);
                }
                break;
            case BuffType.ChangeSkillCd:
                {
                    // A converted percent of 0.25 sets the CD speed to 0.8, and RestoreBuff sets
                    // it back to 1.
                    myActor.skillAI.ChangeCDSpeed(1f / (1f + GetPercent()));
                }
                break;
            case BuffType.Confusion:
                {
                    myActor.ChangeState(ActorStatus.Confusion);
                }
                break;
            case BuffType.Temptation:
                {
                    myActor.BeTempted(interval);
                }
                break;
            case BuffType.Banish:
                {
                    myActor.ChangeState(ActorStatus.Idle);
                    myActor.BeInvisible(true, interval);
                    myActor.SetInvisible(true);
                }
                break;
            case BuffType.SkillEffect:
                {
                    if (myActor.skillAI != null)
                    {
                        // For this type, percentValue holds a passive skill id instead of a
                        // percent.
                        SkillManager passiveSkill = myActor.skillAI.GetPassiveSkill(buffTempVO.percentValue);
                        if (passiveSkill == null)
                        {
                            TDDebug.LogSkill("Buff触发的技能未在改人物身上找到，SkillId=" + buffTempVO.percentValue);
                            // The break leaves the switch, so a missing skill still counts as a
                            // trigger.
                            break;
                        }
                        myActor.skillAI.PlayPassiveSkilll(passiveSkill);
                    }
                }
                break;
            case BuffType.Attack_WarningRage:
                {
                    // Both stats are set to GetPercentValue of their backups, which has no added
                    // base term. RestoreBuff has no case for this type.
                    myActor.actorInfo.range = (int)GetPercentValue((int)myActor.actorInfoBackUp.range);
                    myActor.actorInfo.warning = (int)GetPercentValue((int)myActor.actorInfoBackUp.warning);
                }
                break;
            case BuffType.BuffReduce:
                {
                    // offsetGain is a '|'-separated list of buff type numbers. int.Parse throws on
                    // an entry that is not a number.
                    var bTypes = buffTempVO.offsetGain.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (var i = 0; i < bTypes.Length; i++)
                    {
                        myActor.buffManager.ModifyBuffCount(int.Parse(bTypes[i]), StaticDataCenter.GetPercent(buffTempVO.percentValue));
                    }
                }
                break;
            case BuffType.Halo:
                {
                    // The halo acts only while it has passes left.
                    if (haloActive > 0)
                    {
                        var allActors = buffTempVO.auraTarget == 1 ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetMonsterList();
                        for (var i = 0; i < allActors.Count; i++)
                        {
                            // Actors inside the aura radius, checked by squared distance, receive
                            // every listed buff id. Actors outside it lose the same list.
                            if (Vector3.SqrMagnitude(myActor.myTransform.position - allActors[i].myTransform.position)
                                <= buffTempVO.auraRadius * buffTempVO.auraRadius)
                            {
                                if (!string.IsNullOrEmpty(buffTempVO.auraBuff))
                                {
                                    int tempId = 0;
                                    var buffIds = buffTempVO.auraBuff.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                    for (int k = 0; k < buffIds.Length; k++)
                                    {
                                        tempId = int.Parse(buffIds[k]);
                                        if (tempId > 0)
                                        {
                                            var tempSkillId = skillEffectAISource.buffId;
                                            // The source's buffId is swapped to each aura id for
                                            // the AddBuff call and put back right after, so the
                                            // source keeps its own id.
                                            skillEffectAISource.buffId = tempId;
                                            allActors[i].buffManager.AddBuff(skillEffectAISource);
                                            skillEffectAISource.buffId = tempSkillId;
                                        }
                                    }
                                }
                            }
                            else if(!string.IsNullOrEmpty(buffTempVO.auraBuff))
                            {
                                var buffNames = buffTempVO.auraBuff.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                allActors[i].buffManager.RemoveBuff(buffNames, false);
                            }
                        }
                        // This offsets the increment at the end of the method, so active halo
                        // passes do not use up the buff's amount and do not move its next due
                        // time.
                        --buffCount;
                        // Without a trigger condition the count stays unlimited. Otherwise one
                        // pass is used, and the halo stops once the count reaches 0.
                        haloActive = buffTempVO.auraTrigger <= 0 ? int.MaxValue : --haloActive;
                    }
                }
                break;
            case BuffType.BeDamageTransform:
            case BuffType.DamageTransform:
                {
                    // The count is reset so that after the final increment it stays at 1. Such a
                    // buff never reaches an amount above 1, so it does not end through its amount.
                    buffCount = 0;
                }
                break;
            case BuffType.Connection:
            case BuffType.AttackRangeChangeDamage:
                {
                    buffCount = 0;
                }
                break;
            default:
                break;
        }
        // Every trigger counts here, after the per-type adjustments above.
        ++buffCount;
    }

    /// <summary>
    /// buff到时恢复
    /// </summary>
    private void RestoreBuff()
    {
        // Types without a case here, such as CurHP, Dizziness, Silence, SkillEffect and Halo, have
        // nothing undone when the buff ends.
        switch ((BuffType)buffTempVO.type)
        {
            case BuffType.MaxHP:
                {
                    myActor.actorInfo.maxHp = myActor.actorInfoBackUp.maxHp;
                }
                break;
            case BuffType.MoveSpeed:
                {
                    myActor.actorInfo.moveSpeed = myActor.actorInfoBackUp.moveSpeed;
                }
                break;
            case BuffType.Attack:
                {
                    if ((int)myActor.attackProperty == buffTempVO.attribute)
                    {
                        myActor.actorInfo.attack = (int)myActor.actorInfoBackUp.attack;
                    }
                }
                break;
            case BuffType.AttackSpeed:
                {
                    myActor.actorInfo.attackCd = myActor.actorInfoBackUp.attackCd;
                }
                break;
            case BuffType.AttackRange:
                {
                    myActor.actorInfo.range = myActor.actorInfoBackUp.range;
                }
                break;
            case BuffType.Armor:
                {
                    myActor.actorInfo.armor = myActor.actorInfoBackUp.armor;
                }
                break;
            case BuffType.MagicDef:
                {
                    myActor.actorInfo.magicResistance = myActor.actorInfoBackUp.magicResistance;
                }
                break;
            case BuffType.Hit:
                {
                    myActor.actorInfo.hit = myActor.actorInfoBackUp.hit;
                }
                break;
            case BuffType.Dodge:
                {
                    myActor.actorInfo.dodge = myActor.actorInfoBackUp.dodge;
                }
                break;
            case BuffType.Crit:
                {
                    myActor.actorInfo.crit = myActor.actorInfoBackUp.crit;
                }
                break;
            case BuffType.CritDamage:
                {
                    myActor.actorInfo.critDamage = myActor.actorInfoBackUp.critDamage;
                }
                break;
            case BuffType.Toughness:
                {
                    myActor.actorInfo.tenacity = myActor.actorInfoBackUp.tenacity;
                }
                break;
            case BuffType.Parry:
                {
                    myActor.actorInfo.block = myActor.actorInfoBackUp.block;
                }
                break;
            case BuffType.Storm:
                {
                    myActor.actorInfo.storm = myActor.actorInfoBackUp.storm;
                }
                break;
            case BuffType.ChangeSkillCd:
                {
                    myActor.skillAI.ChangeCDSpeed(1f);
                }
                break;
            case BuffType.Confusion:
                {
                    // A confused actor returns to AssaultBack only if it is still alive.
                    if (myActor.IsAlive(SkillTriggerConditions.Always))
                    {
                        myActor.ChangeState(ActorStatus.AssaultBack);
                    }
                }
                break;
            case BuffType.Temptation:
                {
                    myActor.BeTempted(0f);
                }
                break;
            case BuffType.Banish:
                {
                    // The Banish case undoes invisibility, and the actor goes back to AttackIdle
                    // only if it is alive.
                    myActor.BeInvisible(false, 10f);
                    myActor.SetInvisible(false);
                    if (myActor.IsAlive(SkillTriggerConditions.Always))
                    {
                        myActor.ChangeState(ActorStatus.AttackIdle);
                    }
                }
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Halo passes left; int.MaxValue stands for no limit.
    /// </summary>
    private int haloActive;
    /// <summary>
    /// 检查是否需要激活光环
    /// </summary>
    public void CheckHaloActiveCondition(int conditionType, int param)
    {
        // Only a condition matching the template's auraTrigger counts, and param becomes the
        // number of halo passes.
        if (buffTempVO.auraTrigger != conditionType) return;
        haloActive = param;
    }

    /// <summary>
    /// 转换所造成伤害给指定对象
    /// </summary>
    public float ConvertDamageToSomebody(float actorFromDamage, ActorAIBase[] actorsTo)
    {
        // Each target is cured by the incoming damage times the percent, truncated to int. With
        // damage 150 and 0.2, each target is cured by 30. The damage itself is returned unchanged,
        // and an empty array does nothing.
        var cureHp = actorFromDamage * StaticDataCenter.GetPercent(buffTempVO.percentValue);
        for (int i = 0; i < actorsTo.Length; i++)
        {
            actorsTo[i].Cure((int)cureHp);
            BattleTipsMgr.instance.ShowCure(actorsTo[i].myTransform.position + actorsTo[i].damageTipOffset, (int)cureHp);
        }
        return actorFromDamage;
    }

    public static string BuffTip(SkillBuffTemplateVO temp, int attack)
    {
        float percent = StaticDataCenter.GetPercent(temp.percentValue);
        float value = temp.numberValue;
        BuffType type = (BuffType)temp.type;

        switch (type)
        {
            case BuffType.CurHP:
                {
                    // Per-trigger value is attack times the percent plus the fixed value,
                    // truncated. It is multiplied by the trigger amount and appended after the
                    // cure or damage text, chosen by its sign. A damage value keeps its minus
                    // sign.
                    int hp = (int)(attack * percent + value);
                    return hp > 0 ? StormLocalization.Get("pve_cure_overtime") + hp * temp.amount : StormLocalization.Get("pve_damage_overtime") + hp * temp.amount;
                }
            default:
                {
                    // Types other than CurHP have no tip text.
                    return string.Empty;
                }
        }
    }
    /// <summary>
    /// 抵抗Buff命中比率
    /// </summary>
    /// <param name="percent"></param>
    public int ResetBuffCount(float percent)
    {
        // Removes the resisted share of the remaining triggers by raising buffCount. With amount
        // 10, percent 0.3 and 2 used, actCount is 7 and the resisted share is 3, so 8 remaining
        // become 5 and buffCount becomes 5. If fewer than 3 remained, buffCount becomes 10 and
        // none are left.
        int actCount = (int)(buffTempVO.amount * (1f - percent));
        int sum = buffTempVO.amount;
        int sumCount = sum - actCount;
        int nowCount = sum - buffCount;
        int temp = nowCount - sumCount;
        if (temp < 0) temp = 0;
        buffCount = sum - temp;
        return buffCount;
    }

    public EffectPoint EffectBindType
    {
        get
        {
            // Without a looping effect the bind point is Screen.
            if (buffEffect == null) return EffectPoint.Screen;

            // Enum.Parse throws if the effect template's bindRelease string does not name an
            // EffectPoint member.
            return (EffectPoint)Enum.Parse(typeof(EffectPoint), buffEffect.effectTemp.bindRelease);
        }
    }

    public bool EffectActive
    {
        get
        {
            // Like the setter, this getter guards against a missing buffEffect.
            if (buffEffect == null) return false;
            return buffEffect.gameObject.activeSelf;
        }
        set
        {
            if (buffEffect == null) return;
            if (buffEffect.gameObject == null) return;

            buffEffect.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Set in AddBuff and possibly null. Every Report method returns early without it.
    /// </summary>
    public WarReportBuff report;
    /// <summary>
    /// 类型
    /// </summary>
    /// <param name="type"></param>
    public void ReportType(short type)
    {
        if (report == null)
        {
            if(reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.type = type;
    }

    /// <summary>
    /// 使用
    /// </summary>
    public void ReportBuff()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.buffCount++;
    }

    /// <summary>
    /// 伤害
    /// </summary>
    /// <param name="value"></param>
    public void ReportHit(int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        // Damage is subtracted from totalValue and cures are added, so totalValue is the net
        // healing, while hitCount counts both.
        report.hitCount++;
        report.totalValue -= value;
    }

    /// <summary>
    /// 治疗
    /// </summary>
    /// <param name="value"></param>
    public void ReportCure(int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.hitCount++;
        report.totalValue += value;
    }

    /// <summary>
    /// 其他效果
    /// </summary>
    public void ReportHit()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        // Counts a hit that carries no amount.
        report.hitCount++;
    }
}
