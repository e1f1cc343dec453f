/// <summary>
/// Kinds named by UIMoneyCtrl.cs.
/// </summary>
public enum EmStrengthEnergySubType
{
    Strength = 5,
    Energy = 1,
}
