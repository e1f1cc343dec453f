/*
 * Serializable record of wave settings with no methods: 52 public fields, 45 ints and 7 strings.
 * Every field is plain data, so every range, default and link between fields is left to the code
 * that reads a record.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleNormalSetVO
{
	public int waveID;
	public int chapter;
	public int levelID;
	public string levelInfoName;
	public int nextWaveID;
	public int isXtreme;
	public int xtremeWave;
	public int hardWaveID;
	public string waveDesc;
	public string mapID;
	public int activeLevel;
	public int heroCountLimit;
	public int manaCap;
	public int startMana;
	public int powerCast;
	public int rePlayTimes;
	public int gameMode;
	public int time;
	public int defenseModeNPC;
	public int npcLv;
	public string monster;
	public string spoils;
	public int materialType;
	public int materialID;
	public int material;
	public int money;
	public int endHP;
	public int endMaxHP;
	public string speakIds;
	public int atkRatio;
	public int hpRatio;
	public int newMonsterID;
	public int skyLevelType;
	public int bossID;
	public int norRestMpInterval;
	public int norRestMpNum;
	public int startRes;
	public int dailyInstBossID;
	public int isBossToWin;
	public int giftID;
	public int minigame;
	public int activeSkillCD;
	public int waveCD;
	/// <summary>
	/// Unity matches serialized fields by exact, case-sensitive name, so PlayerExp, IdleID and
	/// IdleMonster must keep their leading capitals for existing data to fill them.
	/// </summary>
	public int PlayerExp;
	public int IdleID;
	public int powerLimit;
	public string IdleMonster;
	public int isReBattle;
	public int cgTime;
	public int backgroundID;
	public int armorRatio;
	public int magicResRatio;

}
