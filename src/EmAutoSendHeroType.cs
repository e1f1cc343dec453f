/// <summary>
/// Kinds named by AutoSendHeroToBattle.cs.
/// </summary>
public enum EmAutoSendHeroType
{
    Hero = 0,
}
