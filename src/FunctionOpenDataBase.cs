/// <summary>
/// Function ids of the features that share a panel; BettingLogic.functionID holds one of them
/// (24 for the gold wager, 144 for the diamond one).
/// </summary>
public class FunctionOpenDataBase
{
    public enum EType
    {
        DIAMODND_BETTING = (int)EmFunctionID.DiamondClone,
    }
}
