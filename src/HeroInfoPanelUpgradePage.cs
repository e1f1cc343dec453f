/*
 * Shows the star-upgrade page: current and next star, the item and currency costs from the upgrade
 * formula, up to three material-hero slots, the first skill that changes and the next level limit.
 * Material heroes are picked in a separate panel per slot. Its callback stores the chosen keys in
 * selectMaterialDic under the slot index. The upgrade button checks those lists and the costs
 * before sending all three lists with the hero key. SetData must run first, since it clears
 * selections and loads heroUpStarSpendTemp, which both the upgrade button and the star-up handler
 * need. A reward message received meanwhile is held until the success panel closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class HeroInfoPanelUpgradePage : MonoBehaviour
{
	public ChooseHeroNeedMaterialItem[] materialItemArray = new ChooseHeroNeedMaterialItem[3];
	public HeroStarQualityCtrl oldStar;
	public HeroStarQualityCtrl newStar;
	public UIHeroSkillShowItem oldSkill;
	public UIHeroSkillShowItem newSkill;
	public UIImageCtrl spendItemImg;
	public UILabel spendText;
	public UIImageCtrl spendItemImg2;
	public UILabel spendText2;
	public UILabel attributeChange1;
	public UILabel attributeChange2;
	public UITable materialItemTable;
	public GameObject materialListGroup;
	
	private HeroData heroData;
	
	/// <summary>
	/// Formula for the template's nextStar. When it is null, the upgrade button returns silently
	/// and the star-up handler does nothing.
	/// </summary>
	private formulaTemplateVO heroUpStarSpendTemp;
	/// <summary>
	/// Held by OnComposeRebackMsg until OnShowHeroClose shows or drops it.
	/// </summary>
	private GC_Sys_Reward_Msg composeRebackMsg;
	
	/// <summary>
	/// Maps slot index 0–2 to the keys of heroes chosen for that slot; cleared by SetData and
	/// filled by SetSelected.
	/// </summary>
	private Dictionary<int, List<long>> selectMaterialDic = new Dictionary<int, List<long>>();
	
	

	public void SetData(HeroData data)
	{
		// Cleared so that keys chosen for another hero are not sent with this one.
		selectMaterialDic.Clear();
		
		heroUpStarSpendTemp = null;
		heroData = data;
		
		HeroTemplateVO heroTmpl = data.heroTmpl;
		if (heroTmpl == null)
		{
			Debug.LogError("hero template id = " + data.heroServerData.heroId.ToString() + " is not found");
			return;
		}
		
		//设置英雄star的显示
		oldStar.SetStar(heroData.heroTmpl.star);
		newStar.SetStar(heroData.heroTmpl.star + 1);
		
		// With no formula, the cost labels and material slots are not refreshed here, and later
		// upgrade clicks return at once.
		heroUpStarSpendTemp = HeroDataCenter.GetUpstarFormulaTempData(heroTmpl.nextStar);
		if (heroUpStarSpendTemp != null)
		{
			SetMaterialList(heroUpStarSpendTemp);
            ItemTemplateVO model1 = ItemTemplateVODataCenter.GetTemplateVO(heroUpStarSpendTemp.materialID1, true);

			if (model1 != null)
			{
				int ownNum = BagDataCenter.GetItemNumByID(heroUpStarSpendTemp.materialID1);
				// Enough means the bag holds at least the required count; e.g. 8 owned against 10
				// required reads 8/10 in the not-enough color.
				bool itemEnough = ownNum >= heroUpStarSpendTemp.material1;
				spendItemImg.SetImage(model1.piture);
				spendText.text = string.Format("{0}{1}/{2}", MUtils.ItemEnoughtLabColor(itemEnough), MUtils.FormatNumber(ownNum), MUtils.FormatNumber(heroUpStarSpendTemp.material1));
			}

            CommonItemInfoBundle model2 = MaterialOriginPanel.GetCommonItemInfo(heroUpStarSpendTemp.materialType2, heroUpStarSpendTemp.materialID2, true);

			if (model2 != null)
			{
				// The second cost is looked up by type and id through MaterialOriginPanel and
				// compared with the owned count it returns.
				bool itemEnough = model2.ownCount >= heroUpStarSpendTemp.material2;
				spendItemImg2.SetImage(model2.iconID);
				spendText2.text = string.Format("{0}{1}/{2}", MUtils.ItemEnoughtLabColor(itemEnough), MUtils.FormatNumber(model2.ownCount), MUtils.FormatNumber(heroUpStarSpendTemp.material2));
			}
		}
		
		HeroSkillTemplateVO currySkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID, true);
		// The current star's skills are looked up by hero id and the next star's by nextStar; the
		// comparison runs only when both exist.
		HeroSkillTemplateVO nextSkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.nextStar, true);
		
		if(currySkillTemp != null && nextSkillTemp != null )
		{
			SetSkillInfo(currySkillTemp, nextSkillTemp);
		}
		
		SetArrtInfo();
		
		
        RefreshHeroModel();
	}
	
	
	/// <summary>
	/// 设置属性变化
	/// </summary>
	private void SetArrtInfo()
	{
		//获取英雄当前星级的英雄等级限制
		heroLimitTemplateVO currLimitData = heroLimitTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.star * 1000 + heroData.heroServerData.stepLv * 100, true);
		
		//获取英雄下一星级的英雄等级限制
		heroLimitTemplateVO nextLimitData = heroLimitTemplateVODataCenter.GetTemplateVO((heroData.heroTmpl.star + 1) * 1000 + heroData.heroServerData.stepLv * 100, true);
		
		// Limit keys are star * 1000 + stepLv * 100; e.g. star 3 at stepLv 2 gives 3200 now and
		// 4200 for the next star. The level-limit line changes only when both rows exist, while
		// attributeChange1 is always set.
		if(currLimitData != null && nextLimitData != null)
		{
			attributeChange2.text = StormLocalization.Get("HeroUpStar_attributeChange2") + nextLimitData.levelLimit.ToString();
		}
		
		attributeChange1.text = StormLocalization.Get("HeroUpStar_attributeChange1");
	}
	
	
	/// <summary>
	/// 设置基因变化
	/// </summary>
	/// <param name="currySkillTemp">Curry skill temp.</param> 当前星级英雄模板数据
	/// <param name="nextSkillTemp">Next skill temp.</param> 下一星级英雄模板数据
	private void SetSkillInfo(HeroSkillTemplateVO currySkillTemp, HeroSkillTemplateVO nextSkillTemp)
	{
		//PVE 1 2 3
		//PVP 4 5 6
		int currySkillId = 0;
		int nextSkillId = 0;
		
		// Slots are compared in the order skill1–3, then skillPVP1–3, and only the first that
		// differs is shown, with skillIndex 1–6 naming it; e.g. if skill2 and skillPVP1 both
		// change, skill2 with index 2 is shown.
		int skillIndex = 0;
		
		if(currySkillTemp.skill1 != nextSkillTemp.skill1)
		{
			currySkillId = currySkillTemp.skill1;
			nextSkillId = nextSkillTemp.skill1;
			skillIndex = 1;
		}
		else if(currySkillTemp.skill2 != nextSkillTemp.skill2)
		{
			currySkillId = currySkillTemp.skill2;
			nextSkillId = nextSkillTemp.skill2;
			skillIndex = 2;
		}
		else if(currySkillTemp.skill3 != nextSkillTemp.skill3)
		{
			currySkillId = currySkillTemp.skill3;
			nextSkillId = nextSkillTemp.skill3;
			skillIndex = 3;
		}
		else if(currySkillTemp.skillPVP1 != nextSkillTemp.skillPVP1)
		{
			currySkillId = currySkillTemp.skillPVP1;
			nextSkillId = nextSkillTemp.skillPVP1;
			skillIndex = 4;
		}
		else if(currySkillTemp.skillPVP2 != nextSkillTemp.skillPVP2)
		{
			currySkillId = currySkillTemp.skillPVP2;
			nextSkillId = nextSkillTemp.skillPVP2;
			skillIndex = 5;
		}
		else if(currySkillTemp.skillPVP3 != nextSkillTemp.skillPVP3)
		{
			currySkillId = currySkillTemp.skillPVP3;
			nextSkillId = nextSkillTemp.skillPVP3;
			skillIndex = 6;
		}

		// If no slot differs, or either id is 0, both skill items keep their previous content.
		if(currySkillId == 0 || nextSkillId == 0 || skillIndex == 0)
		{
			return;
		}

        oldSkill.SetData(heroData.heroServerData, currySkillId, skillIndex);
        newSkill.SetData(heroData.heroServerData, nextSkillId, skillIndex);
	}


    /// <summary>
    /// 初始化材料列表
    /// </summary>
    /// <param name="formulaTempl"></param>
    public void SetMaterialList(formulaTemplateVO formulaTempl)
    {
        if (formulaTempl == null)
        {
            return; 
        }

        //设置第一个容器
        SetMaterailItem(0, formulaTempl.heroID2, formulaTempl.heroType2, formulaTempl.heroStar2, formulaTempl.heroNum2, null);

        //设置第二个容器
        SetMaterailItem(1, formulaTempl.heroID3, formulaTempl.heroType3, formulaTempl.heroStar3, formulaTempl.heroNum3, null);

        //设置第三个容器
        SetMaterailItem(2, formulaTempl.heroID4, formulaTempl.heroType4, formulaTempl.heroStar4, formulaTempl.heroNum4, null);

        // Slots 0–2 take the formula's heroID2, heroID3 and heroID4 groups with no selected keys;
        // the table is laid out later by RepositionTable.
        StartCoroutine(RepositionTable());
    }


    private IEnumerator RepositionTable()
    {
        // Waits until the end of the frame, so the layout runs after this frame's activation
        // changes to the slots.
        yield return new WaitForEndOfFrame();
        materialItemTable.repositionNow = true;
        materialItemTable.Reposition();
    }

    /// <summary>
    /// 设置单个选择英雄的相关信息
    /// </summary>
    /// <param name="index"></param>
    /// <param name="heroId"></param>
    /// <param name="heroType"></param>
    /// <param name="heroStar"></param>
    /// <param name="needNum"></param>
    private void SetMaterailItem(int index, int heroId, int heroType, int heroStar, int needNum, List<long> selectedList)
    {
        // Indexes past the array are ignored; a group whose id, type, star and count are all 0
        // needs no hero, so its slot is hidden.
        if (materialItemArray.Length > index)
        {
            //折衷方法 如果 材料英雄不需要 那么materialItemArray 不显示！
            if (heroId == 0 && heroType == 0 && heroStar == 0 && needNum == 0)
            {
                materialItemArray[index].gameObject.SetActive(false);
            }
            else
            {
                materialItemArray[index].gameObject.SetActive(true);
                materialItemArray[index].SetInfo(heroId, heroType, heroStar, needNum, selectedList, index);
                // Assignment replaces any earlier handler, so repeated SetData calls do not stack
                // click handlers.
                UIEventListener.Get(materialItemArray[index].gameObject).onClick = OnClickMateraialItem;
            }

        }

    }

    /// <summary>
    /// 修改单个Itembox中的Item信息
    /// </summary>
    /// <param name="go"></param>
    private void OnClickMateraialItem(GameObject go)
    {
        ChooseHeroNeedMaterialItem selectItem = go.GetComponent<ChooseHeroNeedMaterialItem>();
        if (selectItem != null)
        {
            SelectHeroMaterialData model = new SelectHeroMaterialData();
			
			// The callback stores the returned keys under whatever slot index it is given.
			Action<List<long>,int> _action = delegate(List<long> ret,int index)
			{
				SetSelected(index, ret);
			};
            model._action = _action;

            model._limitHeroId = selectItem.m_heroId;
            model._limitStar = selectItem.m_heroStar;
            model._limitCamp = selectItem.m_heroCamp;
            model._needNum = selectItem.m_needNum;

            // The filter holds the keys chosen in the other slots plus the upgrading hero's own
            // key; this slot's own keys are left out and passed as the current selection instead.
            List<long> filterlist = new List<long>();

            foreach (KeyValuePair<int, List<long>> ret in selectMaterialDic)
            {
                if (ret.Value != null && ret.Key != selectItem.m_index)
                {
                    filterlist.AddRange(ret.Value);
                }
            }
            
            filterlist.Add(heroData.heroServerData.key);

            // Both lists are new copies, so the panel gets no reference into selectMaterialDic;
            // chosen keys come back only through the callback.
            model._filterHeroKey = new List<long>(filterlist);

            if (selectMaterialDic.ContainsKey(selectItem.m_index))
            {
                model._selectedHeroKey = new List<long>(selectMaterialDic[selectItem.m_index]);
            }
            else
            {
                model._selectedHeroKey = null;
            }

            model._itemIndex = selectItem.m_index;
            UIPanelManagerLocal.instance.OpenPanel("City/ChooseHeroTomaterialPanel", model);
        }
    }

    /// <summary>
    /// 设置选中后的英雄
    /// </summary>
    /// <param name="index"></param>
    /// <param name="keyList"></param>
    private void SetSelected(int index, List<long> keyList)
    {
        if (selectMaterialDic.ContainsKey(index))
        {
            // A new selection replaces the slot's old one entirely, and the panel's list is stored
            // by reference.
            selectMaterialDic[index] = keyList;
        }
        else
        {
            selectMaterialDic.Add(index, keyList);
        }

        if (materialItemArray.Length > index)
        {
            materialItemArray[index].RefreshInfo(keyList);
        }
    }
	
	/// <summary>
	/// 背包更新
	/// </summary>
	public void OnBagUpdated()
	{
		if (this.gameObject.activeSelf)
		{
		}
	}

	/// <summary>
	/// 前往第5页面-英雄进阶升星点击事件
	/// </summary>
	public void OnUpgradeBtnClicked()
	{       
		if(heroUpStarSpendTemp == null)
		{			
			return;
		}

        if(heroData == null || heroData.heroServerData == null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_Material_not_enought"));
            return;
        }

        // Each slot that needs heroes must hold exactly the required count; e.g. heroNum3 of 2
        // rejects both one and three chosen keys. Slots needing 0 are not checked.
        if (heroUpStarSpendTemp.heroNum2 > 0)
        {
            if (!selectMaterialDic.ContainsKey(0) || selectMaterialDic[0].Count != heroUpStarSpendTemp.heroNum2)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_Material_not_enought"));
                return;
            }

        }

        if (heroUpStarSpendTemp.heroNum3 > 0)
        {
            if (!selectMaterialDic.ContainsKey(1) || selectMaterialDic[1].Count != heroUpStarSpendTemp.heroNum3)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_Material_not_enought"));
                return;
            }

        }

        if (heroUpStarSpendTemp.heroNum4 > 0)
        {
            if (!selectMaterialDic.ContainsKey(2) || selectMaterialDic[2].Count != heroUpStarSpendTemp.heroNum4)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_Material_not_enought"));
                return;
            }

        }
        
        // When the item is short, its origin panel opens instead of sending; the second cost is
        // then checked against the role's gold, and a shortfall opens the silver origin panel.
        if (heroUpStarSpendTemp.material1 > BagDataCenter.GetItemNumByID(heroUpStarSpendTemp.materialID1))
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", heroUpStarSpendTemp.materialID1, EItemType.NormalItem);
            return;
        }

        if (heroUpStarSpendTemp.material2 > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Silver);
            return;
        }

        int id = heroUpStarSpendTemp.ID;
        List<long> heroKeys = new List<long>();
        heroKeys.Add(heroData.heroServerData.key);
        // A slot with no entry is sent as an empty list, so the message always carries three
        // material lists after the hero key list.
        HeronewCGMessage.CG_Hero_Up_Star(id, heroKeys, selectMaterialDic.ContainsKey(0) ? selectMaterialDic[0] : new List<long>(), selectMaterialDic.ContainsKey(1) ? selectMaterialDic[1] : new List<long>(), selectMaterialDic.ContainsKey(2) ? selectMaterialDic[2] : new List<long>(), true);
	}
	
	public void OnMaterialItemClicked(UIIconCtrl ctrl)
	{
		UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", ctrl.userDataArray);
	}

    public void OnGetFragmentBtnClicked()
    {
    }
	
/// <summary>
/// 英雄进阶升级结束------表现层根据动作类型判断是否播放粒子效果或升级界面以及英雄版式升级播放粒子效果或升级界面后，英雄版式变化表现
/// </summary>
/// <param name="oldData">Old data.</param>
/// <param name="newData">New data.</param>
	public void OnHeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
	{
		//判断是不是当前操作的英雄得到了进阶升星---如果是播放粒子效果和升星界面
		if(heroUpStarSpendTemp != null){
			// Only the hero shown on this page gets the effect and success panel; OnShowHeroClose
			// is passed to the panel through vod.
			if (heroData.heroServerData.key == oldData.key)
			{
                if (DisplayModelManager.instance.heroLevelUpEffect != null)
                    DisplayModelManager.instance.heroLevelUpEffect.Play();

                vod = OnShowHeroClose;
                UIPanelManagerLocal.instance.OpenPanel("City/HeroUpgradeSuccessPanel", oldData, newData, vod);
			}
		}
	}





    /// <summary>
    /// 刷新站台显示模型
    /// </summary>
    public void RefreshHeroModel()
    {
        //初始化模型
        DisplayModelManager.ShowModel(HeroDataCenter.GetHeroModel(heroData), true, EmModelDisplayType.HeroPanelHeroDisplayInfo, null, false, heroData.heroTmpl.star, true);
        //播放出生音效
        DisplayModelManager.PlayHeroBornSound(heroData.heroTmpl.heroID);
    }

	public void OnComposeRebackMsg(GC_Sys_Reward_Msg msg)
	{
		composeRebackMsg = msg;
	}

	/// <summary>
	/// Holds the OnShowHeroClose delegate handed to the success panel.
	/// </summary>
	VoidDelegate vod;
	void OnShowHeroClose()
	{
		if (composeRebackMsg != null)
		{
			
			UIPanelCtrlBase panel = UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel");
			// When the ornament pick panel is active the message is dropped without showing. In
			// either branch composeRebackMsg ends up null, so a message is shown at most once.
			if(panel!=null && panel.isUIActive)
			{
				//不在这里弹了,放饰品展示面板中弹出
				composeRebackMsg = null;
				return;
			}
			UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", composeRebackMsg.rewardList);
			composeRebackMsg = null;
		}
	}
}
