/// <summary>
/// 回收的类型
/// </summary>
public enum ERetrieveType
{
	/// <summary>
	/// Split 0 and Rebron 1. The matching EmDataType requests list REBRON (64) before SPLIT (65),
	/// so the values do not line up by offset.
	/// </summary>
	Split = 0,  //分解
	Rebron,      //重生
}
