/// <summary>
/// Function ids (as in the opened-function list RoleDataCenter keeps) named by their number; each
/// is the matching EmFunctionID value.
/// </summary>
public class Function
{
    public const int FUN_11 = (int)EmFunctionID.EquipmentStrengthen;
    public const int FUN_35 = (int)EmFunctionID.EquipmentRefine;
    public const int FUN_103 = (int)EmFunctionID.OrnamentRefine;
}
