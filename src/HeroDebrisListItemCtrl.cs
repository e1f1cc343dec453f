/*
 * Fills one grid cell for a stack of hero fragments: the name, the portrait, the count against the
 * amount needed, and either a synthesis or an acquire button. SetInfo also stores the fragment's
 * hero ID and camp type, which OnAcquireBtnClicked uses later.
 */
using UnityEngine;

public class HeroDebrisListItemCtrl : UISuperGridItemCtrl
{
    public HeroDebrisData               data;

	public HeroPortraitCtrl				portrait;
	public UILabel						labelName;
	public UILabel						labelProgress;
	public UISprite 					spriteQualityMark;
	public GameObject					goSynthesisEnableBtn;
    public GameObject                   goAcquireBtn;
	public GameObject					goIsPvp;

    private int                         fragmentID;
    private int                         herocampType;

    public override void SetInfo(UISuperGridItemInfo _data) 
    {
        data = (HeroDebrisData)_data.mDataBase;
        HeroFragmentTemplateVO fragTmpl = data.heroDebrisTmpl;
        // The hero template ID is the fragment ID divided by 100 with integer division; e.g.
        // fragment 10203 maps to hero 102. The ownership and arena checks below use the same
        // derivation.
        HeroTemplateVO heroTmpl = StaticDataCenter.GetHeroTemplate(data.heroDebrisServerData.heroFragmentId / 100);

        // The early returns keep labels and buttons from whatever this cell showed before,
        // although data has already been replaced.
        if (fragTmpl == null)
        {
            Debug.Log(string.Format("Hero debris template id = {0} is null", data.heroDebrisServerData.heroFragmentId));
            return;
        }
        if (heroTmpl == null)
        {
            Debug.Log(string.Format("Hero template id = {0} is not found", data.heroDebrisServerData.heroFragmentId / 100));
            return;
        }

        fragmentID = fragTmpl.heroID;
        herocampType = fragTmpl.herocampType;
        labelName.text = MUtils.GetItemQualityColor(0) + StormLocalization.Get(fragTmpl.nameID) + "[-]";
        portrait.SetPortrait(null, heroTmpl, 0, 0, 0, 0);
        spriteQualityMark.spriteName = MUtils.GetFragmentQualityBgName(0, heroTmpl.reincarnation == 1);

        bool isOwned = HeroDataCenter.IsHeroOwned_Reincarnation(data.heroDebrisServerData.heroFragmentId / 100);
        // Progress reads as count/needed, e.g. 30/50, with the count wrapped in one color tag when
        // enough fragments exist and another when not.
        if (data.heroDebrisServerData.count >= fragTmpl.synthesis)
        {
            labelProgress.text = "[5eff19]" + data.heroDebrisServerData.count + "[-]/" + fragTmpl.synthesis;
        }
        else
        {
            labelProgress.text = "[ff1800]" + data.heroDebrisServerData.count + "[-]/" + fragTmpl.synthesis;
        }
		
        // Synthesis is offered only when the hero is not owned and enough fragments exist; in
        // every other case the acquire button takes its place.
        bool compositeOn = !isOwned && (data.heroDebrisServerData.count >= fragTmpl.synthesis);
        goSynthesisEnableBtn.SetActive(compositeOn);
        goAcquireBtn.SetActive(!compositeOn);

		goIsPvp.SetActive(ArenaDataCenter.IsHeroInPvp_Reincarnation(data.heroDebrisServerData.heroFragmentId / 100));
		
        UIRedPointHeroFragment redPoint = gameObject.GetComponent<UIRedPointHeroFragment>();
        if (redPoint != null)
        {
            // The red point is set from the data the dispatcher holds for HeroCanComposite,
            // without waiting for a new event.
            object[] dataArr = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.HeroCanComposite.ToString());
            redPoint.HandleRedPoint(dataArr);
        }
    }

	public void OnSynthesisBtnClicked()
    {
        HeroDataCenter.CompoundHero(data.heroDebrisServerData.heroFragmentId, data.heroDebrisServerData.key, 1);
    }

    public void OnAcquireBtnClicked()
    {
        // The material-origin panel gets the template heroID and an item type chosen by
        // herocampType: 0 gives HeroDebris, any other value gives HeroDebrisNotSingle.
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[]{ fragmentID, herocampType == 0 ? (int)EItemType.HeroDebris : (int)EItemType.HeroDebrisNotSingle });
    }
}
