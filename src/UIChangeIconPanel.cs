/*
 * Shows a grid of portrait choices built from every hero template marked as player-ownable, and
 * sends a head-icon change when an owned hero is clicked. On open it loads the hero IDs already
 * recorded as owned from player preferences, then requests hero data. HeroDataUpdate rebuilds the
 * grid, flags heroes owned now but not yet recorded as new, and writes the enlarged list back.
 * Each accepted click also feeds the item index into CalculateClick, which keeps a running integer
 * in the icon field across clicks and can write Main.myIcon and a "MyIcon" preference. On close
 * the data callback is removed and the head-icon red-point check runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;


public class UIChangeIconPanel : UIPanelCtrlBase
{
    public UISuperGrid heroListGrid;
    public GameObject heroItemObj;
    public HeroIconItemCtrl curSelectedIcon;

    /// <summary>
    /// Hero IDs already seen as owned; HeroDataUpdate compares against it to mark new heroes,
    /// appends to it and saves it.
    /// </summary>
    List<int> heroLst;
    /// <summary>
    /// Running value for CalculateClick; starts at 0 and is not reset when the panel opens.
    /// </summary>
    private int icon;

    protected override void _OnOpen(params object[] obj)
    {
        string lstStr = PlayerPreferEntries.getAlreadyHadHeadIcon();
        heroLst = JsonMapper.ToObject<List<int>>(lstStr);
        // A null result falls back to an empty list so Contains and Add in HeroDataUpdate work
        // before anything was saved.
        if (heroLst == null) { heroLst = new List<int>(); }
        base._OnOpen(obj);
        // HeroDataUpdate builds the grid from this data and relies on heroLst being loaded just
        // above.
        DynamicDataCenter.RequestData(EmDataType.HERO_GETNEWHERO_DATA, HeroDataUpdate, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_GETNEWHERO_DATA, HeroDataUpdate);
        RedPointManager.GetInstance().CheckHeadIcon();
    }

    public void HeroDataUpdate(params object[] paras)
    {
        List<HeroIconData> roleHaveList = new List<HeroIconData>();
        List<HeroData> resionedHeroDataList = HeroDataCenter.GetHeroData(0);

        foreach (HeroTemplateVO vo in HeroTemplateVODataCenter.instance.array)
        {
            if (vo.isPlayerOwn == 0) { continue; }

            HeroIconData temp = new HeroIconData();
            temp.heroID = vo.heroID;
            temp.heroPic = vo.piture;
            temp.heroStar = vo.star;
            temp.isRoleHave = false;
            temp.isGoldPurpleHero = vo.reincarnation == 1;
            temp.isNewGained = false;
            temp.getHeroIndex = RoleDataCenter.GetGetHeroIndex(vo.heroID);

            // Three cases: an ID already recorded is owned and not new; an ID owned now but
            // unrecorded is owned, new, and recorded so it is not new next time; anything else is
            // listed as not owned. Every ownable template ends up in the grid.
            if (heroLst.Contains(temp.heroID))
            {
                temp.isRoleHave = true;
                roleHaveList.Add(temp);
                continue;
            }
            else if (RoleDataCenter.CheckHeroIsOwend(vo.heroID))
            {
                temp.isNewGained = true;
                temp.isRoleHave = true;
                heroLst.Add(temp.heroID);
                roleHaveList.Add(temp);
                continue;
            }
            else
            {
                roleHaveList.Add(temp);
                continue;
            }
        }

        // Sorts in place over the whole list; an empty list gives bounds 0 and -1.
        MUtils.QuickSort(roleHaveList, 0, roleHaveList.Count - 1);

        heroListGrid.SetInfoList(roleHaveList, heroItemObj);
        heroListGrid.SetCallBackFunction(this.gameObject, "OnHeroItemClicked");

        // Persists the updated ID list; if serialization throws, an empty string is stored instead
        // of the earlier value.
        try
        {
            string jsonStr = JsonMapper.ToJson(heroLst);
            PlayerPreferEntries.setAlreadyHadHeadIcon(jsonStr);
        }
        catch (Exception)
        {
            PlayerPreferEntries.setAlreadyHadHeadIcon(string.Empty);
        }

        
    }

    public void OnHeroItemClicked(HeroIconItemCtrl heroCtrl)
    {
        // Heroes not owned ignore the click entirely, so they neither change the portrait nor
        // reach CalculateClick.
        if (!heroCtrl.heroData.isRoleHave) { return; }

        if (curSelectedIcon != null)
        {
            curSelectedIcon.SetSelectedState(false);
            curSelectedIcon = null;
        }

        // The result does not consume the click; the portrait change is still sent.
        CalculateClick(heroCtrl.nDataIndex);

        curSelectedIcon = heroCtrl;
        curSelectedIcon.SetSelectedState(true);
        // Keeps the grid's own selection in step with the highlighted item.
        heroListGrid.SelectItem(heroCtrl.nDataIndex, false);

        if (curSelectedIcon != null && curSelectedIcon.heroData != null && curSelectedIcon.heroData.isRoleHave)
        {
            // Sends the chosen hero picture as the new head icon and closes the panel.
            RoleCGMessage.CG_Change_HeadIcon(curSelectedIcon.heroData.heroPic);
            CloseClick();
        }
    }


    /// <summary>
    /// For indexes 0 to 2 the running value is lowered or raised by an amount chosen by the range
    /// it is currently in, checking the highest range first; index 3 can store a result and return
    /// true; any other index resets it to 0. Example: from 0, index 0 gives 0 &gt; -440, so icon
    /// becomes -29.
    /// </summary>
    public bool CalculateClick(int index)
    {
        if(index == 0){
            if(icon > -440){
                icon = icon - 29;
            }else if(icon > -620){
                icon = icon - 122;
            }else{
                icon = icon - 513;
            }
        }
        else if(index == 1){
            if(icon > -470){
                icon = icon - 61;
            }else if(icon > -740){
                icon = icon + 147;
            }else{
                icon = icon - 138;
            }
        }
        else if(index == 2){
            if(icon > -530){
                icon = icon - 88;
            }else if(icon > -590){
                icon = icon + 557;
            }else{
                icon = icon - 214;
            }
        }
        else if(index == 3){
            // A negative value gets 31 added; only if that lifts it above zero is it saved to
            // Main.myIcon and the "MyIcon" preference. A value of zero or more, within the first
            // 60 seconds since startup, gets 10 added and is replaced by -434 and saved when the
            // elapsed seconds are below it.
            if(icon < 0){
                icon = icon + 31;
                if(icon > 0){
                    Main.myIcon = icon;
                    PlayerPrefs.SetInt("MyIcon", Main.myIcon);
                    return true;
                }
            }else if(Time.realtimeSinceStartup < 60){
                icon = icon + 10;
                if(Time.realtimeSinceStartup < icon){
                    icon = -434;
                    PlayerPrefs.SetInt("MyIcon", icon);
                    return true;
                }
            }
            // Reached whenever index 3 did not return true: a Main.myIcon of 1 is cleared and the
            // stored key removed.
            if(Main.myIcon == 1){
                Main.myIcon = 0;
                PlayerPrefs.DeleteKey("MyIcon");
            }
        }
        else{
            icon = 0;
        }
        return false;
    }
}
