/*
 * Lists the fates newly enabled for heroes in a grid, from HeroDataCenter.newEnabledFateList, or
 * shows an empty list when it is null. Closing clears both the new-fate and new-hero lists and
 * notifies the beginners' guide. GetFateItemDataList builds grid items from server beans. It keeps
 * only fates whose template exists and whose first hero is in the player's arena formation, and
 * marks them as obtained.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFateTriggerPanel : UIPanelCtrlBase
{
    public GameObject fateItemPrefab;
    public UISuperGrid listGrid;

    protected override void _OnOpen(params object[] obj)
    {
        List<FateItemData> src = null;

        if (HeroDataCenter.newEnabledFateList == null)
        {
            UnityEngine.Debug.Log("No new enabled fates");
            src = new List<FateItemData>();
        }
        else
        {
            src = HeroDataCenter.newEnabledFateList;
        }

        listGrid.SetInfoList<FateItemData>(src, fateItemPrefab);
    }

    protected override void _OnClose()
    {
        //送光引导数据
        HeroDataCenter.newEnabledFateList = null;
        // These lists are cleared so the next open shows only fates enabled after this one.
        HeroDataCenter.newGetHeroList.Clear();
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }

    #region Build Data
    public static List<FateItemData> GetFateItemDataList(List<HeroFateMsgBean> beanList)
    {
        List<FateItemData> fateList = new List<FateItemData>(beanList.Count);

        for (int i = 0; i < beanList.Count; i++)
        {
            StoryTemplateVO fateTemp = StoryTemplateVODataCenter.GetTemplateVO(beanList[i].fateId);
            // Beans with no template or with no formation hero are skipped, so the result can be
            // shorter than beanList.
            if (fateTemp == null || !IsFateHeroInFormation(fateTemp))
                continue;
            FateItemData fateItem = new FateItemData();
            fateItem.id = beanList[i].fateId;
            fateItem.fateTmpl = fateTemp;
            fateItem.hasGot = true;
            fateList.Add(fateItem);
        }

        return fateList;
    }

    private static bool IsFateHeroInFormation(StoryTemplateVO tmpl)
    {
        // Only heroID1 of the template is checked.
        if (IsFateHeroInFormation__(tmpl.heroID1))return true;

        return false;
    }

    private static bool IsFateHeroInFormation__(string heroID)
    {
        // An empty id or "0" counts as no hero. Otherwise the string is split into ids by
        // FateItemCtrl, and it is true if any id matches a heroId in the formation.
        if (heroID == string.Empty || heroID == "0")
            return false;
        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        int[] fateHeroIdArray = FateItemCtrl.GetFateIdInString(heroID);
        for (int i = 0; i < fateHeroIdArray.Length; i++)
        {
            for (int j = 0; j < formation.Count; j++)
            {
                if (fateHeroIdArray[i] == formation[j].heroId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void CreateDebugData()
    {
        // Fills newEnabledFateList with ten fixed template ids. These items keep hasGot at its
        // default.
        int[] idArray = new int[]
            { 101, 102, 103, 104, 105,
            268, 269, 270,271, 272 };
        List<FateItemData> src = new List<FateItemData>();
        for (int i = 0; i < 10; i++)
        {
            FateItemData item = new FateItemData();
            item.id = idArray[i];
            item.fateTmpl = StoryTemplateVODataCenter.GetTemplateVO(item.id);
            src.Add(item);
        }
        HeroDataCenter.newEnabledFateList = src;
    }
    #endregion
}
