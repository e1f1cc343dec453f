/// <summary>
/// Plain data record for one equipment entry's level, grade, icon, name and details.
/// </summary>
public class EquipMasterInfo
{
	public int equipLv;

	public int equipGrade;

	public int equipIcon;

	public string equipName;

	public EquipDataInfo equipInfo;

	public OrnamentDataInfo ornamentInfo;
}
