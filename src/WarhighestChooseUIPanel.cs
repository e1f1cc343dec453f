/*
 * Detail panel for one level chosen by index. On open it hides EnhanceShow, shows the scores and
 * records the level ID. It then requests fresh wave data and registers UpdateLevelData for
 * WarHighestWaveDataList. That callback fills the level name, wave grid, hero grid and game-mode
 * tip from the stored level. Closing removes the callback and shows EnhanceShow again, and
 * CloseClick clears the recorded level ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WarhighestChooseUIPanel : UIPanelCtrlBase
{
	public UILabel levelNameLabel;
	public UILabel levelGameModeTips;

	public UISuperGrid wavelist;
	public UISuperGrid herogrid;
	public GameObject waveItemPrefab;
	public GameObject heroIconPrefab;

    public UILabel curLevelScore;
    public UILabel totalScore;

    const string Language_GameMode = "warhighest_gamemode_";

	private WarhighestBean myData;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
        EnhanceShow.instance.gameObject.SetActive(false);
		// Without arguments nothing is loaded. obj[0] is a level index, not a level ID.
		if( obj.Length>0) {
			int curlevel = (int)obj[0];
			myData = WarhighestDataCenter.GetWarhighestLevelDataByIndex(curlevel);
			if (myData != null) {
                curLevelScore.text = myData.levelScore.ToString();
                totalScore.text = WarhighestDataCenter.totalScore.ToString();
                // Cleared back to 0 in CloseClick.
                WarhighestDataCenter.curEnterLevelID = myData.levelId;
                //请求刷新通天副本的相关关卡信息
                WarhighestCGMessage.CG_WarHighest_Wave(myData.levelId, true);
                //请求服务器英雄信息，收到回调函数后setLevelData
                DynamicDataCenter.RequestData(EmDataType.WarHighestWaveDataList, UpdateLevelData, true);
			}
		}
	}

    public void UpdateLevelData(params object[] obj)
    {
        // Parameters are ignored and the level loaded in _OnOpen is redrawn.
        if (myData != null) {
            SetLevelData(myData);
        }
    }

	//副本数据
	public void SetLevelData(WarhighestBean leveldata)
	{
		WarhighestTemplateVO leveltmpl = WarhighestTemplateVODataCenter.GetTemplateVO(leveldata.levelId, true);
		if(leveltmpl!=null) {
			levelNameLabel.text = StormLocalization.Get(leveltmpl.levelName);
		} else {
			// A missing template only logs; waves, heroes and mode tip are still filled.
			Debug.LogError("通天副本当前ID不存在 "+leveldata.levelId);
		}
		//wave的数据
		SetWaveList(leveldata);
		//hero的数据有两种方式赋值，一种阵位上的，一种后端返回的
		RefreshHeroList(leveldata);

        // Key is prefix plus mode number, e.g. gameMode 2 gives "warhighest_gamemode_2".
        levelGameModeTips.text = StormLocalization.Get(Language_GameMode + leveldata.gameMode);
	}

	//波次
	private void SetWaveList(WarhighestBean leveldata)
	{
		List<WarhighestWaveBean> waves = WarhighestDataCenter.GetCurLevelWaveInfo(leveldata.levelId);
        if (waves != null && waves.Count >= 0) {
        	wavelist.SetInfoList(waves, waveItemPrefab, false, true);
        }
	}

	//热招小图标，显示
	private void RefreshHeroList(WarhighestBean leveldata)
	{
		List<HeroAttributeBean> heros = WarhighestDataCenter.GetHerolist(leveldata.levelId);
		// An empty or null hero list leaves the grid and its click callback as they were.
		if (heros != null && heros.Count > 0) {
			herogrid.SetInfoList(heros, heroIconPrefab, false, true);
			herogrid.SetCallBackFunction(gameObject, "OnHeroIconClick", true);
		}
	}

	//波次排序，从1开始正分序列
	private static int ComparerWaveBean(WarhighestWaveBean a, WarhighestWaveBean b)
	{
		return a.waveIndex.CompareTo(b.waveIndex);
	}

	//没有点击有反应
	private void OnHeroIconClick()
	{
		return;
	}

    public void OnBtnViewRankPanelClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestRankingPanel");
    }

    protected override void _OnClose()
    {
        // Removed before the base close so no late data callback redraws the closed panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestWaveDataList, UpdateLevelData);
        base._OnClose();
        if (EnhanceShow.instance != null) {
            EnhanceShow.instance.gameObject.SetActive(true);
        }
    }

    public override void CloseClick()
    {
        WarhighestDataCenter.curEnterLevelID = 0;
        base.CloseClick();
    }

} // end class
