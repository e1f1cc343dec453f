/// <summary>
/// Kinds named by PvpPanel.cs.
/// </summary>
public enum EmOpenFunctionType
{
    Battle_Skip = 0,
}
