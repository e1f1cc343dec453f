/*
 * Keeps the client's copy of the artifacts in the bag and answers lookups over it. Server messages
 * either replace the bag (ReceiveArtifactInBag) or patch it (UpdateArtifactInBag). Each change
 * re-sorts the list, refreshes red points and raises an ArtifactData event through
 * DynamicDataCenter. Lookups join each item's server data with its template and with the grade,
 * cost, five-level and exclusive tables. Some state shared through static fields has to be filled
 * in a set order: the last strengthen reply must arrive before the crit queries run, and
 * GetOtherArtifactGrade must run before artifactCodeId is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class ArtifactDataCenter
{
    /// <summary>
    /// Values accepted as statusType by UpdateArtifactInBag; any other value changes nothing but
    /// still re-sorts and raises events.
    /// </summary>
    public static int updateDelete = 0;
    public static int updateAdd = 1;
    public static int updateModify = 2;

    /// <summary>
    /// Written as a side effect of GetOtherArtifactGrade (-1 when the hero is not found) and read
    /// right after by SetLoadArtifactInfo.
    /// </summary>
    private static int artifactCodeId;
    /// <summary>
    /// Read by CanLockAtt as the number of succinct properties already locked.
    /// </summary>
    public static int lockNum = 0;
    /// <summary>
    /// When true, the next grade increase seen in a modify update opens the advance success panel,
    /// and the flag is then cleared.
    /// </summary>
    public static bool isAdvance = false;
    /// <summary>
    /// Not cleared by UpdateArtifactInBag, so every modify update raises the inherit event while it
    /// stays set; only RemoveAllDatas resets it.
    /// </summary>
    public static bool isInheritance = false;
    /// <summary>
    /// The latest strengthen reply; GetIsStrengthenCrit and GetCurFiveTypeByIndex read it, so
    /// ReceiveStrengthenResult must run first.
    /// </summary>
    private static GC_Streng_Artifact_Msg strengthenArtifactCrit;

    private static List<ArtifactDataInfo> artifactInBag = new List<ArtifactDataInfo>();

    //收到背包数据
    public static void ReceiveArtifactInBag(List<ArtifactData> msg)
    {
        // A new list instance, so a list taken earlier from GetServerArtifactList keeps the old
        // contents.
        artifactInBag = new List<ArtifactDataInfo>();
        foreach (var item in msg)
        {
            artifactInBag.Add(TurnArtifactDataType(item));
        }
        artifactInBag.Sort(ArtifactDataInfo.BagListSortFunc);
        RedPointManager.GetInstance().HeroHasStrongEquip();
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactData);
    }

    //更新背包数据
    public static void UpdateArtifactInBag(List<ArtifactData> msgDataLst, int statusType)
    {
        // The delete and modify branches match entries by artifactKey; the add branch appends
        // without checking for an existing key.
        if (statusType == updateDelete)
        {
            foreach (var item in msgDataLst)
            {
                // Walking backwards keeps RemoveAt from skipping the entry that shifts into the
                // freed slot, and removes every duplicate of the key.
                for (var i = artifactInBag.Count - 1; i >= 0; i--)
                {
                    if (artifactInBag[i].artifactBagInfo.artifactKey == item.artifactKey) {
                        artifactInBag.RemoveAt(i);
                    }
                }
            }
        }
        else if (statusType == updateAdd)
        {
            foreach (var item in msgDataLst)
            {
                artifactInBag.Add(TurnArtifactDataType(item));
            }
        }
        else if (statusType == updateModify)
        {
            foreach (var item in msgDataLst)
            {
                for (int i = 0; i < artifactInBag.Count; i++)
                {
                    if (artifactInBag[i].artifactBagInfo.artifactKey == item.artifactKey)
                    {
                        // Compares the stored grade with the incoming grade before the stored data
                        // is replaced, so the panel gets both old and new.
                        if (artifactInBag[i].artifactBagInfo.artifactGrade < item.artifactGrade && isAdvance)
                        {
                            isAdvance = false;
                            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactAdvanceSuccessPanel", artifactInBag[i].artifactBagInfo, item);
                        }
                        // Raised for every matched entry, with the old data first and the new data
                        // second, before the old data is overwritten.
                        DynamicDataCenter.ReceiveData(EmDataType.ArtifactStrengthen, artifactInBag[i].artifactBagInfo, item);
                        artifactInBag[i].artifactBagInfo = item;
                        // CheckIsInitArtifact checks the data just assigned, so the inherit event
                        // fires only when the updated artifact is no longer in its initial state.
                        if (isInheritance && !CheckIsInitArtifact(artifactInBag[i])) {
                            DynamicDataCenter.ReceiveData(EmDataType.ArtifactInherit, item);
                        }
                    }
                }
            }
        }
        // Sorting after the patch means indices from GetServerArtifactIndex can change with each
        // update.
        artifactInBag.Sort(ArtifactDataInfo.BagListSortFunc);
        RedPointManager.GetInstance().HeroHasStrongEquip();
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactData);
    }

    public static List<ArtifactDataInfo> GetServerArtifactList() {
        // Returns the live list, not a copy; it reflects later patches but not a later full
        // replacement.
        return artifactInBag;
    }

    public static int GetServerArtifactIndex(ArtifactDataInfo data) {
        foreach (var item in artifactInBag) {
            if (item.artifactBagInfo.artifactKey == data.artifactBagInfo.artifactKey) {
                // IndexOf finds the same object again, so the result is the position of the first
                // entry with that key.
                return artifactInBag.IndexOf(item);
            }
        }
        return -1;
    }

    public static int GetServerArtifactIndex(ArtifactData data) {
        foreach (var item in artifactInBag) {
            if (item.artifactBagInfo.artifactKey == data.artifactKey) {
                return artifactInBag.IndexOf(item);
            }
        }
        return -1;
    }

    //检测是否能锁定属性
    public static bool CanLockAtt(ArtifactData data) {
        // Allows locking only while at least one property stays unlocked: with 4 succinct
        // properties, lockNum 0, 1 or 2 returns true and 3 returns false.
        if (lockNum < (data.succinctPropList.Count - 1))
        {
            return true;
        }
        else {
            return false;
        }
    }

    //转化为本地存储的数据类型
    public static ArtifactDataInfo TurnArtifactDataType(ArtifactData info)
    {
        ArtifactDataInfo infoLocal = new ArtifactDataInfo();
        // The template is looked up by artifactId when the item is converted, so later lookups
        // read artifactTempVO rather than fetching the template again.
        ArtifactTemplateVO temFormBag = ArtifactTemplateVODataCenter.GetTemplateVO(info.artifactId, true);
        infoLocal.artifactBagInfo = info;
        infoLocal.artifactTempVO = temFormBag;
        return infoLocal;
    }

    //根据ID获取可作为材料的神器数量
    public static int GetCanBeMaterialArtifactCountByID(long key, int id, int grade) {
        int count = 0;
        foreach (var item in artifactInBag)
        {
            // A material must share the template ID and grade, be worn by no hero (heroKey 0) and
            // not be the artifact being upgraded (key).
            if (item.artifactTempVO.artifactID == id && item.artifactBagInfo.heroKey == 0 && item.artifactBagInfo.artifactGrade == grade && item.artifactBagInfo.artifactKey != key) {
                count = count + 1;
            }
        }
        return count;
    }

    //根据ID获取可作为材料的神器列表
    public static List<long> GetCanBeMaterialArtifactList(long key, int id, int grade)
    {
        // Same filter as GetCanBeMaterialArtifactCountByID, so the list's Count equals that
        // method's result for the same arguments.
        List<long> imgList = new List<long>();
        foreach (var item in artifactInBag)
        {
            if (item.artifactTempVO.artifactID == id && item.artifactBagInfo.heroKey == 0 && item.artifactBagInfo.artifactGrade == grade && item.artifactBagInfo.artifactKey != key)
            {
                imgList.Add(item.artifactBagInfo.artifactKey);
            }
        }
        return imgList;
    }

    //根据品阶获取品阶配置
    public static ArtifactGradeTemplateVO GetArtifactGradeTemplateVO(int grade) {
        // A linear scan that returns the first row with a matching grade, or null if none matches.
        foreach (var item in ArtifactGradeTemplateVODataCenter.instance.array)
        {
            if (item.grade == grade) {
                return item;
            }
        }
        return null;
    }

    //根据锁定条数获取消耗
    public static ArtifactRefineCostTemplateVO GetArtifactRefineCostTemplateVO(int lockNum)
    {
        foreach (var item in ArtifactRefineCostTemplateVODataCenter.instance.array)
        {
            if (item.lockNum == lockNum) {
                return item;
            }
        }
        return null;
    }

    //获取神器技能描述
    public static string GetArtifactSkillDes(ArtifactTemplateVO artifactVO, int grade)
    {
        string skillDes = string.Empty;
        int skillId = 0;
        // Grades 2 to 6 map to skillId1 to skillId5; every other grade, including those below 2,
        // falls back to skillId5.
        switch (grade)
        {
            case 2:
                skillId = artifactVO.skillId1;
                break;
            case 3:
                skillId = artifactVO.skillId2;
                break;
            case 4:
                skillId = artifactVO.skillId3;
                break;
            case 5:
                skillId = artifactVO.skillId4;
                break;
            case 6:
                skillId = artifactVO.skillId5;
                break;
            default:
                skillId = artifactVO.skillId5;
                break;
        }
        SkillTemplateVO skillVO = SkillTemplateVODataCenter.GetTemplateVO(skillId, true);
        // Returns an empty string when the skill template is not found.
        if (skillVO != null)
        {
            skillDes = StormLocalization.Get(skillVO.descId);
        }
        return skillDes;
    }

    //根据ID获取背包内数量
    public static int GetArtifactCountByID(int ID) {
        int count = 0;
        foreach (var item in artifactInBag)
        {
            // Items without a template are skipped here, while most other scans read
            // artifactTempVO without this check.
            if (item.artifactTempVO == null) {
                continue;
            }
            if (item.artifactTempVO.artifactID == ID) {
                count = count + 1;
            }
        }
        return count;
    }

    //根据key获取背包内神器
    public static ArtifactDataInfo GetArtifactByKey(long key) {
        foreach (var item in artifactInBag)
        {
            if (item.artifactBagInfo.artifactKey == key) {
                return item;
            }
        }
        return null;
    }

    //根据英雄的key获取背包内当前佩戴的神器
    public static ArtifactDataInfo GetArtifactOnHero(long herokey) {
        foreach (var item in artifactInBag)
        {
            // Returns the first matching item; material filters treat heroKey 0 as unworn, so
            // passing 0 matches the first unworn item.
            if (item.artifactBagInfo.heroKey == herokey) {
                return item;
            }
        }
        return null;
    }

    //根据heroID检测背包中是否有对应神器
    public static bool HasArtifactInBagByHeroID(int heroID) {
        foreach (var item in artifactInBag) {
            if (item.artifactTempVO.ownHero == heroID)
            {
                return true;
            }
        }
        return false;
    }

    //根据heroID获取背包中的对应神器
    public static List<ArtifactDataInfo> GetArtifactListByHeroID(int heroID)
    {
        List<ArtifactDataInfo> list = new List<ArtifactDataInfo>();
        // Entries are matched on the template's ownHero, not on who wears the item.
        if (artifactInBag != null)
        {
            foreach (var item in artifactInBag)
            {
                if (item.artifactTempVO.ownHero == heroID)
                {
                    list.Add(item);
                }
            }
        }                  
        return list;
    }

    //根据英雄ID拿神器
    public static ArtifactTemplateVO GetArtifactVO(int heroId)
    {
        // Scans all templates and returns the first one whose ownHero matches.
        for (int i = 0; i < ArtifactTemplateVODataCenter.instance.array.Length; i++)
        {
            var vo = ArtifactTemplateVODataCenter.instance.array[i];
            if (vo.ownHero == heroId) return vo;
        }
        return null;
    }

    //获取英雄已穿戴的神器
    public static List<ArtifactDataInfo> GetStrongArtifactListByHero(HeroData hero)
    {
        // Collects the artifacts whose template belongs to this hero's base ID, then checks
        // whether one of them is worn by this exact hero instance.
        List<ArtifactDataInfo> artifactLst = GetArtifactListByHeroID(hero.heroTmpl.baseheroID);
        ArtifactDataInfo tempvo = null;
        if (artifactLst != null)
        {
            foreach (var item in artifactLst)
            {
                if (item.artifactTempVO == null)
                {
                    continue;
                }
                if (item.artifactBagInfo.heroKey == hero.heroServerData.key)
                {
                    tempvo = item;
                    // Leaving the loop straight after Remove keeps the enumerator from running
                    // over the changed list.
                    artifactLst.Remove(item);
                    break;
                }
            }
        }
        // If this hero already wears one of them, the result is an empty list; otherwise it is
        // every matching artifact in the bag.
        if (tempvo == null)
        {
            return artifactLst;
        }
        else {
            return new List<ArtifactDataInfo>();
        }
    }            
    
    public static ArtifactFiveLevelTemplateVO GetFiveLevelVO(int lv, int type) {
        // Matches on both the five-level value and the five type; returns null when no row
        // matches.
        for (int i = 0; i < ArtifactFiveLevelTemplateVODataCenter.instance.array.Length; i++)
        {
            var vo = ArtifactFiveLevelTemplateVODataCenter.instance.array[i];
            if (vo.fiveLevel == lv && vo.fiveType == type) {
                return vo;
            }
        }
        return null;
    }

    //根据品阶获取对应外显编号
    public static int GetModelID(int artifactGrade, ArtifactTemplateVO artifactVO) {
        // Grade offsets 0 to 4 above basicgrade pick models 1 to 5; for example, basicgrade 2 and
        // grade 4 give artifactModel3. Any other grade, including one below basicgrade, gets
        // artifactModel5.
        if (artifactGrade == artifactVO.basicgrade)
        {
            return artifactVO.artifactModel1;
        }
        else if (artifactGrade == artifactVO.basicgrade + 1)
        {
            return artifactVO.artifactModel2;
        }
        else if (artifactGrade == artifactVO.basicgrade + 2)
        {
            return artifactVO.artifactModel3;
        }
        else if (artifactGrade == artifactVO.basicgrade + 3)
        {
            return artifactVO.artifactModel4;
        }
        else if (artifactGrade == artifactVO.basicgrade + 4)
        {
            return artifactVO.artifactModel5;
        }
        else {
            return artifactVO.artifactModel5;
        }
    }

    //根据品阶获取下一品阶外显编号
    public static int GetNextModelID(int artifactGrade, ArtifactTemplateVO artifactVO)
    {
        // Shifted by one step from GetModelID: offset 0 gives model 2 and offset 3 gives model 5,
        // and from offset 4 on the result stays at model 5.
        if (artifactGrade == artifactVO.basicgrade)
        {
            return artifactVO.artifactModel2;
        }
        else if (artifactGrade == artifactVO.basicgrade + 1)
        {
            return artifactVO.artifactModel3;
        }
        else if (artifactGrade == artifactVO.basicgrade + 2)
        {
            return artifactVO.artifactModel4;
        }
        else if (artifactGrade == artifactVO.basicgrade + 3)
        {
            return artifactVO.artifactModel5;
        }
        else
        {
            return artifactVO.artifactModel5;
        }
    }
    //根据品阶获取英雄身上的外显编号
    public static int GetShowOnHeroModelID(int artifactGrade, ArtifactTemplateVO artifactVO)
    {
        // Same offset mapping as GetModelID, but it picks the model shown on the hero.
        if (artifactGrade == artifactVO.basicgrade)
        {
            return artifactVO.artifactModelOnHero1;
        }
        else if (artifactGrade == artifactVO.basicgrade + 1)
        {
            return artifactVO.artifactModelOnHero2;
        }
        else if (artifactGrade == artifactVO.basicgrade + 2)
        {
            return artifactVO.artifactModelOnHero3;
        }
        else if (artifactGrade == artifactVO.basicgrade + 3)
        {
            return artifactVO.artifactModelOnHero4;
        }
        else if (artifactGrade == artifactVO.basicgrade + 4)
        {
            return artifactVO.artifactModelOnHero5;
        }
        else
        {
            return artifactVO.artifactModelOnHero5;
        }
    }

    //根据品阶获取神器光效等级
    public static int GetArtifactGradeInMode(int grade, ArtifactDataInfo artifactDataInfo) {
        // A one-based level counted from the template's basic grade: basicgrade 2 and grade 4 give
        // 3. Grades below basicgrade give 0 or less.
        return grade - artifactDataInfo.artifactTempVO.basicgrade + 1;
    }

    //收到拆分炼成神器请求回应
    public static void ReceiveSplitArtifactResult() {
        // Raises the split event with the fixed value 1 and stores nothing here.
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactSplit, 1);       
    }

    //收到炼化结果
    public static void ReceiveStrengthenResult(GC_Streng_Artifact_Msg msg)
    {
        // Only stored here; no event is raised, and later queries read it.
        strengthenArtifactCrit = msg;
    }

    //收到拆分用的展示神器
    public static void ReceiveSplitShowItem(GC_Resolve_Show_Artifact_Msg msg)
    {        
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactSplitShowItem, msg);
    }

    //获取是否暴击
    public static bool GetIsStrengthenCrit(int type)
    {
        // True when any entry in the last strengthen reply has an id equal to type.
        for (int i = 0; i < strengthenArtifactCrit.strengInfo.Count; i++)
        {
            if (strengthenArtifactCrit.strengInfo[i].id == type) {
                return true;
            }
        }
        return false;
    }

    //根据类型获取炼化增加经验
    public static int GetStrengthenAddExp(ArtifactData oldArtifact, ArtifactData newArtifact, int type)
    {
        int count = 0;
        // Assumes the old and new StrengPropList hold the same kinds at the same positions,
        // because the new list is read at the index found in the old one. If no kind matches, the
        // result is 0.
        for (int i = 0; i < oldArtifact.StrengPropList.Count; i++)
        {
            if (oldArtifact.StrengPropList[i].propKind == type) {
                count = newArtifact.StrengPropList[i].propExp - oldArtifact.StrengPropList[i].propExp;
            }
        }
        return count;
    }

    //检测是否是初始的神器
    public static bool CheckIsInitArtifact(ArtifactDataInfo artifactDataInfo) {
        // The grade check sits inside the loop, so an artifact with an empty StrengPropList counts
        // as initial whatever its grade.
        for (int i = 0; i < artifactDataInfo.artifactBagInfo.StrengPropList.Count; i++)
        {
            if (artifactDataInfo.artifactBagInfo.StrengPropList[i].propLevel != 1)
            {
                return false;
            }
            // After the check above, only level-1 entries reach this point, so it only requires
            // their experience to be 0.
            if (artifactDataInfo.artifactBagInfo.StrengPropList[i].propLevel == 1 && artifactDataInfo.artifactBagInfo.StrengPropList[i].propExp != 0)
            {
                return false;
            }
            if (artifactDataInfo.artifactBagInfo.artifactGrade != artifactDataInfo.artifactTempVO.basicgrade)
            {
                return false;
            }
        }
        return true;
    }

    //根据index获取当前五行属性类型
    public static int GetCurFiveTypeByIndex(int index) {
        int type = -1;
        // Returns the id minus one of the entry at index, or -1 when index is outside the reply;
        // for example, an entry id of 3 gives 2.
        for (int i = 0; i < strengthenArtifactCrit.strengInfo.Count; i++)
        {
            if (i == index) {
                type = strengthenArtifactCrit.strengInfo[i].id - 1;
            }
        }
        return type;
    }

    //设置神器外显光效
    public static void SetLoadArtifactInfo(long heroKey)
    {
        //是否有上阵（自己队伍）
        ArtifactDataInfo artifactDataInfo = GetArtifactOnHero(heroKey);
        // Own artifacts take priority; the other-team branch is used only when this hero key wears
        // nothing in the local bag.
        if (artifactDataInfo != null)
        {
            int modelId = GetShowOnHeroModelID(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo.artifactTempVO);
            int grade = GetArtifactGradeInMode(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo);
            // A level of 0 or less, meaning a grade at or below basicgrade minus one, is passed on
            // with the effect switched off.
            if (grade > 0)
            {
                //英雄界面神器光效显示
                DisplayModelManager.SetArtifactInfo(grade, modelId, true);
            }
            else
            {
                DisplayModelManager.SetArtifactInfo(grade, modelId, false);
            }
        }
        //是否有上阵（他人队伍）
        else if (FormationOthersPanel.instance != null)
        {
            if (MUtils.IsActive(FormationOthersPanel.instance.transform))
            {
                // The call also sets artifactCodeId, so the code ID must be read after it. When
                // the hero is not found, the value is -2 and artifactCodeId is -1.
                int grade = GetOtherArtifactGrade(heroKey) - 1;
                int modelId = 0;
                // Only a code ID of 0 stops here; -1 from a missing hero goes on to the template
                // lookup.
                if (artifactCodeId == 0)
                {
                    return;
                }
                ArtifactTemplateVO artifactVO = ArtifactTemplateVODataCenter.GetTemplateVO(artifactCodeId, true);
                if (artifactVO != null)
                {
                    // If the template is not found, modelId stays 0.
                    modelId = GetShowOnHeroModelID(grade, artifactVO);
                }
                if (grade > 0)
                {
                    DisplayModelManager.SetArtifactInfo(grade, modelId, true);
                }
                else
                {
                    DisplayModelManager.SetArtifactInfo(grade, modelId, false);
                }
            }
        }
        else
        {
            // With no own artifact and no other-team panel, the effect is switched off with level
            // 0 and model -1.
            DisplayModelManager.SetArtifactInfo(0, -1, false);
        }
    }

    //获取他人阵容中英雄身上神器品阶
    public static int GetOtherArtifactGrade(long heroKey)
    {
        // The ladder match flag decides which opponent hero list is searched; the first hero with
        // a matching key wins.
        if (OtherPlayerDataCenter.isLadderMatch)
        {
            for (int i = 0; i < OtherPlayerDataCenter.lmOthersInfo.heroList.Count; i++)
            {
                if (heroKey == OtherPlayerDataCenter.lmOthersInfo.heroList[i].key)
                {
                    artifactCodeId = OtherPlayerDataCenter.lmOthersInfo.heroList[i].artifactcode;
                    return OtherPlayerDataCenter.lmOthersInfo.heroList[i].artifactquality;
                }
            }
        }
        else
        {
            for (int i = 0; i < OtherPlayerDataCenter.othersInfo.arenaHeroList.Count; i++)
            {
                if (heroKey == OtherPlayerDataCenter.othersInfo.arenaHeroList[i].key)
                {
                    artifactCodeId = OtherPlayerDataCenter.othersInfo.arenaHeroList[i].artifactcode;
                    return OtherPlayerDataCenter.othersInfo.arenaHeroList[i].artifactquality;
                }
            }
        }
        // Resets the shared code ID so that a value from an earlier lookup is not reused.
        artifactCodeId = -1;
        return -1;
    }

    /// <summary>
    /// 根据神器Id和品阶 是否判断品阶 返回神器独占属性VO
    /// </summary>
    /// <param name="artifactId"></param>
    /// <param name="attGrade"></param>
    /// <param name="isFindGrade"></param>
    /// <returns></returns>
    public static ExclusiveTemplateVO GetExclusiveVOByArtifactIdAndGrade(int artifactId, bool isFindGrade, int attGrade = 0)
    {
        // With isFindGrade false, attGrade is ignored and the first row for the artifact is
        // returned.
        ExclusiveTemplateVO vo = null;
        for (int i = 0; i < ExclusiveTemplateVODataCenter.instance.array.Length; i++)
        {
            vo = ExclusiveTemplateVODataCenter.instance.array[i];
            if (isFindGrade)
            {
                if (vo.artifactID == artifactId && vo.attributeGrade == attGrade)
                {
                    return vo;
                }
            }
            else
            {
                if (vo.artifactID == artifactId)
                {
                    return vo;
                }
            }
        }
        return null;
    }

    //收到传承预览请求
    public static void ReceiveTransmitPrew(GC_Show_Browse_Artifact_Msg msg) {
        // Passes the preview message straight on to listeners; nothing is stored here.
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactInheritPrew, msg);
    }

    //收到传承数据
    public static void ReceiveInheritanceData() {
        // Raises the inherit tip event with the fixed value 1 and stores no data.
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactInheritTip, 1);
    }

    /// <summary>
    /// Clears the bag in place, so lists taken from GetServerArtifactList become empty too. It also
    /// drops the stored data and callbacks for four event types; the last strengthen reply and
    /// lockNum are left unchanged.
    /// </summary>
    public static void RemoveAllDatas()
    {
        isAdvance = false;
        isInheritance = false;
        artifactInBag.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ArtifactData);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ArtifactSplit);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ArtifactInherit);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ArtifactStrengthen);
    }
}
