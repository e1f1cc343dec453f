/*
 * Gathers one wave's battle report statistics into a single shared static instance. Init creates
 * or reuses that instance, resets its counters and opens recording. Gameplay code then looks up or
 * creates entries for heroes, monsters, summons and skills through the Get helpers and adds to
 * them. BattleEnd converts the times to tenths of a second, clamps the health value, turns summed
 * ta values into averages and closes recording. Most static helpers dereference instance, so Init
 * must run first.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡战报记录类
/// 记录内容，以WarReport.cs为准
/// </summary>
public class WaveRecord
{
    /// <summary>
    /// Set by InitData and cleared by BattleEnd. Only BattleEnd checks it; the other helpers write
    /// whether or not recording is on.
    /// </summary>
    public static bool isRecording;
    /// <summary>
    /// Created by the first Init and reused by every later one.
    /// </summary>
    public static WaveRecord instance;

    /// <summary>
    /// 战报
    /// </summary>
    public WarReportInfo warReportInfo = new WarReportInfo();

    /// <summary>
    /// 战报：用户
    /// </summary>
    public WarReportUser warReportUser = new WarReportUser();

    /// <summary>
    /// 战斗 角色数据
    /// </summary>
    public List<WarReportHero> warReportHero = new List<WarReportHero>();

    /// <summary>
    /// 战报：怪物（召唤物）
    /// </summary>
    public List<WarReportMonster> warReportHeroCall = new List<WarReportMonster>();

    /// <summary>
    /// 战报：怪物
    /// </summary>
    public List<WarReportMonster> warReportMonster = new List<WarReportMonster>();

    /// <summary>
    /// 战报：主角技能
    /// </summary>
    public List<WarReportSkill> warReportInteractSkill = new List<WarReportSkill>();

    /// <summary>
    /// Boss战用来刷新用户数据
    /// </summary>
    public long ep;

    /// <summary>
    /// boss战有派遣值
    /// </summary>
    public int stationedNum;
    /// <summary>
    /// These counters are zeroed in InitData. goldNum is also overwritten by BattleEnd.
    /// </summary>
    public int heroDiedNum;
    public int skillNum;
    public int upLvNum;
    public int sellHeroNum;
    public int goldNum;


    /// <summary>
    /// The existing instance is reused, so warReoprtCode keeps counting up across waves instead of
    /// restarting.
    /// </summary>
    public static void Init(int levelID, int waveId)
    {
        if (instance == null)
        {
            instance = new WaveRecord();
        }

        instance.InitData(levelID, waveId);
    }

    private void InitData(int levelid, int waveId)
    {
        isRecording = true;
        ep = 0L;
        // Incremented rather than reset, so each recording started on this instance gets the next
        // code.
        warReportInfo.warReoprtCode++;
        warReportInfo.roleUid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        warReportInfo.levelId = levelid;
        warReportInfo.waveId = waveId;
        warReportInfo.battleTime = 0;
        instance.warReportInfo.realBattleTime = 0;

        warReportUser.cs = 0;
        warReportUser.ct = 0;
        warReportUser.ds = 0;
        warReportUser.dt = 0;
        stationedNum = 0;
        heroDiedNum = 0;
        skillNum = 0;
        upLvNum = 0;
        sellHeroNum = 0;
        goldNum = 0;
        warReportHero.Clear();
        warReportHeroCall.Clear();
        warReportMonster.Clear();
        warReportInteractSkill.Clear();
    }

    /// <summary>
    /// Does nothing unless a recording is open. Because it closes recording, a second call cannot
    /// divide the ta averages a second time.
    /// </summary>
    public static void BattleEnd(float time, float unscaledTime, long heart, int goldNum = 0)
    {
        if (isRecording)
        {
            instance.warReportInfo.battleTime = GetShortTime(time);
            instance.warReportInfo.realBattleTime = GetShortTime(unscaledTime);
            // A negative health value is stored as 0.
            if (heart < 0) heart = 0;
            instance.ep = heart;
            instance.goldNum = goldNum;

            foreach (WarReportMonster monster in instance.warReportHeroCall)
            {
                if (monster.monsterCount == 0)
                {
                    // If no monster of this ID was counted, ta, tl and ts are all zeroed, which
                    // also replaces the 0x7fff starting value of ts.
                    monster.ta = monster.tl = monster.ts = 0;
                }
                else
                {
                    // Until this point ta holds a running total, and dividing by monsterCount
                    // gives the per-monster average. For example, a total of 90 over 3 monsters
                    // becomes 30.
                    monster.ta /= monster.monsterCount; //计算平均值
                }
            }
            foreach (WarReportMonster monster in instance.warReportMonster)
            {
                if (monster.monsterCount == 0)
                {
                    monster.ta = monster.tl = monster.ts = 0;
                }
                else
                {
                    monster.ta /= monster.monsterCount; //计算平均值
                }
            }

            isRecording = false;
        }
    }

    /// <summary>
    /// A drag cast counts toward ds/dt and any other cast toward cs/ct. The s counter counts
    /// successes and the t counter counts attempts, so a failed drag cast raises only dt.
    /// </summary>
    public static void CastSkill(bool isDrag, bool isSuccess)
    {
        if (isDrag)
        {
            if (isSuccess)
            {
                instance.warReportUser.ds++;
            }
            instance.warReportUser.dt++;
        }
        else
        {
            if (isSuccess)
            {
                instance.warReportUser.cs++;
            }
            instance.warReportUser.ct++;
        }
    }

    /// <summary>
    /// Finds the skill entry under report or creates one. When report is null, a new entry is
    /// returned that is not attached to any report, so values written to it stay only in that
    /// object.
    /// </summary>
    public static WarReportSkill GetSkill(WarReportActor report, int skillId)
    {
        WarReportSkill reportSkill = null;
        if (report != null)
        {
            foreach (WarReportSkill skill in report.reportSkillList)
            {
                if (skill.skillId == skillId)
                {
                    reportSkill = skill;
                    break;
                }
            }
        }
        if (reportSkill == null)
        {
            reportSkill = new WarReportSkill();
            reportSkill.skillId = skillId;
            if (report != null)
            {
                report.reportSkillList.Add(reportSkill);
            }
        }

        return reportSkill;
    }

    /// <summary>
    /// Find-or-create on reportSkill's effect list. reportSkill must not be null.
    /// </summary>
    public static WarReportSkillEffect GetSkillEffect(WarReportSkill reportSkill, int skillEffectId)
    {
        WarReportSkillEffect reportEffect = null;
        foreach (WarReportSkillEffect skillEffect in reportSkill.reportSkillEffectList)
        {
            if (skillEffect.skillEffectId == skillEffectId)
            {
                reportEffect = skillEffect;
                break;
            }
        }
        if (reportEffect == null)
        {
            reportEffect = new WarReportSkillEffect();
            reportEffect.skillEffectId = skillEffectId;
            reportSkill.reportSkillEffectList.Add(reportEffect);
        }
        return reportEffect;
    }

    /// <summary>
    /// Find-or-create on reportSkill's buff list, matched by buffId.
    /// </summary>
    public static WarReportBuff GetBuff(WarReportSkill reportSkill, int buffId)
    {
        WarReportBuff reportBuff = null;
        foreach (WarReportBuff buff in reportSkill.reportBuffList)
        {
            if (buff.buffId == buffId)
            {
                reportBuff = buff;
                break;
            }
        }

        if (reportBuff == null)
        {
            reportBuff = new WarReportBuff();
            reportBuff.buffId = buffId;
            reportSkill.reportBuffList.Add(reportBuff);
        }

        return reportBuff;
    }


    /// <summary>
    /// Does the same lookup on warReportInteractSkill as GetSkill(int), so both return the same
    /// entry for a given skillId.
    /// </summary>
    public static WarReportSkill GetInteractSkill(int skillId)
    {
        WarReportSkill reportSkill = null;
        foreach (WarReportSkill skill in instance.warReportInteractSkill)
        {
            if (skill.skillId == skillId)
            {
                reportSkill = skill;
                break;
            }
        }
        if (reportSkill == null)
        {
            reportSkill = new WarReportSkill();
            reportSkill.skillId = skillId;
            instance.warReportInteractSkill.Add(reportSkill);
        }

        return reportSkill;
    }

    /// <summary>
    /// Converts seconds to tenths of a second, capped at 30000 (3000 s) so the value fits a short.
    /// The cast truncates, so 12.34 s becomes 123.
    /// </summary>
    public static short GetShortTime(float time)
    {
        time *= 10f;
        if (time > 30000)
        {
            time = 30000;
        }

        return (short)time;
    }
    /// <summary>
    /// Sums dieCount × score over the regular monster list only, skipping templates with no
    /// positive score; summons are not counted. For example, 5 deaths of a monster worth 2 adds 10.
    /// Each entry's reportActor must be set.
    /// </summary>
    public static int GetScoreMonsterDead()
    {
        int socre = 0;
        foreach (WarReportMonster monster in instance.warReportMonster)
        {
            MonsterTemplateVO templateVO = MonsterTemplateVODataCenter.GetTemplateVO(monster.monsterId, true);
            if (templateVO != null)
            {
                if (templateVO.score > 0)
                {
                    socre += monster.reportActor.dieCount*templateVO.score;
                }
            }
        }
        return socre;
    }
    #region 战报武将数据
    /// <summary>
    /// Entries are keyed on both roleKey and heroId, so the same hero owned by two roles gets two
    /// entries. A missing entry is created and added.
    /// </summary>
    public static WarReportHero GetHero(long roleKey,int heroId)
    {
        foreach (WarReportHero reportHero in instance.warReportHero)
        {
            if (reportHero.heroId == heroId && reportHero.roleKey==roleKey)
            {
                return reportHero;
            }
        }

        WarReportHero heroData = new WarReportHero();
        heroData.roleKey = roleKey;
        heroData.heroId = heroId;
        instance.warReportHero.Add(heroData);
        return heroData;
    }

    /// <summary>
    /// Removes the given entry by reference from the hero list.
    /// </summary>
    public static void RemoveHero(WarReportHero wr)
    {
        instance.warReportHero.Remove(wr);
    }
    #endregion
    /// <summary>
    /// Find-or-create over summon entries. A new entry starts with ts at 0x7fff, the largest short
    /// value.
    /// </summary>
    public static WarReportMonster GetSummon(int monsterId)
    {
        foreach (WarReportMonster monster in instance.warReportHeroCall)
        {
            if (monster.monsterId == monsterId)
            {
                return monster;
            }
        }

        WarReportMonster summon = new WarReportMonster();
        summon.monsterId = monsterId;
        summon.ts = 0x7fff;
        instance.warReportHeroCall.Add(summon);
        return summon;
    }

    /// <summary>
    /// Works like GetSummon but on warReportMonster, which is the list GetScoreMonsterDead scores.
    /// </summary>
    public static WarReportMonster GetMonster(int monsterId)
    {
        foreach (WarReportMonster monster in instance.warReportMonster)
        {
            if (monster.monsterId == monsterId)
            {
                return monster;
            }
        }

        WarReportMonster monsterReport = new WarReportMonster();
        monsterReport.monsterId = monsterId;
        monsterReport.ts = 0x7fff;
        instance.warReportMonster.Add(monsterReport);
        return monsterReport;
    }

    public static WarReportSkill GetSkill(int skillId)
    {
        WarReportSkill skillReport = null;
        foreach (WarReportSkill skill in instance.warReportInteractSkill)
        {
            if (skill.skillId == skillId)
            {
                skillReport = skill;
                break;
            }
        }
        if (skillReport == null)
        {
            skillReport = new WarReportSkill();
            skillReport.skillId = skillId;
            instance.warReportInteractSkill.Add(skillReport);
        }

        return skillReport;
    }
}
