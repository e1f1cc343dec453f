/*
 * Tracks the buffs on one actor and routes combat queries through them. Buff objects come from a
 * pool shared by every manager: CreateBuff takes one out or allocates a new one, and RemoveBuff
 * and ClearBuff put them back. InitBuffMgr must run first, since AddBuff needs the actor and the
 * counting methods call into its skill AI. UpdateBuffEffect decides which buff shows its visual in
 * each bind slot and drops buffs whose UpdateBuff returns false. The damage, cure and connection
 * methods scan buffInfoList by template type and let the first match, or every match, change a
 * value.
 */
using UnityEngine;
using System.Collections.Generic;


public class BuffManager {

    /// <summary>
    /// Pool of spare BuffInfo objects, static so that one actor's removed buffs can be reused by
    /// any other actor's CreateBuff.
    /// </summary>
    public static List<BuffInfo> buffCaches = new List<BuffInfo> ();
    /// <summary>
    /// Maps an effect bind slot to the buff whose visual currently owns it; UpdateBuffEffect fills
    /// it as buffs are visited, and ClearBuff empties it.
    /// </summary>
    private Dictionary<int, BuffInfo> buffBindType = new Dictionary<int, BuffInfo>();
    
    [HideInInspector]
    public ActorAIBase myActor;
    /// <summary>
    /// Active buffs in arrival order; AddBuff moves a refreshed buff to the end, so the last entry
    /// is the most recently added or refreshed.
    /// </summary>
    public List<BuffInfo> buffInfoList = new List<BuffInfo>();

    public void InitBuffMgr( ActorAIBase curActor ) {
        myActor = curActor;
        // Returns any buffs left from a previous actor to the pool and empties the slot map, so a
        // reused manager starts with nothing.
        ClearBuff();
    }

    public void UpdateBuffEffect() {
        // Counts visited buffs starting from the newest, so the last list entry gets 0, the one
        // before it 1, and so on; UpdateBuff receives this as its position.
        int curIndex = 0;
        // Walks backward so that removing the current entry does not shift any entry still to be
        // visited.
        for ( int i = buffInfoList.Count-1; i >= 0 && i < buffInfoList.Count; i-- ) {
            bool BindTypeFlag = false;
            // A slot held by a Halo buff keeps its visual: the current buff's effect is switched
            // off and the halo's is switched on. Otherwise the current buff takes the slot and the
            // previous holder is switched off. With three non-halo buffs on one slot, the last one
            // visited, which is the oldest in the list, ends the pass as the only one shown.
            if (this.buffBindType.ContainsKey((int)buffInfoList[i].EffectBindType)) {
                BindTypeFlag = this.buffBindType[(int)buffInfoList[i].EffectBindType].buffTempVO.type == (int)BuffType.Halo;
                if (!BindTypeFlag)
                {
                    this.buffBindType[(int)buffInfoList[i].EffectBindType].EffectActive = false;
                    this.buffBindType[(int)buffInfoList[i].EffectBindType] = buffInfoList[i];
                    if (!buffInfoList[i].EffectActive)
                    {
                        buffInfoList[i].EffectActive = true;
                    }
                }
                else
                {
                    buffInfoList[i].EffectActive = false;
                    if (!this.buffBindType[(int)buffInfoList[i].EffectBindType].EffectActive)
                    {
                        this.buffBindType[(int)buffInfoList[i].EffectBindType].EffectActive = true;
                    }
                }
            }
            else
            {
                // The first buff seen for this slot just claims it, and its EffectActive is left
                // as it is.
                this.buffBindType[(int)buffInfoList[i].EffectBindType] = buffInfoList[i];
            }
            // Removal comes after the slot update, so the slot can still point at this buff until
            // RemoveBuff clears it by matching id.
            if ( !buffInfoList[i].UpdateBuff( curIndex ) ) {
                RemoveBuff( buffInfoList[i] );
            }
            curIndex++;
        }
    }

    /// <summary>
    /// The returned buff is already in buffInfoList but not yet initialised; AddBuff calls
    /// InitBuffInfo on it right after.
    /// </summary>
    public BuffInfo CreateBuff() {
        BuffInfo newBuffInfo;
        if ( buffCaches.Count > 0 ) {
            newBuffInfo = buffCaches[0];
            buffCaches.Remove( newBuffInfo );
            buffInfoList.Add( newBuffInfo );
        } else {
            newBuffInfo = new BuffInfo ();
            buffInfoList.Add( newBuffInfo );
        }
        return newBuffInfo;
    }

