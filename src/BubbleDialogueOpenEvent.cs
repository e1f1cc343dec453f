/// <summary>
/// Battle moments that open a wave's bubble dialogues (BubblingMgr.TryOpenBubbleDialogue):
/// StartBattle, when the wave's fight starts.
/// </summary>
public enum BubbleDialogueOpenEvent
{
    StartBattle = 1,
}
