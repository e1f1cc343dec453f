/// <summary>
/// Kinds named by UseHornSlideTab.cs.
/// </summary>
public enum ChatMessageType
{
    Donation = 1,
}
