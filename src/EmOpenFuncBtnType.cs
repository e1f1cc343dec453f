/// <summary>
/// Kinds named by FbSpecialWaveDetailPanel.cs.
/// </summary>
public enum EmOpenFuncBtnType
{
    FirstDuplicateSweep = 0,
}
