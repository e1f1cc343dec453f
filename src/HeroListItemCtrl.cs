/*
 * Fills one grid cell for an owned hero and, while the shared choose mode is on, lets the player
 * put that hero into a formation. SetInfo writes the labels and marks. Unless Arabic support is
 * on, it then shifts the level-up mark and the purple red point to sit just after the name's
 * rendered width.
 */
using UnityEngine;

public class HeroListItemCtrl : UISuperGridItemCtrl
{
    public HeroData                     data;

	public HeroPortraitCtrl				portrait;
	public UILabel						labelLevel;
	public UILabel						labelName;
	public UILabel						powerValue;
	public GameObject					inPVPMark;
	public GameObject					canLevelUpMark;
    public GameObject                   newPurpleRedpoint;
    public GameObject                   chooseBtn;

    /// <summary>
    /// Static, so one value switches the choose button on or off for every item; it has to be set
    /// before SetInfo runs to affect a cell.
    /// </summary>
    public static bool isChooseHero = false;

    public override void SetInfo(UISuperGridItemInfo _data) 
    {
        data = (HeroData)_data.mDataBase;

        UIRedPointHeroEquip redPoint = gameObject.GetComponent<UIRedPointHeroEquip>();

        HeroTemplateVO heroTmpl = data.heroTmpl;
        if (heroTmpl == null)
        {
            return;
        }

	    labelLevel.text = "" + data.heroServerData.lv;
        labelName.text = StormLocalization.Get(heroTmpl.nameType) + "[-]";
        powerValue.text = "" + data.heroServerData.fightPower;
        portrait.SetPortrait(data.heroServerData.skinList, heroTmpl, data.heroTmpl.star, 0);

		// Any non-null result from IsHeroInFormation counts as the hero being in a formation.
		inPVPMark.SetActive(ArenaDataCenter.IsHeroInFormation(data.heroServerData.key) != null);
		RefreshLevelUpMark();
		
        float labelNamePosX = labelName.transform.localPosition.x;
        Vector3 levelPos = labelLevel.transform.localPosition;
        if (!TDDebug.ArabicSupporting)
        {    
        	levelPos = canLevelUpMark.transform.localPosition;
        	// Example: a name at x 100 with width 80 puts the level-up mark at x 185, and the
        	// purple red point below goes at x 210.
        	labelNamePosX += labelName.localSize.x + 5;     
        	levelPos.x = labelNamePosX;
        	canLevelUpMark.transform.localPosition = levelPos;
        }

        if (redPoint != null)
        {
            object[] dataArr = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip.ToString());
            redPoint.HandleRedPoint(dataArr);
        }

        UIRedPointPurpleHero newHeroRedPoint = gameObject.GetComponent<UIRedPointPurpleHero>();
        if (newHeroRedPoint != null)
        {
            object[] dataArr = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.HeroHasNewPurple.ToString());
            newHeroRedPoint.HandleRedPoint(dataArr);
        }
        
        if (!TDDebug.ArabicSupporting)
        {
	        // This reads the state HandleRedPoint has just set, so it must come after that call;
	        // when the purple red point shows, the level-up mark is hidden in its place.
	        if(newPurpleRedpoint.activeInHierarchy)
	        {
	            levelPos = newPurpleRedpoint.transform.localPosition;
	            levelPos.x = labelNamePosX + 25.0f;
	            newPurpleRedpoint.transform.localPosition = levelPos;
	            canLevelUpMark.SetActive(false);
	        }
	    }
        
        chooseBtn.SetActive(isChooseHero);
    }

    public void RefreshLevelUpMark()
    {
        if(data != null)
        {
            // The mark shows whenever the hero's level is below the role's level; nothing happens
            // before SetInfo has assigned data.
            canLevelUpMark.SetActive(data.heroServerData.lv < RoleDataCenter.roleInfoData.roleInfoBean.lv);
        }
    }

    public void OnChooseBtnClicked()
    {
        // Clicks are dropped unless choose mode is on, so the button does nothing in the ordinary
        // hero list.
        if (!isChooseHero)
            return;
        FormationPanel.instance.lineUpCtrl.UpHero(data);
        UIPanelManagerLocal.instance.ClosePanel("City/ChooseHeroToFormationPanel");
    }
}
