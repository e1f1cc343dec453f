/// <summary>
/// Serializable int-only data row; itmeType, itmeID and itmeNum describe one item.
/// </summary>
[System.Serializable]
public class RefineTemplateVO {
	public int ID;
	public int grade;
	public int refineLv;
	public int itmeType;
	public int itmeID;
	public int itmeNum;
	public int ornaments;
	public int money;
	public int LimitLv;
}
