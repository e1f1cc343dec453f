/*
 * Holds the elite-copy state from the server info message, together with the data for the battle
 * in progress, as a singleton. Card queries scan the checkpointBoxBean list by boxId or status.
 * Special events are indexed by their template EventType so battle code can read a parameter per
 * event kind. SetBattleData must run before the stat-ratio getters, which otherwise return 100.
 * Several methods read EliteCopyInfoData without a null check, so SetInfoDataInfo must come first.
 * Per-player tip flags are kept in PlayerPrefs under keys built from the server id and role key.
 */
using System.Collections.Generic;
using UnityEngine;

public class EliteCopyManager : Singleton<EliteCopyManager>
{
    #region tips static data
    /// <summary>
    /// Tag suffixes passed to Get/SetEliteCopyTipState, one first-time tip per card type plus one
    /// for first opening.
    /// </summary>
    public const string FirstOpenTipShow = "EliteCopy_FirstOpenTipShow";//首次开启精英副本
    public const string FirstTipCardType_Box = "EliteCopy_FirstTipCardType_Box"; //宝箱
    public const string FirstCardType_SpecialEvent = "EliteCopy_FirstCardType_SpecialEvent"; //特殊事件
    public const string FirstCardType_EliteMonster = "EliteCopy_FirstCardType_EliteMonster";//精英怪物
    public const string FirstCardType_Boss = "EliteCopy_FirstCardType_Boss";//boss
    public const string FirstCardType_JokerBox = "EliteCopy_FirstCardType_JokerBox";//奖池宝箱
    public const string FirstCardType_HappinessBox = "EliteCopy_FirstCardType_HappinessBox";//欢乐宝箱    
    public const string FirstCardType_LoseBox = "EliteCopy_FirstCardType_LoseBox";//败退宝箱
    public const string FirstCardType_NullBox = "EliteCopy_FirstCardType_NullBox";//空宝箱

    #endregion


    /// <summary>
    /// One template per event type; SetEliteSpecialEvent rebuilds it, and a later id of the same
    /// type replaces an earlier one.
    /// </summary>
    public Dictionary<EnumEliteCopySpecialEvent, ChallengeEventTemplateVO> EliteCopySpecialEventList = new Dictionary<EnumEliteCopySpecialEvent, ChallengeEventTemplateVO>();
    public const string EliteCopyFormationTarget = "EliteCopyFormation";
    /// <summary>
    /// Null until SetInfoDataInfo runs; UpdateInfo, GetCheckPointBoxBean, CheckIsAllFinished,
    /// CheckGetAllCard and SetEliteSpecialEvent dereference it directly.
    /// </summary>
    public GC_Elisitcopy_Info_Msg EliteCopyInfoData;

    #region Battle data
    /// <summary>
    /// Battle fields filled by SetBattleData and reset by Clear.
    /// </summary>
    public int checkPointId;
    public int pointBoxId;
    public EnumEliteCopyCardType EliteBattleType = EnumEliteCopyCardType.Null;
    public List<long> EliteCopyFormation;
    private ChallengeBattleTemplateVO challengBattleTemplate;
    #endregion

