/// <summary>
/// Serializable data row pairing an int num with an int cost, with no behaviour.
/// </summary>
[System.Serializable]
public class PlayerRenameTemplateVO {
	public int num;
	public int cost;
}
