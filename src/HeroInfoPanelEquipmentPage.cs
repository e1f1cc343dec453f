/*
 * Shows the hero's equipment page. SetData stores the hero and, if its template exists, fills the
 * four equipment slots from bag data and locks the two ornament slots. A click on an equipped slot
 * opens the detail panel, and a click on an empty slot opens the equipment chooser. The one-key
 * dress and undress buttons send requests and note the hero key and its attack value in
 * HeroDataCenter. PlayHeroEquipmentChangeEffect restarts the change effect when any of five stats
 * differs between the old and new data.
 */
using System.Threading;
using UnityEngine;
using System.Collections.Generic;

public class HeroInfoPanelEquipmentPage : MonoBehaviour
{
	public UIParticleEffect equipmentChangeEffect;
	public List<EquipSlotCtrl> equipSlotInHero;		//英雄的装备栏列表
	
	/// <summary>
	/// Set by SetData; OnEquipDataReceived and the one-key buttons do nothing while it is null.
	/// </summary>
	private HeroData herodata;		//当前英雄数据
	
	public void SetData(HeroData data)
	{
		herodata = data;
		
		SetRightData(data);
	}
	
	
	private void SetRightData(HeroData data)
	{
		HeroTemplateVO heroTmpl = data.heroTmpl;
		// Without a template only a log line is written, and the slots keep what they showed
		// before.
		if (heroTmpl == null)
		{
			Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
			return;
		}
		
		//显示出英雄装备信息
		OnEquipDataReceived();
		
		//显示饰品信息
		OnOrnamentDataReceived();
	}
	
	
	/// <summary>
	/// 收到背包中的装备列表信息
	/// </summary>
	public void OnEquipDataReceived()
	{
		if (herodata == null)
			return;
		
		// The loop below indexes 0–3, so this array must have at least four entries; slot i gets
		// position i + 1, so positions run 1–4.
		EquipDataInfo[] equipsOnHero = BagDataCenter.GetEquipsOnHero(herodata.heroServerData.key);
		//设置英雄装备栏信息
		for (int i = 0; i < 4; ++i)
		{
			equipSlotInHero[i].Lock(false);		//不能是lock状态
			equipSlotInHero[i].SetEquipWithBagInfo(equipsOnHero[i], i + 1);
		}

	}
	
	/// <summary>
	/// 收到的饰品列表
	/// </summary>
	public void OnOrnamentDataReceived()
	{
		//设置英雄的饰品栏信息
		equipSlotInHero[4].Lock(true);		//一直显示为未解锁状态
		equipSlotInHero[5].Lock(true);		//一直显示为未解锁状态
	}
	
	/// <summary>
	/// 点击某个装备栏
	/// </summary>
	/// <param name="param">Parameter.</param>
	public void OnEquipSlotClicked(object param)
	{
		EquipSlotCtrl ctrl = param as EquipSlotCtrl;
		
		UIPanelCtrlBase panel;
		// For an equipped slot the detail panel opens with the hero, and its bottom buttons are
		// set only when the panel comes back as a UIEquipDetailPanel.
		if (ctrl.equipmentData != null)
		{
            panel = UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", ctrl.equipmentData, null, herodata);
			UIEquipDetailPanel detailPanel = panel as UIEquipDetailPanel;
			if (detailPanel != null)
				detailPanel.SetBottomBtn(detailPanel.detailPanel1, 0, 1);
		}
		else if (ctrl.ornamentData == null && ctrl.artifactData == null)
		{
            // Reached only when the slot holds no equipment, ornament or artifact; the chooser
            // opens for that slot position. A slot holding an ornament or artifact does nothing.
            UIPanelManagerLocal.instance.OpenPanel("City/ChooseEquipmentPanel", ctrl.slotPosition, null, herodata, 3);
        }
	}

	/// <summary>
	/// 一键穿戴按钮
	/// </summary>
	public void OnOneKeyPutOnBtnClicked()
	{
		if (herodata != null)
		{
		    EquipCGMessage.CG_QuickDress_Equip(herodata.heroServerData.key, true);
			// The key and attack are read from the hero's current data right after the request is
			// queued.
			HeroDataCenter.equipmentChangedHeroKey = herodata.heroServerData.key;
			HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)herodata.heroServerData.heroId, (int)herodata.heroServerData.stepLv, (int)herodata.heroServerData.lv, herodata.heroServerData.key);
		}
	}
	
	/// <summary>
	/// 一键脱下按钮
	/// </summary>
	public void OnOneKeyTakeOffBtnClicked()
	{
        // 卸下武器装备      			
        if (herodata != null)
        {
            // Only the unequip requests are sent here; the local lists change on the server's reply,
            // so the key and attack recorded next are those before the change, as in quick dress.
            BagDataCenter.TakeOffEquipsInHero(herodata.heroServerData.key);
            OrnamentDataCenter.TakeOffOrnamentsInHero(herodata.heroServerData.key);

            HeroDataCenter.equipmentChangedHeroKey = herodata.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)herodata.heroServerData.heroId, (int)herodata.heroServerData.stepLv, (int)herodata.heroServerData.lv, herodata.heroServerData.key); 
        }
    }

    /// <summary>
    /// 播放装备穿脱改变英雄属性效果
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public void PlayHeroEquipmentChangeEffect(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // A change in fight power, attack, HP, magic resistance or armor triggers the effect; Stop
        // before Play restarts it if it is already running.
        if (oldData.fightPower != newData.fightPower ||
            oldData.attack != newData.attack ||
            oldData.hp != newData.hp ||
            oldData.magicResistance != newData.magicResistance ||
            oldData.armor != newData.armor)
        {
            equipmentChangeEffect.Stop();
            equipmentChangeEffect.Play();
        }
    }

    void OnDisable()
    {
        // Stopped whenever the page is disabled, so the effect is not left playing.
        equipmentChangeEffect.Stop();
    }
}