    public void ClearBuff() {
        // Buffs are reset with Clear rather than ended through RemoveBuff, and no removal trigger
        // fires.
        foreach ( BuffInfo bi in buffInfoList ) {
            bi.Clear();
            buffCaches.Add( bi );
        }
        buffInfoList.Clear ();
        this.buffBindType.Clear();
    }

    /// <summary>
    /// Only clears the slot entry if this exact buff id owns that slot. The break is required
    /// because removing from a Dictionary while enumerating its keys would throw on the next step.
    /// The slot is read before the buff ends, since ending it drops the effect that names it.
    /// </summary>
    public void RemoveBuff( BuffInfo bi ) {
        foreach (int i in this.buffBindType.Keys)
        {
            if (i == (int)bi.EffectBindType && this.buffBindType[i].buffTempVO.buffId == bi.buffTempVO.buffId)
            {
                this.buffBindType.Remove(i);
                break;
            }
        }
        // After this the object sits in the shared pool and can be handed to another actor by
        // CreateBuff, so callers must not keep using it.
        bi.RemoveBuff();
        buffCaches.Add( bi );
        buffInfoList.Remove( bi );
    }

    /*
	 * add buff
	 */
	public void AddBuff( SkillEffectAI seAI ) {
        // A missing or unavailable actor takes no buffs; the template lookup, boss immunity and
        // duplicate check are all skipped.
        if (myActor == null || !myActor.IsAvaliable() ) {
			return;
		}

		int buffId = seAI.buffId;
		SkillBuffTemplateVO buffTemp = SkillBuffTemplateVODataCenter.GetTemplateVO( buffId, true );
		if ( buffTemp != null ) {
            // BOSS免疫处理
            if (myActor.isBoss && buffTemp.bossImmune == 1)
            {
                return;
            }
			
			//check have buff or not
			bool haveBuff = false;
			int count = buffInfoList.Count;
			// Only the first entry with the same id is refreshed. It is moved to the end of the
			// list, becoming the newest for UpdateBuffEffect, and gets its own AddBuff. The loop
			// stops there, so the reordered list is not indexed again.
			for ( int i = 0; i < count; i++ ) {
				if ( buffInfoList[i].buffTempVO.buffId == buffId ) {
					haveBuff = true;
					BuffInfo temp = buffInfoList[i];
					buffInfoList.RemoveAt( i );
					buffInfoList.Add( temp );
					temp.AddBuff();
					break;
				}
			}
			
			if ( !haveBuff ) {//if none then add new
				BuffInfo bi = CreateBuff();
				bi.InitBuffInfo( seAI, buffTemp, this.myActor );
			}
		}
	}

