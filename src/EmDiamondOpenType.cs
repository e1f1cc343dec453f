/// <summary>
/// Kinds named by UIOrnamentBuyMianZhanPanel.cs.
/// </summary>
public enum EmDiamondOpenType
{
    TYPE_MIANZHANQUAN = (int)EItemType.NormalItem,
}
