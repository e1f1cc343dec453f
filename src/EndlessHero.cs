/*
 * Serializable record of hero stats with no logic: sixty-three fields, 58 ints and 5 strings
 * (name, nameType, type, typeID and storyID). Every stat is a plain int, so any scale or unit is
 * set by the code that reads a record.
 */
using System;
using UnityEngine;


[Serializable]
public class EndlessHero
{
	public int heroID;
	public string name;
	public string nameType;
	public string type;
	public string typeID;
	/// <summary>
	/// piture, gongji, chusheng and siwang must keep these exact names so name-matched serialized
	/// data fills them.
	/// </summary>
	public int piture;
	public int original;
	public int littleOriginal;
	public int model;
	public int high;
	public int colliderRadius;
	public int grade;
	public int heroType;
	public int moveSpeed;
	public int taunt;
	public int tauntPriority;
	public int keyFrame1;
	public int keyFrame2;
	public int keyFrame3;
	public int keyFramepvp1;
	public int keyFramepvp2;
	public int keyFramepvp3;
	public int resurrection;
	public int skill1;
	public int skill2;
	public int skill3;
	public int skill4;
	public int attack;
	public int attackSpeed;
	public int range;
	public int mobile;
	public int warning;
	public int armor;
	public int magicResistance;
	public int hp;
	public int hit;
	public int dodge;
	public int crit;
	public int critDamage;
	public int tenacity;
	public int block;
	public int blockValue;
	public int storm;
	public int deathSound;
	public int restoreMana;
	public int kill;
	public int attackEffects1;
	public int attackEffects2;
	public int attackEffects3;
	public int gongji;
	public int chusheng;
	public int siwang;
	public int reincarnation;
	/// <summary>
	/// There are four skill fields but only three skillPVP fields and two pvpTrigger fields, so the
	/// PvE and PvP sets are not parallel index for index.
	/// </summary>
	public int skillPVP1;
	public int skillPVP2;
	public int skillPVP3;
	public int pvpEffects1;
	public int pvpEffects2;
	public int pvpEffects3;
	public int pvpAnger;
	public int pvpTrigger1;
	public int pvpTrigger2;
	public string storyID;

}
