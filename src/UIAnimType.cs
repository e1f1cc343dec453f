/// <summary>
/// The kinds of step a UIAnimInfo plays: slide-ins from each side, moves between two points,
/// pop-ups by scale, fades, and a legacy Animation clip or a panel clip reveal (UIAnimCtrl).
/// </summary>
public enum UIAnimType
{
    LeftIn,
    RightIn,
    TopIn,
    BottomIn,
    PosToPosFlat,
    PosToPosElastic,
    PopUpWidth0_100,
    PopUpHeight0_100,
    PopUp0_100,
    PopUp100_120_100,
    PopUp100_300,
    PopUpBounce,
    BeatIn,
    FadeIn,
    FadeOut,
    FadeBreath,
    Animation,
    PanelPopUp,
}
