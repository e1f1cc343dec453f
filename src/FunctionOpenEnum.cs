/// <summary>
/// Kinds named by ItemDetailTab.cs.
/// </summary>
public enum FunctionOpenEnum
{
    JINGJI = 0,
}
