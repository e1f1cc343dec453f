/// <summary>
/// Item kinds a cost is paid in, as EItemType values (UILadderMatchPage): the rival refresh is paid
/// in diamonds.
/// </summary>
public enum EmPickToType
{
    EmPickToTypeMoney = (int)EItemType.Diamond,
}
