/*
 * One hero slot of a team, shown either as an empty add button or as a hero portrait with a
 * re-choose button. Both buttons are enabled or disabled together. A tap records the slot index in
 * TeamFightingDataCenter.curChooseIndex and opens the hero chooser.
 */
using UnityEngine;

public class UITeamFightingTeamAddHeroItemCtrl : MonoBehaviour
{
    public HeroPortraitCtrl heroCtrl;
    public UIButton3 chooseAgainBtn;
    public UIButton3 emptyAddBtn;

    private int _index;
    public void SetEmpty(int index)
    {
        _index = index;
        chooseAgainBtn.gameObject.SetActive(false);
        emptyAddBtn.gameObject.SetActive(true);

        SetBtnStatus(true);
    }

    /// <summary>
    /// SetData does not change _index, so the slot keeps the index from the last SetEmpty call, or
    /// 0 if there was none.
    /// </summary>
    public void SetData(HeroAttributeBean heroAtt, bool isCan)
    {
        chooseAgainBtn.gameObject.SetActive(true);
        emptyAddBtn.gameObject.SetActive(false);
        HeroTemplateVO heroVO = StaticDataCenter.GetHeroTemplate((int)heroAtt.heroId);
        heroCtrl.SetPortrait(heroAtt.skinList, heroVO, HeroDataCenter.GetHeroStarByHeroId((int)heroAtt.heroId));

        SetBtnStatus(isCan);
    }

    private void SetBtnStatus(bool isCan)
    {
        emptyAddBtn.isEnabled = isCan;
        chooseAgainBtn.isEnabled = isCan;
    }

    // 点击选择英雄
    public void OnChooseHeroClick()
    {
        // Set before the chooser opens, so that panel knows which slot to fill.
        TeamFightingDataCenter.curChooseIndex = _index;
        UIPanelManagerLocal.instance.OpenPanel("City/ChooseHeroPanel");
    }
}
