/// <summary>
/// Keeps one table of strengthResumeTemplateVO rows and indexes them by ID for static lookup.
/// CreateArray hands out the array to be filled, and Init records the instance and builds the
/// shared static dictionary. GetTemplateVO, CheckHasID and AddTemplateVO then work on that
/// dictionary, which Clear releases.
/// </summary>
public class strengthResumeTemplateVODataCenter : StaticDataCenterBase {
	public strengthResumeTemplateVO[] array;
	public static strengthResumeTemplateVODataCenter instance;
	// 主键id 索引
	private static System.Collections.Generic.Dictionary<int, strengthResumeTemplateVO> dict;
	public override object[] CreateArray(int arrayNum) {
		this.array = new strengthResumeTemplateVO[arrayNum];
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
			dict = new System.Collections.Generic.Dictionary<int, strengthResumeTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		foreach (strengthResumeTemplateVO vo in array)
		{
			if (dict.ContainsKey(vo.ID))
			{
				UnityEngine.Debug.LogError("strengthResumeTemplateVO 出现重复的ID " + vo.ID);
				continue;
			}
			dict.Add(vo.ID, vo);
		}
	}

	public static strengthResumeTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		// Rebuilding here lets lookups recover after Clear, because Clear nulls the dictionary but
		// leaves the instance and its array in place.
		if (dict == null)
		{
			instance.Init();
		}
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a missing id returns null without logging.
		if (must)
		{
		    UnityEngine.Debug.LogError("Id=" + id + " isn't found in strengthResumeTemplateVO");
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
	public static void AddTemplateVO(int id, strengthResumeTemplateVO dataVO)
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
