/// <summary>
/// Takes no arguments and returns nothing, so a handler must capture any state it needs itself.
/// </summary>
public delegate void EffectPlayedCallBackHandler();//播放特效结束后的委托
