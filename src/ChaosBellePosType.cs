/// <summary>
/// Kinds named by UIOperationChaosBelleBoxCtrl.cs, UIOperationChaosBellePanel.cs.
/// </summary>
public enum ChaosBellePosType
{
    Left = 0,
    Center = 1,
    Right = 2,
}
