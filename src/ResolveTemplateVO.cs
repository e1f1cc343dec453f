/// <summary>
/// Serializable int-only data row with no behaviour.
/// </summary>
[System.Serializable]
public class ResolveTemplateVO {
	public int ID;
	public int trait;
	/// <summary>
	/// The hero resolve item type and ID fields are set out the same way as the equip resolve item
	/// fields below them.
	/// </summary>
	public int heroResolveItemType;
	public int heroResolveItemID;
	public int heroResolve;
	public int fragmentResolve;
	public int equipResolveItemType;
	public int equipResolveItemID;
	public int equipResolve;
	public int heroRebirth;
	public int equipRebirth;
}
