/// <summary>
/// Kinds named by EliteCopyCardsCtrl.cs, EliteCopyManager.cs.
/// </summary>
public enum EnumEliteCopySpecialEventState
{
    已经失效 = 2,
    未领取 = 0,
}
