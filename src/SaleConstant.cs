/// <summary>
/// Serializable data holder of int fields plus two long noStart time fields, with no behaviour.
/// </summary>
[System.Serializable]
public class SaleConstant {
	public int clubConstID;
	public int getLv;
	public int getVip;
	public int residualTime;
	public int battleNum;
	public int ornamentsNum;
	public int endlessStarNum;
	public int arenaNum;
	public long noStartTime;
	public long noStartEndTime;
}