    /// <summary>
    /// Key format is serverId_roleKey_tag. Example: server 3 and role 1001 with FirstOpenTipShow
    /// read "3_1001_EliteCopy_FirstOpenTipShow", and PlayerPrefs gives 0 when the key is absent.
    /// </summary>
    public int GetEliteCopyTipState(string tag)
    {
        return PlayerPrefs.GetInt(string.Format("{0}_{1}_{2}", LevelManagerLogin.curSlectedGameServer.serverID.ToString(), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), tag));
    }
    public void SetEliteCopyTipState(string tag,int value)
    {
        PlayerPrefs.SetInt(string.Format("{0}_{1}_{2}", LevelManagerLogin.curSlectedGameServer.serverID.ToString(), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), tag), value);
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="_eliteCopyInfoData"></param>
    public void SetInfoDataInfo(GC_Elisitcopy_Info_Msg _eliteCopyInfoData)
    {
        // The stored message's own lists are passed on, so the reference comparison in
        // SetEliteSpecialEvent finds them equal and only the event index is rebuilt; no card state
        // changes.
        EliteCopyInfoData = _eliteCopyInfoData;
        EliteCopySpecialEventList.Clear();
        SetEliteSpecialEvent(_eliteCopyInfoData.specialId, _eliteCopyInfoData.boxId);
    }
    /// <summary>
    /// Replaces the first bean with the same boxId; an unknown boxId changes nothing and is not
    /// appended.
    /// </summary>
    public void UpdateInfo(CheckpointBoxBean bean)
    {
        for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            if(EliteCopyInfoData.checkpointBoxBean[i].boxId == bean.boxId)
            {
                EliteCopyInfoData.checkpointBoxBean[i] = bean;
                return;
            }
        }
    }
    public CheckpointBoxBean GetCheckPointBoxBean(int boxId)
    {
        for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            if (EliteCopyInfoData.checkpointBoxBean[i].boxId == boxId)
            {
                return EliteCopyInfoData.checkpointBoxBean[i];
            }
        }
        return null;
    }
    /// <summary>
    /// True when no card is Unopened and every EliteMonster or Boss card is 已击败; other statuses do
    /// not matter, and an empty list gives true.
    /// </summary>
    public bool CheckIsAllFinished()
    {
        for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            switch (EliteCopyInfoData.checkpointBoxBean[i].status)
            {
                case (int)EnumEliteCopyCardType.Unopened:
                    return false;
                case (int)EnumEliteCopyCardType.EliteMonster:
                case (int)EnumEliteCopyCardType.Boss:
                    if(EliteCopyInfoData.checkpointBoxBean[i].isKill != (int)EnumEliteMonsterState.已击败)
                    {
                        return false;
                    }
                    break;
            }
        }
        return true;
    }
    /// <summary>
    /// Looks only for Unopened cards, so beaten or unbeaten monsters do not matter here.
    /// </summary>
    public bool CheckGetAllCard()
    {
        for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            if (EliteCopyInfoData.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.Unopened)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Leaves EliteCopyInfoData and EliteCopyFormation untouched.
    /// </summary>
    public void Clear()
    {
        EliteCopySpecialEventList.Clear();
        checkPointId = 0;
        pointBoxId = 0;
        EliteBattleType = EnumEliteCopyCardType.Null;
        challengBattleTemplate = null;
    }

    /// <summary>
    /// With a saved formation, the result is a new list built from it. Without one, it takes up to
    /// heroNub tower-attack heroes by power. Example: pvpPlayer 5 with 3 heroes yields 3 keys.
    /// </summary>
    public List<long> GetEliteCopyFormationHeroData()
    {
        if (EliteCopyFormation != null)
        {
            EliteCopyFormation.Clear();
        }
        else
        {
            EliteCopyFormation = new List<long>();
        }
        long[] sv = CommonFormation.LoadFormation(EliteCopyFormationTarget);
        // The hero cap comes from the current role level's pvpPlayer value.
        int heroNub = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv).pvpPlayer;

        if (sv == null || sv.Length == 0)
        {
            // Sorting a copy leaves the data centre's hero order unchanged.
            List<HeroData> heroDatas = new List<HeroData>(HeroDataCenter.GetHeroData(HeroType.TOWER_ATTACK));
            heroDatas.Sort(HeroDataCenter.SortHeroByPower);//根据战力高低排序          
            for (int i = 0; i < heroNub; i++)
            {
                if (i < heroDatas.Count)
                {
                    EliteCopyFormation.Add(heroDatas[i].heroServerData.key);
                }
            }
        }
        else
        {
            EliteCopyFormation = new List<long>(sv);
        }
        return EliteCopyFormation;
    }
    public void SetEliteSpecialEvent(List<int> eventId,List<int> boxId)
    {
        // Compares list references, not contents. On a change, the SpecialEvent card of each old
        // boxId is set to 已经失效 and the card of each new boxId to 未领取, so a box in both lists ends
        // as 未领取. The inner break marks only the first matching card per id.
        if(EliteCopyInfoData.specialId != eventId || EliteCopyInfoData.boxId != boxId)
        {
            for (int i = 0; i < EliteCopyInfoData.boxId.Count; i++)
            {
                for (int j = 0; j < EliteCopyInfoData.checkpointBoxBean.Count; j++)
                {
                    if(EliteCopyInfoData.boxId[i] == EliteCopyInfoData.checkpointBoxBean[j].boxId && EliteCopyInfoData.checkpointBoxBean[j].status == (int)EnumEliteCopyCardType.SpecialEvent)
                    {
                        EliteCopyInfoData.checkpointBoxBean[j].isKill = (int)EnumEliteCopySpecialEventState.已经失效;
                        break;
                    }
                }
            }
            EliteCopyInfoData.specialId = eventId;
            EliteCopyInfoData.boxId = boxId;
            for (int i = 0; i < EliteCopyInfoData.boxId.Count; i++)
            {
                for (int j = 0; j < EliteCopyInfoData.checkpointBoxBean.Count; j++)
                {
                    if (EliteCopyInfoData.boxId[i] == EliteCopyInfoData.checkpointBoxBean[j].boxId && EliteCopyInfoData.checkpointBoxBean[j].status == (int)EnumEliteCopyCardType.SpecialEvent)
                    {
                        EliteCopyInfoData.checkpointBoxBean[j].isKill = (int)EnumEliteCopySpecialEventState.未领取;
                        break;
                    }
                }
            }
        }

        // Ids without a template are skipped, and for a repeated event type the last id wins
        // through Remove then Add.
        EliteCopySpecialEventList.Clear();
        for (int i = 0; i < eventId.Count; i++)
        {
            var eventVo =  ChallengeEventTemplateVODataCenter.GetTemplateVO(eventId[i]);
            if (eventVo == null)
            {
                continue;
            }
            if (EliteCopySpecialEventList.ContainsKey((EnumEliteCopySpecialEvent)eventVo.EventType))
            {
                EliteCopySpecialEventList.Remove((EnumEliteCopySpecialEvent)eventVo.EventType);
            }
            EliteCopySpecialEventList.Add((EnumEliteCopySpecialEvent)eventVo.EventType, eventVo);

        }
    }
    /// <summary>
    /// 获取特殊事件的数值
    /// </summary>
    /// <param name="specialEvent"></param>
    /// <returns></returns>
    public int GetEliteSpecialEvent(EnumEliteCopySpecialEvent specialEvent)
    {
        // Returns the active event's EventParameter, or 0 when no event of that type is active.
        if (EliteCopySpecialEventList.ContainsKey(specialEvent))
        {
            return EliteCopySpecialEventList[specialEvent].EventParameter;
        }
        return 0;
    }

    #region help
    /// <summary>
    /// 设置战斗相关数据
    /// </summary>
    /// <param name="_checkPointId"></param>
    /// <param name="boxId"></param>
    /// <param name="monsterId"></param>
    public void SetBattleData(int _checkPointId, int boxId,int monsterId,int monsterType)
    {
        // monsterType is cast straight to a card type, which selects the normal or B columns in
        // the ratio getters.
        pointBoxId = boxId;
        checkPointId = _checkPointId;
        EliteBattleType = (EnumEliteCopyCardType)monsterType;
        challengBattleTemplate = ChallengeBattleTemplateVODataCenter.GetTemplateVO(_checkPointId);
    }
    /// <summary>
    /// 副本进度通知服务器
    /// </summary>
    /// <param name="endPointHP">传入终结点血量</param>
    public void SendCurryFinish(int endPointHP)
    {
        // The response handler is registered before the request goes out, so the reply for
        // pointBoxId (set by SetBattleData) is caught.
        DynamicDataCenter.RequestData(EmDataType.ELISITCOPY_FINISH, OnReceiveFinish, true);
        ElisitcopyCGMessage.CG_Elisitcopy_finish(pointBoxId, endPointHP, true);
    }
    /// <summary>
    /// Ignores empty replies, then unregisters the handler and all related callbacks for this data
    /// type.
    /// </summary>
    private void OnReceiveFinish(params object[] paras)
    {
        if (null == paras || paras.Length <= 0)
        {
            return;
        }
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ELISITCOPY_FINISH);
        GC_Elisitcopy_finish_Msg result = paras[0] as GC_Elisitcopy_finish_Msg;
    }
    /// <summary>
    /// Percent multiplier: 100 without a template or when the battle type is neither monster nor
    /// boss, hpRatio for EliteMonster, hpRatioB for Boss. The next three getters follow the same
    /// rule with their own columns.
    /// </summary>
    public int GetCurryHpRatio()
    {
        if(challengBattleTemplate == null)
        {
            return 100;
        }
        if(EliteBattleType == EnumEliteCopyCardType.EliteMonster)
        {
            return challengBattleTemplate.hpRatio;
        }
        else if(EliteBattleType == EnumEliteCopyCardType.Boss)
        {
            return challengBattleTemplate.hpRatioB;
        }
        return 100;
    }
    /// <summary>
    /// Attack percent: atkRatio for EliteMonster, atkRatioB for Boss, otherwise 100.
    /// </summary>
    public int GetCurryAtkRatio()
    {
        if (challengBattleTemplate == null)
        {
            return 100;
        }
        if (EliteBattleType == EnumEliteCopyCardType.EliteMonster)
        {
            return challengBattleTemplate.atkRatio;
        }
        else if (EliteBattleType == EnumEliteCopyCardType.Boss)
        {
            return challengBattleTemplate.atkRatioB;
        }
        return 100;
    }
    /// <summary>
    /// Armor percent: armorRatio or armorRatioB by battle type, otherwise 100.
    /// </summary>
    public int GetCurryArmorRatio()
    {
        if (challengBattleTemplate == null)
        {
            return 100;
        }
        if (EliteBattleType == EnumEliteCopyCardType.EliteMonster)
        {
            return challengBattleTemplate.armorRatio;
        }
        else if (EliteBattleType == EnumEliteCopyCardType.Boss)
        {
            return challengBattleTemplate.armorRatioB;
        }
        return 100;
    }
    /// <summary>
    /// Magic-resistance percent: magicResRatio or magicResRatioB by battle type, otherwise 100.
    /// </summary>
    public int GetCurryMagicResistanceRatio()
    {
        if (challengBattleTemplate == null)
        {
            return 100;
        }
        if (EliteBattleType == EnumEliteCopyCardType.EliteMonster)
        {
            return challengBattleTemplate.magicResRatio;
        }
        else if (EliteBattleType == EnumEliteCopyCardType.Boss)
        {
            return challengBattleTemplate.magicResRatioB;
        }
        return 100;
    }
    /// <summary>
    /// True only when ids 4 and 5 are both active and 4 comes first. Example: [2, 4, 5] returns
    /// true, [5, 1, 4] false, and [4] alone false.
    /// </summary>
    public bool GetSpecialMoneySort()
    {
        if(EliteCopyInfoData != null)
        {
           if(EliteCopyInfoData.specialId.Count >= 2)
            {
                if(EliteCopyInfoData.specialId.Contains(5) && EliteCopyInfoData.specialId.Contains(4))
                {
                    for (int i = 0; i < EliteCopyInfoData.specialId.Count; i++)
                    {
                        if(EliteCopyInfoData.specialId[i] == 5 || EliteCopyInfoData.specialId[i] == 4)
                        {
                            return EliteCopyInfoData.specialId[i] == 4 ? true : false;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Ignored until info data exists.
    /// </summary>
    public void SetTili(int tile)
    {
        if (EliteCopyInfoData != null)
        {
            EliteCopyInfoData.tili = tile;
        }
    }
    /// <summary>
    /// Ignored until info data exists.
    /// </summary>
    public void SetkeyFragment(int keyNum)
    {
        if (EliteCopyInfoData != null)
        {
            EliteCopyInfoData.keyFragmentNum = keyNum;
        }
    }
    /// <summary>
    /// 是否完成了所有的刺杀
    /// </summary>
    /// <returns></returns>
    public bool IsFinishAllBattle()
    {
        // Unlike CheckIsAllFinished, Unopened cards are ignored here. Null data gives false, and a
        // list with no monster cards gives true.
        if(EliteCopyInfoData == null)
        {
            return false;
        }
        for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            if(EliteCopyInfoData.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.Boss || EliteCopyInfoData.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.EliteMonster)
            {
                if(EliteCopyInfoData.checkpointBoxBean[i].isKill != (int)EnumEliteMonsterState.已击败)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// 是否存在怪物（包含boss）
    /// </summary>
    /// <returns></returns>
    public bool IsHaveBattleCard()
    {
        // True as soon as any card is Boss or EliteMonster; null data or none found gives false.
        if(EliteCopyInfoData == null)
        {
            return false;
        }
        for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            if (EliteCopyInfoData.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.Boss || EliteCopyInfoData.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.EliteMonster)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Counts cards of the given status whose isKill equals 已击败; null data gives 0.
    /// </summary>
    public int GetKilldMonsterCount(EnumEliteCopyCardType monsterType)
    {
        int count = 0;
        if(EliteCopyInfoData == null)
        {
            return count;
        }
        for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
        {
            if(EliteCopyInfoData.checkpointBoxBean[i].status == (int)monsterType)
            {
                if(EliteCopyInfoData.checkpointBoxBean[i].isKill == (int)EnumEliteMonsterState.已击败)
                {
                    count++;
                }
            }
        }
        return count;
    }
    /// <summary>
    /// The red point is on when tili is above 0 or any Boss or EliteMonster card has isKill 0. The
    /// same result goes out as two events, one as 1 or 0 and one as a bool.
    /// </summary>
    public void SetEliteCopyRedPoint()
    {
        bool isHas = false;
        if(EliteCopyInfoData != null && EliteCopyInfoData.tili > 0)
        {
            isHas = true;
        }
        if(isHas == false)
        {
            if(EliteCopyInfoData != null)
            {
                for (int i = 0; i < EliteCopyInfoData.checkpointBoxBean.Count; i++)
                {
                    if(EliteCopyInfoData.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.Boss || EliteCopyInfoData.checkpointBoxBean[i].status == (int)EnumEliteCopyCardType.EliteMonster)
                    {
                        if (EliteCopyInfoData.checkpointBoxBean[i].isKill == 0)
                        {
                            isHas = true;
                            break;
                        }
                    }
                }
            }
        }
        RedPointManager.GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.EliteInstanceHasPhysical.ToString(), isHas? 1 : 0);
        RedPointManager.GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.EliteInstanceHasTili.ToString(), isHas);
    }
    #endregion
}
