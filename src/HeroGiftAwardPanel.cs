/*
 * Shows a gift box's title and its rewards in a grid; a click closes the panel.
 */
using UnityEngine;

public class HeroGiftAwardPanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardGrid;
    public UILabel boxTitle;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    public void SetInfo(HeroGiftBox heroGiftBox)
    {
        // A null box leaves the panel unchanged.
        if (heroGiftBox == null)
        {
            return;
        }

        boxTitle.text = heroGiftBox.boxName;
        awardGrid.ShowAwards(heroGiftBox.heroGiftBean.rewardList, false, false, 0f);
    }

    public void OnClick()
    {
        CloseClick();
    }
}
