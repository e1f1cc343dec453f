/// <summary>
/// Function ids checked before a paid screen opens; the values are those of EmFunctionID.
/// </summary>
public enum FunctionOpen
{
    RECHARGE = (int)EmFunctionID.Recharge,
}
