/// <summary>
/// Keeps one table of valueTemplateVO rows, indexed by valueID in a static dictionary. Init runs
/// after the array returned by CreateArray is filled. It records the instance and builds the index,
/// which the static methods then read or extend. Clear drops the index until Init runs again.
/// </summary>
public class valueTemplateVODataCenter : StaticDataCenterBase {
	public valueTemplateVO[] array;
	public static valueTemplateVODataCenter instance;
	// 主键id 索引
	private static System.Collections.Generic.Dictionary<int, valueTemplateVO> dict;
	public override object[] CreateArray(int arrayNum) {
		this.array = new valueTemplateVO[arrayNum];
		return this.array;
	}
	public override void Clear() {
		if (dict != null)
		{
			dict.Clear();
			// Nulling the dictionary, and not just emptying it, is what makes GetTemplateVO and
			// AddTemplateVO rebuild it on their next call.
			dict = null;
		}
	}
	public override void Init() {
		instance = this;
		if (dict == null)
		{
			dict = new System.Collections.Generic.Dictionary<int, valueTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		foreach (valueTemplateVO vo in array)
		{
			if (dict.ContainsKey(vo.valueID))
			{
				UnityEngine.Debug.LogError("valueTemplateVO 出现重复的ID " + vo.valueID);
				continue;
			}
			dict.Add(vo.valueID, vo);
		}
	}

	/// <summary>
	/// Returns null without calling Init when no instance exists yet. A missing id also gives null,
	/// and is logged only when must is true.
	/// </summary>
	public static valueTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		if (dict == null)
		{
			instance.Init();
		}
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
		    UnityEngine.Debug.LogError("Id=" + id + " isn't found in valueTemplateVO");
		}
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null)
		{
			return false;
		}
		if (dict == null)
		{
			return false;
		}
		if (dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}
	public static void AddTemplateVO(int id, valueTemplateVO dataVO)
	{
		if (dict == null && instance != null)
		{
			instance.Init();
		}
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