    /// <summary>
    /// Runs CalcBuff once per matching id in the array, so a repeated id counts twice: buffId {5,
    /// 5} with one buff 5 calls CalcBuff twice and gives 2. The passive trigger always fires with
    /// that count, even 0, and the count is returned only when needCount is true, otherwise 0.
    /// </summary>
    public int CalcBuff( int[] buffId, bool needCount = false) {
        int count = 0;
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            for ( int j = 0; j < buffId.Length; j++ ) {
                if ( buffInfoList[i].buffTempVO.buffId == buffId[j] ) {
                    buffInfoList[i].CalcBuff();
                    count++;
                }
            }
        }
        myActor.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.CalcBuffCount, count);
        return needCount ? count : 0;
    }

    /// <summary>
    /// The break allows one removal per list entry, so a repeated id in the array does not count
    /// the same buff twice; every buff whose id is listed is removed and counted once.
    /// </summary>
    public int RemoveBuff( int[] buffId, bool needCount = false) {
        int count = 0;
        // Removing inside a forward loop shifts the list, so the index steps back after a removal
        // and the entry that now sits at i is checked on the next pass.
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            for ( int j = 0; j < buffId.Length; j++ ) {
                if ( buffInfoList[i].buffTempVO.buffId == buffId[j] ) {
                    RemoveBuff( buffInfoList[i] );
                    count++;
                    i--;
                    break;
                }
            }
        }
        myActor.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.RemoveBuffCount, count);
        return needCount ? count : 0;
    }
    /// <summary>
    /// Works like the int[] overload, parsing each entry on every comparison; an entry that does
    /// not parse yields 0 and so matches buffs whose id is 0.
    /// </summary>
    public int RemoveBuff(string[] buffId, bool needCount = false)
    {
        int count = 0;
        int id = 0;
        for (int i = 0; i < buffInfoList.Count; i++)
        {
            for (int j = 0; j < buffId.Length; j++)
            {
                int.TryParse(buffId[j], out id); ;
                if (buffInfoList[i].buffTempVO.buffId == id)
                {
                    RemoveBuff(buffInfoList[i]);
                    count++;
                    i--;
                    break;
                }
            }
        }
        myActor.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.RemoveBuffCount, count);
        return needCount ? count : 0;
    }

    /// <summary>
    /// Returns the stack count of the first buff with this id, or 0 when there is none; a present
    /// buff whose stackNum is 0 also gives 0.
    /// </summary>
    public int HasBuff( int buffId ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.buffId == buffId ) {
                return buffInfoList[i].stackNum;
            }
        }
        return 0;
    }

    /// <summary>
    /// Same lookup by template type; only the first buff of that type is read, even if several are
    /// present.
    /// </summary>
    public int HasBuff( BuffType buffType ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)buffType ) {
                return buffInfoList[i].stackNum;
            }
        }
        return 0;
    }

    /// <summary>
    /// Applies the reset to every buff with this id, not just the first.
    /// </summary>
    public void ModifyBuffCount( int buffId, float percent ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.buffId == buffId ) {
                buffInfoList[i].ResetBuffCount( percent );
            }
        }
    }

    /// <summary>
    /// Consumes from the first buff of this type only, and removes it when ConsumeBuff returns
    /// false. Returns true whenever such a buff existed, including when it was just removed.
    /// </summary>
    public bool ConsumeOneBuff( int buffType ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == buffType ) {
                if (!buffInfoList[i].ConsumeBuff() ) {
                    RemoveBuff( buffInfoList[i] );
                }
                return true;
            }
        }
        return false;
    }
	
	#region for counter attack

    /// <summary>
    /// Only the first CounterAttack buff whose attribute equals attackProperty reacts; later ones
    /// are ignored for this hit.
    /// </summary>
    public void CheckCounterAttack( ActorAIBase actor, float damage, int attackProperty ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.CounterAttack &&
                attackProperty == buffInfoList[i].buffTempVO.attribute ) {
                buffInfoList[i].ProcessCounterAttack( actor, damage );
                return;
            }
        }
    }
	#endregion

    /// <summary>
    /// Every Halo buff checks the condition, unlike most queries here, which stop at the first
    /// match.
    /// </summary>
    public void CheckHaloActive(int conditionType, int param)
    {
        for (int i = 0; i < buffInfoList.Count; i++)
        {
            if (buffInfoList[i].buffTempVO.type == (int)BuffType.Halo)
            {
                buffInfoList[i].CheckHaloActiveCondition(conditionType, param);
            }
        }
    }


    /// <summary>
    /// The first buff of the given type whose auraTarget is one of the four handled values decides
    /// the result. A buff of that type with any other auraTarget is skipped and the scan goes on.
    /// Self passes actorTo and Target passes actorFrom. When no buff decides, the damage comes back
    /// unchanged.
    /// </summary>
    public float ModifyHurtToOther( float damage, ActorAIBase actorFrom, ActorAIBase actorTo, BuffType buffType ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)buffType ) {
                if ( buffInfoList[i].buffTempVO.auraTarget == (int)ConditionTagetType.Self ) {
                    return buffInfoList[i].ConvertDamageToSomebody( damage, new ActorAIBase[] { actorTo } );
                } else if ( buffInfoList[i].buffTempVO.auraTarget == (int)ConditionTagetType.Target ) {
                    return buffInfoList[i].ConvertDamageToSomebody( damage, new ActorAIBase[] { actorFrom } );
                } else if ( buffInfoList[i].buffTempVO.auraTarget == (int)ConditionTagetType.EnemyNPC ) {
                    // EnemyNPC gathers the members of actorTo's friend list that lie within
                    // auraRadius of actorTo. Comparing squared lengths avoids a square root, so a
                    // radius of 3 accepts a squared distance up to 9.
                    List<ActorAIBase> actorTos = new List<ActorAIBase>();
                    for ( int j = 0; j < actorTo.GetFriendList().Count; j++ ) {
                        if ( Vector3.SqrMagnitude( actorTo.GetFriendList()[j].myTransform.position - actorTo.myTransform.position ) <=
                            buffInfoList[i].buffTempVO.auraRadius * buffInfoList[i].buffTempVO.auraRadius )
                            actorTos.Add(actorTo.GetFriendList()[j]);
                    }
                    return buffInfoList[i].ConvertDamageToSomebody(damage, actorTos.ToArray());

                } else if ( buffInfoList[i].buffTempVO.auraTarget == (int)ConditionTagetType.FriendNPC ) {
                    // FriendNPC does the same over actorTo's enemy list.
                    List<ActorAIBase> actorTos = new List<ActorAIBase>();
                    for ( int j = 0; j < actorTo.GetEnemyList().Count; j++ ) {
                        if ( Vector3.SqrMagnitude( actorTo.GetEnemyList()[j].myTransform.position - actorTo.myTransform.position ) <=
                            buffInfoList[i].buffTempVO.auraRadius * buffInfoList[i].buffTempVO.auraRadius )
                            actorTos.Add(actorTo.GetEnemyList()[j]);
                    }
                    return buffInfoList[i].ConvertDamageToSomebody( damage, actorTos.ToArray() );
                }
            }
        }
        return damage;
    }

    public float ModifyHurtByRange( ActorAIBase actorFrom, ActorAIBase actorTo, float damage ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.NearAttack ) {
                // The distance test does not depend on the buff, so either the first NearAttack
                // buff applies or none does.
                Vector3 offVec = actorFrom.myTransform.position - actorTo.myTransform.position;
                int range = actorFrom.actorInfo.range + (int)actorTo.actorInfo.colliderRadius + 1;
                // Equivalent to a distance below range / 2. With range 4 and colliderRadius 1.7: 4
                // + 1 + 1 = 6, the threshold is 6 × 6 × 0.25 = 9, so the buff applies under 3
                // units.
                if ( range * range * 0.5f * 0.5f > offVec.sqrMagnitude ) {
                    return buffInfoList[i].GetModifyPercentValue( damage );
                }
            }
        }
        return damage;
    }

    public float ModifyHurt( AttackProperty attackProperty, float damage ) {
        // Real damage bypasses all hurt buffs.
        if ( attackProperty == AttackProperty.Real ) return damage;
        int addHurtType = attackProperty == AttackProperty.Physs ? (int)BuffType.AddPhyssHurt : (int)BuffType.AddMagicHurt;
        // Every matching buff applies in list order, each result feeding the next, so two add-hurt
        // buffs compound.
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == addHurtType ||
                buffInfoList[i].buffTempVO.type == (int)BuffType.AddAllHurt ) {
                    damage = buffInfoList[i].GetModifyPercentValue( damage );
            }
        }
        return damage;
    }

    /// <summary>
    /// Returns cure unchanged; no buff is consulted.
    /// </summary>
    public float ModifyCure( float cure) {
        return cure;
    }

    #region for connection

    /// <summary>
    /// Sets the transported damage on every Connection buff.
    /// </summary>
    public void TransportDamageToConnection( float damage ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.Connection ) {
                buffInfoList[i].TransportDmg = damage;
            }
        }
    }

    /// <summary>
    /// Only the first Connection buff is read; a nonzero connectToId counts as connected.
    /// </summary>
    public bool InConnectingTo() {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.Connection ) {
                return buffInfoList[i].connectToId != 0;
            }
        }
        return false;
    }

    /// <summary>
    /// Same as InConnectingTo, but reads connectFromId.
    /// </summary>
    public bool InConnectingFrom() {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.Connection ) {
                return buffInfoList[i].connectFromId != 0;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes the id into every Connection buff, while the InConnecting queries read only the
    /// first.
    /// </summary>
    public void SetConnectingTo( int instanceId ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.Connection ) {
                buffInfoList[i].connectToId = instanceId;
            }
        }
    }

    public void SetConnectingFrom( int instanceId ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.Connection ) {
                buffInfoList[i].connectFromId = instanceId;
            }
        }
    }

    /// <summary>
    /// Adds the connection to the first Connection buff only.
    /// </summary>
    public void AddConnection( int instanceID, EffectData eData ) {
        for ( int i = 0; i < buffInfoList.Count; i++ ) {
            if ( buffInfoList[i].buffTempVO.type == (int)BuffType.Connection ) {
                buffInfoList[i].AddConnection( instanceID, eData );
                return;
            }
        }
    }

    #endregion

}
