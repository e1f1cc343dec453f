/// <summary>
/// Easing curves of UIAnimCenter/UIAnimCtrl. The value range picks the channel UIAnimCenter
/// animates: below 5 position, 5 to 14 scale, 15 to 19 alpha.
/// </summary>
public enum CurveMethod
{
    Pos_Linear = 0,
    Pos_EaseIn = 1,
    Pos_EaseOut = 2,
    Pos_EaseInOut = 3,
    Pos_EaseOutElastic = 4,

    Scale_Linear = 5,
    Scale_EastIn = 6,
    Scale_EastOut = 7,
    Scale_Appear = 8,
    Scale_Bounce = 9,
    Scale_Breath = 10,
    Scale_Jump = 11,
    Scale_ElasticAppear = 12,
    Scale_ElasticDisappear = 13,

    Alpha_Linear = 15,
    Alpha_EaseIn = 16,
    Alpha_EaseOut = 17,
    Alpha_Breath = 18,
}
