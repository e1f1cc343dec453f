/// <summary>
/// Kinds named by PlatformManager.cs.
/// </summary>
public enum FunctionType
{
    Pagoda = 0,
    NeedCharge = 1,
    Qrcode = 2,
}
