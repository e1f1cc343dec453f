/// <summary>
/// Keeps one table of skinTemplateVO rows, indexed by skinID in a static dictionary shared by the
/// class. Init must run after the array returned by CreateArray is filled. It records the instance
/// and builds the index, which the static lookup, check and add methods then use, rebuilding it
/// where needed.
/// </summary>
public class skinTemplateVODataCenter : StaticDataCenterBase {
	public skinTemplateVO[] array;
	public static skinTemplateVODataCenter instance;
	// 主键id 索引
	private static System.Collections.Generic.Dictionary<int, skinTemplateVO> dict;
	public override object[] CreateArray(int arrayNum) {
		this.array = new skinTemplateVO[arrayNum];
		return this.array;
	}
	public override void Clear() {
		if (dict != null)
		{
			dict.Clear();
			dict = null;
		}
	}
	public override void Init() {
		instance = this;
		if (dict == null)
		{
			dict = new System.Collections.Generic.Dictionary<int, skinTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		// Entries are keyed by skinID, so the id given to the static methods is matched against
		// that field. A repeated skinID keeps the first row.
		foreach (skinTemplateVO vo in array)
		{
			if (dict.ContainsKey(vo.skinID))
			{
				UnityEngine.Debug.LogError("skinTemplateVO 出现重复的ID " + vo.skinID);
				continue;
			}
			dict.Add(vo.skinID, vo);
		}
	}

	public static skinTemplateVO GetTemplateVO(int id, bool must = true)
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
		    UnityEngine.Debug.LogError("Id=" + id + " isn't found in skinTemplateVO");
		}
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null)
		{
			return false;
		}
		// Unlike GetTemplateVO, this does not rebuild the index, so after Clear it returns false
		// for every id until Init runs again.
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
	public static void AddTemplateVO(int id, skinTemplateVO dataVO)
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
