/*
 * Decides whether hero-compound red dots are shown. A UIRedPointHeroCompound holds one
 * HeroCompoundRedPointData and asks the singleton manager on SetInfo, and again on Reset with
 * optional hero keys to ignore. The manager answers for two kinds of data. A hero lights up when
 * the owned heroes cover its whole formula; a material slot lights up when enough matching heroes
 * remain. Every check returns false while HeroCompoundRedPointOffOn is off.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRedPointHeroCompound : MonoBehaviour
{
    public EnumHeroCompoundRedPointType RedPointType;

    private HeroCompoundRedPointData _Data;
    private bool _IsInit;

    public void SetInfo(HeroCompoundRedPointData data)
    {
        _Data = data;
        _IsInit = true;
        gameObject.SetActive(Singleton<UIRedPointHeroCompoundManager>.Instance.CheckReadPoint(data));
    }

    public void Reset(List<long> ignoreKey = null)
    {
        // Does nothing until SetInfo has run; ignoreKey lets the caller leave out heroes already
        // taken by other slots.
        if (_IsInit)
            gameObject.SetActive(Singleton<UIRedPointHeroCompoundManager>.Instance.CheckReadPoint(_Data, ignoreKey));
    }
}

public class UIRedPointHeroCompoundManager : Singleton<UIRedPointHeroCompoundManager>
{
    /// <summary>
    /// Master switch; while it is false, every check returns false.
    /// </summary>
    public bool HeroCompoundRedPointOffOn = false;

    /// <summary>
    /// Scratch totals for one hero check, by camp and then star, giving the number of heroes
    /// needed.
    /// </summary>
    private Dictionary<int, Dictionary<int, int>> casheCampAndStarNeedCount =
        new Dictionary<int, Dictionary<int, int>>();

    /// <summary>
    /// Scratch totals for one hero check, from hero id to the count needed.
    /// </summary>
    private Dictionary<int, int> casheNeedFixationIdCount = new Dictionary<int, int>();

    private void ClearCashe()
    {
        casheCampAndStarNeedCount.Clear();
        casheNeedFixationIdCount.Clear();
    }

    public bool CheckReadPoint(HeroCompoundRedPointData data, List<long> ignoreKeys = null)
    {
        if (data == null)
            return false;

        if (!HeroCompoundRedPointOffOn) return false;

        // Sums the formula's slots into the two caches and checks each fixed id against owned
        // heroes. Each fixed id's count is then added to its camp and star total. For example,
        // hero 101 (camp 2, star 5) plus two of any camp 2 star 5 needs three camp 2 star 5
        // heroes. Once filled, the caches are cleared before each return.
        if (data.redPointType == EnumHeroCompoundRedPointType.Type_Hero)
        {
            var tempData = HeroDataCenter.GetCompoundFormulaTempData(data.HeroId, data.HeroCamp);
            if (tempData == null)
                return false;

            // A slot counts only if its id, type or star is set; a count on its own is ignored.
            if (tempData.heroID1 > 0 || tempData.heroType1 > 0 || tempData.heroStar1 > 0)
                AddCash(tempData.heroID1, tempData.heroType1, tempData.heroStar1, tempData.heroNum1);

            if (tempData.heroID2 > 0 || tempData.heroType2 > 0 || tempData.heroStar2 > 0)
                AddCash(tempData.heroID2, tempData.heroType2, tempData.heroStar2, tempData.heroNum2);

            if (tempData.heroID3 > 0 || tempData.heroType3 > 0 || tempData.heroStar3 > 0)
                AddCash(tempData.heroID3, tempData.heroType3, tempData.heroStar3, tempData.heroNum3);

            if (tempData.heroID4 > 0 || tempData.heroType4 > 0 || tempData.heroStar4 > 0)
                AddCash(tempData.heroID4, tempData.heroType4, tempData.heroStar4, tempData.heroNum4);

            foreach (var kp in casheNeedFixationIdCount)
            {
                if (kp.Value > HeroDataCenter.GetHeroCountByHeroId(kp.Key))
                {
                    ClearCashe();
                    return false;
                }
                else
                {
                    var heroData = HeroTemplateVODataCenter.GetTemplateVO(kp.Key);
                    if (heroData != null)
                    {
                        AddCash(0, heroData.campType, heroData.star, kp.Value);
                    }
                }
            }

            foreach (var kp in casheCampAndStarNeedCount)
            {
                foreach (var kp2 in kp.Value)
                {
                    if (kp2.Value > HeroDataCenter.GetHeroCountByCampAndStar(kp.Key, kp2.Key))
                    {
                        ClearCashe();
                        return false;
                    }
                }
            }
            ClearCashe();
            return true;
        }
        else if (data.redPointType == EnumHeroCompoundRedPointType.Type_Material)
        {
            // Material check: a fixed id is counted by id, otherwise a camp by camp and star,
            // otherwise a star by star alone, each leaving out ignoreKeys; with none of these set,
            // the result is false.
            if (data.MaterialId > 0)
                return HeroDataCenter.GetHeroCountByHeroId(data.MaterialId, ignoreKeys) >= data.NeedNum;
            else if (data.HeroCamp > 0)
                return HeroDataCenter.GetHeroCountByCampAndStar(data.HeroCamp, data.MaterialStar, ignoreKeys) >=
                       data.NeedNum;
            else if (data.MaterialStar > 0)
                return HeroDataCenter.GetHeroCountByStar(data.MaterialStar, ignoreKeys) >= data.NeedNum;
        }

        return false;
    }


    /// <summary>
    /// Adds a need to the id total when heroId is above 0, otherwise to the camp and star total,
    /// creating inner entries as needed.
    /// </summary>
    private void AddCash(int heroId, int heroCamp, int heroStar, int addVal)
    {
        if (heroId > 0)
        {
            if (casheNeedFixationIdCount.ContainsKey(heroId))
            {
                casheNeedFixationIdCount[heroId] += addVal;
            }
            else
            {
                casheNeedFixationIdCount.Add(heroId, addVal);
            }
        }
        else
        {
            if (casheCampAndStarNeedCount.ContainsKey(heroCamp))
            {
                if (casheCampAndStarNeedCount[heroCamp].ContainsKey(heroStar))
                {
                    casheCampAndStarNeedCount[heroCamp][heroStar] += addVal;
                }
                else
                {
                    casheCampAndStarNeedCount[heroCamp].Add(heroStar, addVal);
                }
            }
            else
            {
                var newDic = new Dictionary<int, int>();
                newDic.Add(heroStar, addVal);
                casheCampAndStarNeedCount.Add(heroCamp, newDic);
            }
        }
    }
}

//英雄压缩红点数据结构
public class HeroCompoundRedPointData
{
    /// <summary>
    /// Picks which branch of CheckReadPoint applies.
    /// </summary>
    public EnumHeroCompoundRedPointType redPointType;

    public int NeedNum;
    public int HeroCamp;

    public int HeroId;

    public int MaterialId;
    public int MaterialStar;

    /// <summary>
    /// Hero form: only the type, hero id and camp are set.
    /// </summary>
    public HeroCompoundRedPointData(EnumHeroCompoundRedPointType _redPointType, int _HeroId, int _HeroCamp)
    {
        redPointType = _redPointType;
        HeroId = _HeroId;
        HeroCamp = _HeroCamp;
    }

    /// <summary>
    /// Material form; the material camp is stored in HeroCamp, the field the material check reads.
    /// </summary>
    public HeroCompoundRedPointData(EnumHeroCompoundRedPointType _redPointType, int _NeedNum, int _MaterialId,
        int _MaterialCamp, int _MaterialStar)
    {
        redPointType = _redPointType;
        NeedNum = _NeedNum;
        MaterialId = _MaterialId;
        HeroCamp = _MaterialCamp;
        MaterialStar = _MaterialStar;
    }
}
