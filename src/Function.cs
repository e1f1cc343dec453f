/// <summary>
/// Function ids (as in the opened-function list RoleDataCenter keeps) named by their number.
/// </summary>
public class Function
{
    public const int FUN_11 = 11;
    public const int FUN_35 = 35;
    public const int FUN_103 = 103;
}
