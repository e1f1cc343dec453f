/// <summary>
/// Kinds named by UIMoneyCtrl.cs.
/// </summary>
public enum EmStrengthEnergySubType
{
    Strength = 0,
    Energy = 1,
}
