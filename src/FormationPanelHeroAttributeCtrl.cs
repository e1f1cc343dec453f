/*
 * Shows the selected hero on a two-page card. The left page holds the model, level, attack type,
 * portrait, fight power and fate list; the right page holds base stats, equipment slots and their
 * red points. SetData stores the hero, always fills the left page, and fills the right page only
 * while it is visible. Slot indices 0–3 hold equipment at positions 1–4, indices 4–5 hold
 * ornaments at positions 5–6, and index 6 holds the artifact at position 8. With isShowOthers set,
 * data comes from another player's records and clicks are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FormationPanelHeroAttributeCtrl : MonoBehaviour
{
    #region public
    public UILabel labelLevel;
    public HeroPortraitCtrl bigPortraitCtrl;
    public NumberEffect powerValue;

    #region left page
    public UISprite spriteAttackType;
    public GameObject modelTexture;
    public GameObject emptyModelTexture;
    public HeroModelRotate rotateHeroModle;
    public UISetWidgetsColorCtrl equipmentMasterBtnGrayMask;
    public Animation equipmentMasterAnim;
    public UIScrollView fateScrollView;
    public UIButton3 btnSkin;
    #endregion

    #region right page
    public GameObject heroInfoGroup;
    public GameObject addHeroTip;

    #region hero info
    //右边第一页显示
    public GameObject rightGroup;
    //氛围特效
    public GameObject powerEffect;
    public UILabel labelHealthy;
    public UILabel labelAttack;
    public UILabel labelPhyDef;
    public UILabel labelMagDef;
    public HeroAttributeCtrl detailedAttributes;
    public HeroCardAttrAnima detailedAttributesAnima;
    public List<EquipSlotCtrl> equipSlotInHero;
    public HeroAttributeChangingAnimation attributeChangeAnima;
    #endregion

    #region fate info
    public UIDynamicListCtrl fateList;
    #endregion

    public GameObject btnOneKeyTakeOff;
    #endregion
    #endregion

    /// <summary>
    /// True when viewing another player's hero. It switches data sources to OtherPlayerDataCenter
    /// and blocks slot and card clicks.
    /// </summary>
    public bool isShowOthers;

    /// <summary>
    /// The current hero, or null when the lineup slot is empty. Most methods below read its key and
    /// template without checking it again.
    /// </summary>
    public HeroData herodata;
    private int equipCount = 0;//身上有几件装备
    private int ornamentCount = 0;//身上有几件饰品


    /// <summary>
    /// Consumed in SetLeftPageData. When set, the power number jumps to its end value and the
    /// formation panel's baseline resyncs, then the flag is cleared.
    /// </summary>
    public static bool isSelectHero = false;

    public void SetData(HeroData data)
    {
        herodata = data;
        SetLeftPageData(data);

        // The right page is skipped while hidden and rebuilt the next time SetData runs with it
        // visible.
        if (rightGroup.activeSelf)
        {
            SetRightPageData(data);
        }
    }

    public void ReFresh()
    {
        SetData(herodata);
    }

    public void SetLeftPageData(HeroData data)
    {
        //布阵中增加第七个装备位置
        if (equipSlotInHero.Count > 6)
        {
            // Slot index 6 appears only while the Artifact function is open.
            equipSlotInHero[6].gameObject.SetActive(RoleDataCenter.IsFunctionOpened((int)EmFunctionID.Artifact));
        }

        // This tests the field, which SetData has already set to data. An empty slot shows model
        // -1 and then hides it, clearing the display.
        if (herodata == null)
        {
            this.modelTexture.SetActive(false);
            powerEffect.SetActive(false);
            if (emptyModelTexture != null)
            {
                emptyModelTexture.SetActive(true);
            }

            DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.FormationHeroDisplayInfo);
            DisplayModelManager.HideModel();
            return;
        }

        this.modelTexture.SetActive(true);
        powerEffect.SetActive(true);
        if (emptyModelTexture != null)
        {
            emptyModelTexture.SetActive(false);
        }


        herodata = data;

        // Fight power is cast to int for the number effect.
        powerValue.numValue = (int)data.heroServerData.fightPower;
        if (isSelectHero == true)
        {
            powerValue.SetNumEnd();
            isSelectHero = false;

            if (FormationPanel.instance != null)
            {
                FormationPanel.instance.UpdateCurFightPower();
            }
        }

        // The label reads hero level / owner level. The owner is the ladder opponent, another
        // player or the local role, depending on isShowOthers and isLadderMatch.
        if (isShowOthers)
        {
            if (OtherPlayerDataCenter.isLadderMatch == true)
            {
                
                labelLevel.text = data.heroServerData.lv.ToString() + "/" + OtherPlayerDataCenter.lmOthersInfo.lv;
            }
            else
            {
              
                    labelLevel.text = data.heroServerData.lv.ToString() + "/" + OtherPlayerDataCenter.othersInfo.lv;
            }
        }
        else
        {
            labelLevel.text = data.heroServerData.lv.ToString() + "/" + RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
        }

        HeroTemplateVO heroVO = data.heroTmpl;
        if (heroVO == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }

        
        skinTemplateVO skinTmpl =HeroDataCenter.GetSkinTemplateVOBySkinList(herodata.heroServerData.skinList);//获取当前皮肤信息
        if (skinTmpl == null)//右下角，不含皮肤
        {
            // When no skin template matches the skin list, artifact load info is set for this hero
            // key before the model is chosen.
            ArtifactDataCenter.SetLoadArtifactInfo(herodata.heroServerData.key);
        }
        int modelName = HeroDataCenter.GetHeroModel(herodata);
        DisplayModelManager.ShowModel(modelName, true, EmModelDisplayType.FormationHeroDisplayInfo);
        DisplayModelManager.PlayHeroBornSound(heroVO.heroID);

        // Takes the tens digit of heroType; odd selects the first sprite and even the second.
        // Example: 213 gives 1, so the first sprite; 120 gives 2, so the second.
        int type = (heroVO.heroType / 10) % 10;
        if ((type & 1) == 1)
        {
            spriteAttackType.spriteName = "icon_hero_wuli";
        }
        else
        {
            spriteAttackType.spriteName = "icon_heri_mofa";
        }

        bigPortraitCtrl.SetPortrait(herodata.heroServerData.skinList, heroVO, herodata.heroTmpl.star,
            herodata.heroServerData.fightPower, (int)(herodata.heroServerData.stepLv), 0);

        // Detailed attributes refresh only while their object is active.
        if (detailedAttributes.gameObject.activeSelf)
        {
            detailedAttributes.SetData(herodata.heroServerData);
        }

        if (btnSkin != null)
        {
            btnSkin.gameObject.SetActive(herodata.heroTmpl.skinOpen == 1);
        }

        List<FateItemData> fateData = HeroDataCenter.GetFateDatList(herodata);
        fateList.SetList(fateData.Count, fateData);//意气佣兵或者强化大师界面需要显示缘分加成
        if (fateScrollView != null)
        {
            // Resets the scroll so the new hero's fate list starts at its initial position.
            fateScrollView.ResetPosition();
        }
    }

    public void SetRightPageData(HeroData data)
    {
        if (heroInfoGroup != null)
        {
            heroInfoGroup.SetActive(data != null);
        }

        if (addHeroTip != null)
        {
            addHeroTip.SetActive(data == null);
        }

        // Empty slot: every slot is cleared with its 1-based position and the stars drop to 0. For
        // the local player, equipment red points are re-dispatched.
        if (herodata == null)
        {
            for (int i = 0; i < equipSlotInHero.Count; ++i)
            {
                equipSlotInHero[i].SetEquipWithBagInfo(null, i + 1);
            }
			
			bigPortraitCtrl.heroStar.SetStar (0);

            if (isShowOthers == false)
                SetEquipmentRedPoint();

            return;
        }

        herodata = data;
        HeroTemplateVO heroVO = data.heroTmpl;
        if (heroVO == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }

        // Labels are left untouched while the change animation runs, so its counted values are not
        // overwritten.
        if (!attributeChangeAnima.IsPlaying())
        {
            labelHealthy.text = data.heroServerData.hp.ToString(); ;
            labelAttack.text = data.heroServerData.attack.ToString();
            labelPhyDef.text = data.heroServerData.armor.ToString();
            labelMagDef.text = data.heroServerData.magicResistance.ToString();

            MUtils.AddAttrIcon(labelAttack, EmHeroAttributes.Attack);
            MUtils.AddAttrIcon(labelHealthy, EmHeroAttributes.HP);
            MUtils.AddAttrIcon(labelPhyDef, EmHeroAttributes.PhyDefense);
            MUtils.AddAttrIcon(labelMagDef, EmHeroAttributes.MagDefense);
        }

        if (isShowOthers)
        {
            SetEquipWithHeroEquipInfo();
        }
        else
        {
            // For the local player, equipment, ornaments and artifact come from local data, and
            // then equipment red points are re-dispatched.
            OnEquipDataReceived();
            OnOrnamentDataReceived();
            OnArtifactDataReceived();

            SetEquipmentRedPoint();
        }
        //右下角一键卸下按钮
        btnOneKeyTakeOff.SetActive(Main.myIcon == 1);
    }

    /// <summary>
    /// Covers the six equipment and ornament positions; the artifact position is not included.
    /// </summary>
    private void SetEquipmentRedPoint()
    {
        SetRedPointHelp(EmEquipPosition.WUQI);
        SetRedPointHelp(EmEquipPosition.TOUKUI);
        SetRedPointHelp(EmEquipPosition.KAIJIA);
        SetRedPointHelp(EmEquipPosition.XIEZI);
        SetRedPointHelp(EmEquipPosition.FABAO);
        SetRedPointHelp(EmEquipPosition.HUFU);
    }

    void SetRedPointHelp(EmEquipPosition equipPos)
    {
        RedPointManager pm = RedPointManager.GetInstance();
        // The key is the HeroHasStrongEquip name followed by the position's integer value. The
        // data already stored under that key is dispatched again, so listeners update without new
        // data.
        string evtImgName = EmRedPointType.HeroHasStrongEquip.ToString() + (int)equipPos;
        object[] paras = pm.eventDispatcher.GetData(evtImgName);
        pm.eventDispatcher.DispatchEvent(evtImgName, paras);
    }

    public void ShowFateList(bool bShow)
    {
        fateList.transform.parent.gameObject.SetActive(bShow);
    }

    public void StopAttributeChaningAnimation()
    {
    }

    public void SetEquipWithHeroEquipInfo()
    {
        List<HeroEquipInfo> equimentOrnamentInfoList = OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(herodata.heroServerData.key);

        bool[] setted = new bool[7];//武器,开甲,解子,眉饰，吊饰，头符，神器7个

        if (equimentOrnamentInfoList != null)
        {
            for (int d = 0; d < equimentOrnamentInfoList.Count; d++)
            {
                // Type 1 is equipment and type 2 is an ornament, both placed by the template's
                // 1-based equipType. Type 3 is the artifact at position 8, stored at index 6.
                // Other types are logged and skipped. Example: an ornament with equipType 5 goes
                // to index 4.
                int pos = 0;
                if (equimentOrnamentInfoList[d].type == 1)
                {
                    EquipTemplateVO vo = EquipTemplateVODataCenter.GetTemplateVO(equimentOrnamentInfoList[d].templateId, true);
                    pos = vo.equipType;
                    equipSlotInHero[pos - 1].SetEquipWithClubInfo(equimentOrnamentInfoList[d], pos);
                }
                else if (equimentOrnamentInfoList[d].type == 2)
                {
                    OrnamentsTemplateVO vo = OrnamentsTemplateVODataCenter.GetTemplateVO(equimentOrnamentInfoList[d].templateId, true);
                    pos = vo.equipType;
                    equipSlotInHero[pos - 1].SetEquipWithClubInfo(equimentOrnamentInfoList[d], pos);
                }
                else if (equimentOrnamentInfoList[d].type == 3)
                {
                    pos = 8;
                    equipSlotInHero[pos - 2].SetEquipWithClubInfo(equimentOrnamentInfoList[d], pos);
                }
                else
                {
                    Debug.LogError("InitEquipmentOrnament has wrong type=" + equimentOrnamentInfoList[d].type);
                    continue;
                }

                // Uses the same index as the placement above, so the clearing pass skips slots
                // that were filled.
                if (pos == 8)
                {
                    setted[pos - 2] = true;
                }
                else
                {
                    setted[pos - 1] = true;
                }
            }
        }

        // Slots the list did not fill are cleared and their effect stopped, so a previous hero's
        // items do not remain.
        for (int i = 0; i < equipSlotInHero.Count; i++)
        {
            if (setted[i] == false)
            {
                equipSlotInHero[i].SetEquipWithSvrInfo(null, i + 1);
                equipSlotInHero[i].equipEffect.Stop(false);
            }
        }
    }

    public HeroData GetHeroData()
    {
        return this.herodata;
    }

    public void OnOrnamentDataReceived()
    {
        // Expects at least two entries, one per ornament position. Null entries clear their slot
        // and are not counted.
        OrnamentDataInfo[] ornaments = OrnamentDataCenter.GetOrnamentsOnHero(herodata.heroServerData.key);

        equipSlotInHero[4].SetEquipWithBagInfo(ornaments[0], 5);
        equipSlotInHero[5].SetEquipWithBagInfo(ornaments[1], 6);

        ornamentCount = 0;
        if (ornaments[0] != null) ++ornamentCount;
        if (ornaments[1] != null) ++ornamentCount;

        // Both equipment and ornament loads refresh the master button, because either count can
        // enable it.
        equipmentMasterBtnGrayMask.SetBtnGray(!isEquipmentMasterEnabled);
        EquipmentAnimEffect();
    }

    public void OnEquipDataReceived()
    {
        // Only the first four entries are shown, at positions 1–4.
        EquipDataInfo[] equipments = BagDataCenter.GetEquipsOnHero(herodata.heroServerData.key);

        equipCount = 0;
        for (int i = 0; i < 4; ++i)
        {
            equipSlotInHero[i].SetEquipWithBagInfo(equipments[i], i + 1);
            if (equipments[i] != null) ++equipCount;
        }

        equipmentMasterBtnGrayMask.SetBtnGray(!isEquipmentMasterEnabled);
        EquipmentAnimEffect();
    }

    //获取神器信息
    public void OnArtifactDataReceived()
    {
        ArtifactDataInfo artifactData = ArtifactDataCenter.GetArtifactOnHero(herodata.heroServerData.key);
        // The artifact uses slot index 6 but passes position value 8.
        equipSlotInHero[6].SetEquipWithBagInfo(artifactData, 8);
    }

    private void EquipmentAnimEffect()
    {
        if (isEquipmentMasterEnabled)
        {

            // The clip is set to loop before playing, so the effect repeats while the master is
            // enabled.
            equipmentMasterAnim.clip.wrapMode = WrapMode.Loop;
            equipmentMasterAnim.Play();
        }
        else
        {
            equipmentMasterAnim.Stop();
        }
    }

    public void OnEquimentChanged(HeroAttributeBean oldData, HeroAttributeBean newData, float oldTDAtk)
    {
        // Changes are ignored unless both the hero id and the key match the displayed hero.
        if (oldData.heroId != (int)herodata.heroServerData.heroId || oldData.key != herodata.heroServerData.key)
            return;

        // Plays new minus old for each stat; for example, attack going from 500 to 560 plays +60.
        // The last value is the recomputed TD attack minus the oldTDAtk passed in.
        attributeChangeAnima.Play(
            newData.attack - (int)oldData.attack,
            newData.hp - (int)oldData.hp,
            newData.armor - (int)oldData.armor,
            HeroDataCenter.GetHeroTDAttack((int)newData.heroId, (int)newData.stepLv, (int)newData.lv, newData.key) - (int)oldTDAtk, true);
    }

    /// <summary>
    /// Does nothing for another player's hero or an empty slot. For equipment, ornament or artifact
    /// positions, a matching item in the bag opens the choose panel; otherwise the click falls
    /// through to the material origin panel for that position.
    /// </summary>
    public void OnEquipSlotClicked(EquipSlotCtrl slot)
    {
        //不让点击，被托管对方的
        if (isShowOthers)
            return;

        //没有英雄卡牌不让点击
        if (herodata == null)
        {
            return;
        }
        
        //普通装备：装备还没卸下时提示装备可替换
        if (slot.slotPosition < 5)
        {
            if (BagDataCenter.HasEquipmentInBagByType(slot.slotPosition))
            {
                UIPanelManagerLocal.instance.OpenPanel("City/HeroChooseEquimentPanel", new object[] { (EmEquipPosition)slot.slotPosition, slot.equipmentData, herodata, true });
                return;
            }
        }
        else if (slot.slotPosition < 7)//饰品：装备还没卸下时提示装备可替换
        {
            if (OrnamentDataCenter.HasOrnamenttInBagByType(slot.slotPosition))
            {
                UIPanelManagerLocal.instance.OpenPanel("City/HeroChooseEquimentPanel", new object[] { (EmEquipPosition)slot.slotPosition, slot.ornamentData, herodata, true });
                return;
            }
        }
        else if (slot.slotPosition == 8)//神器：装备还没卸下时提示装备可替换
        {
            // The artifact path needs four things: the Artifact function open, an artifact
            // template for the base hero, a nonzero base id, and a base id that differs from the
            // hero's own id. Each failure shows a tip or stops.
            if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.Artifact))
            {
                return;
            }

            if(ArtifactDataCenter.GetArtifactVO(herodata.heroTmpl.baseheroID) == null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_NotOpenTips"));
                return;
            }
            
            if (herodata.heroTmpl.baseheroID == herodata.heroTmpl.heroID || herodata.heroTmpl.baseheroID == 0)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_EquipNeedAwake"));
                return;
            }
            if (ArtifactDataCenter.HasArtifactInBagByHeroID(herodata.heroTmpl.baseheroID))
            {
                UIPanelManagerLocal.instance.OpenPanel("City/HeroChooseEquimentPanel", new object[] { (EmEquipPosition)slot.slotPosition, slot.artifactData, herodata, true });
                return;
            }
        }

        //装备产出页
        int mvalue = GetPretermissionEquipment((EmEquipPosition)slot.slotPosition);

        // The item type follows the same position ranges; any other position keeps None.
        EItemType type = EItemType.None;
        if (slot.slotPosition < 5)
        {
            type = EItemType.EquipmentAndDebris;
        }
        else if (slot.slotPosition < 7)
        {
            type = EItemType.ornaments;
        }

        else if (slot.slotPosition == 8)
        {
            type = EItemType.Artifact;
        }

        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { mvalue, type });
    }

    int GetPretermissionEquipment(EmEquipPosition em)
    {
        // Each equipment and ornament position maps to a value from the const template. The
        // artifact position returns the base hero's artifact id, and anything else returns 0.
        constantTemplateVO vo = StaticDataCenter.GetConstVO();
        switch (em)
        {
            case EmEquipPosition.WUQI:
                return vo.pretermissionWeapon;
            case EmEquipPosition.TOUKUI:
                return vo.pretermissionHeadpiece;
            case EmEquipPosition.KAIJIA:
                return vo.pretermissionCuirass;
            case EmEquipPosition.XIEZI:
                return vo.pretermissionShoes;
            case EmEquipPosition.FABAO:
                return vo.pretermissionTrump;
            case EmEquipPosition.HUFU:
                return vo.pretermissionphylactery;
            case EmEquipPosition.SHENQI:
                return ArtifactDataCenter.GetArtifactVO(herodata.heroTmpl.baseheroID).artifactID;
            default:
                return 0;
        }
    }

    public void OnClose()
    {
        // Releases the display model and stops the looping master animation.
        DisplayModelManager.Release();
        equipmentMasterAnim.Stop();
    }

    #region button
    public void OnOneKeyPutOnBtnClicked()
    {
        if (herodata != null)
        {
            EquipCGMessage.CG_QuickDress_Equip(herodata.heroServerData.key, true);
            // Records the hero key and its current TD attack, which gives a stored old value to
            // compare against after the equipment change.
            HeroDataCenter.equipmentChangedHeroKey = herodata.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)herodata.heroServerData.heroId, (int)herodata.heroServerData.stepLv,
                (int)herodata.heroServerData.lv, herodata.heroServerData.key);
        }
    }

    public void OnOneKeyTakeOffBtnClicked()
    {
        if (herodata != null)
        {
            // Removes both equipment and ornaments, then records the key and old TD attack the
            // same way quick dress does.
            BagDataCenter.TakeOffEquipsInHero(herodata.heroServerData.key);
            OrnamentDataCenter.TakeOffOrnamentsInHero(herodata.heroServerData.key);
            HeroDataCenter.equipmentChangedHeroKey = herodata.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)herodata.heroServerData.heroId, (int)herodata.heroServerData.stepLv,
                (int)herodata.heroServerData.lv, herodata.heroServerData.key);
        }
    }

    public void OnHeroSkillBookClicked()
    {
    }

    public void OnCardClicked()
    {
        //不让点击，被托管对方的
        if (isShowOthers)
            return;

        if (herodata == null)
        {
            return;
        }
        // Opens hero info for this hero's key; blocked for other players' heroes and empty slots.
        UIPanelManagerLocal.instance.OpenPanel("City/HeroInfoPanel", new object[] { 0, herodata.heroServerData.key });
    }

    public void OnFateListClicked()
    {
    }

    /// <summary>
    /// Enabled with all four equipment pieces or both ornaments. Example: 3 equipment and 2
    /// ornaments is enabled; 3 and 1 is not.
    /// </summary>
    private bool isEquipmentMasterEnabled { get { return equipCount >= 4 || ornamentCount >= 2; } }

    public void OnClickEquipmentMaster()
    {
        if (isEquipmentMasterEnabled)
        {
            // Passes the server data and both counts to the master panel.
            UIPanelManagerLocal.instance.OpenPanel("City/EquipmentStrengthenMaster", new object[] { herodata.heroServerData, equipCount, ornamentCount });
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipAllTip"));
        }
    }

    public void OnHeroSkinClicked()
    {
        if (herodata != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/HeroSkinPanel", new object[] { herodata });
        }
    }
    #endregion

}
