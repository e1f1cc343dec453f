/// <summary>
/// Serializable row mapping an ID to a buyNum and an int price.
/// </summary>
[System.Serializable]
public class WorldBossBuy {
	public int ID;
	public int buyNum;
	public int price;
}
