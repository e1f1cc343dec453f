/// <summary>
/// Function ids of the equipment screens, as RoleDataCenter.IsFunctionOpened takes them; each is
/// the matching EmFunctionID value.
/// </summary>
public static class Function
{
    public const int FUN_11 = (int)EmFunctionID.EquipmentStrengthen;
    public const int FUN_35 = (int)EmFunctionID.EquipmentRefine;
    public const int FUN_103 = (int)EmFunctionID.OrnamentRefine;
}
