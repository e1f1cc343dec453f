/*
 * Renders one artifact in the inheritance chooser grid. Each item shows an icon with a
 * quality-coloured name, the holder's name, and a line naming the equipping hero or, if none, the
 * artifact's own hero. A selection goes to City/ArtifactInheritancePanel through OnItemChoose. An
 * item whose data is already checked reports itself again each time the grid fills it.
 */
using UnityEngine;

public class UIChooseArtifactItem : UISuperGridItemCtrl
{
    public ItemInfo itemInfo;
    public UIIconCtrl iconCtrl;
    public UILabel heroName;
    public TweenAlpha choosedMark;

    //测试用
    public UILabel lblStrengthLV;

    //未装备的话显示拥有英雄
    public UILabel lblHero;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        // The as cast yields null for other data types, and then nothing is updated.
        itemInfo = _data.mDataBase as ItemInfo;

        if (itemInfo != null)
        {
            ArtifactDataInfo artifactDataInfo = ArtifactDataCenter.GetArtifactByKey(itemInfo.key);
            iconCtrl.SetInfo(MUtils.GetItemQualityColor(itemInfo.grade) + StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName) + "[-]",
                0, artifactDataInfo.artifactTempVO.Icon, artifactDataInfo.artifactBagInfo.artifactGrade, 0);
            HeroData tempHeroData = HeroDataCenter.GetHeroDataByHeroKey(itemInfo.heroKey);
            heroName.text = (tempHeroData == null ? string.Empty : StormLocalization.Get(tempHeroData.heroTmpl.nameType));
            // Always shows level 0.
            lblStrengthLV.text = string.Format("Lv.{0}", 0);
            HeroData equipHero = HeroDataCenter.GetHeroDataByHeroKey(artifactDataInfo.artifactBagInfo.heroKey);
            // An equipping hero takes precedence. Otherwise the template's ownHero is shown with a
            // different suffix, or nothing if no such template exists.
            if (equipHero != null)
            {
                lblHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(0), StormLocalization.Get(equipHero.heroTmpl.nameType), StormLocalization.Get("Artifact_AlreadyEquip"));
            }
            else
            {

                HeroTemplateVO ownHeroVo = HeroTemplateVODataCenter.GetTemplateVO(artifactDataInfo.artifactTempVO.ownHero);
                if (ownHeroVo != null)
                {
                    lblHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(0), StormLocalization.Get(ownHeroVo.nameType), StormLocalization.Get("Artifact_OwnHero")); 
                }
                else
                {
                    lblHero.text =string.Empty;
                }
               
            }

            if (itemInfo.isCheck)
            {
                ShowChoosedMark(true);
                // Calls the panel as if clicked, so OnItemChoose runs on every refill of a checked
                // item.
                OnSelectBtnClicked(); 
            }
            else
            {
                ShowChoosedMark(false);
            }
        }

    }

    public void OnSelectBtnClicked()
    {
        // Fetches the inheritance panel and hands this item to it; the panel decides what the
        // choice does.
        UIPanelCtrlBase panel = UIPanelManagerLocal.instance.GetPanel("City/ArtifactInheritancePanel", true);
        UIArtifactInheritancePanel equipStrengthPanel = panel as UIArtifactInheritancePanel;
        equipStrengthPanel.OnItemChoose(this);
    }

    public void ShowChoosedMark(bool visiable)
    {
        choosedMark.gameObject.SetActive(visiable);
        if (visiable)
        {
            // Restarting from the beginning replays the fade each time the mark is shown.
            choosedMark.ResetToBeginning();
            choosedMark.PlayForward();
        }
    }
}
