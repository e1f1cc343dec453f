/// <summary>
/// Keeps one table of timeRewardTemplateVO rows and indexes them by ID in a static dictionary.
/// CreateArray allocates the array that gets filled, and Init registers the instance and builds the
/// index. The static methods query or extend the index, and Clear discards it until the next
/// rebuild.
/// </summary>
public class timeRewardTemplateVODataCenter : StaticDataCenterBase {
	public timeRewardTemplateVO[] array;
	public static timeRewardTemplateVODataCenter instance;
	// 主键id 索引
	private static System.Collections.Generic.Dictionary<int, timeRewardTemplateVO> dict;
	public override object[] CreateArray(int arrayNum) {
		this.array = new timeRewardTemplateVO[arrayNum];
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
		// The static instance is overwritten here, so the most recent Init decides which array
		// later rebuilds read.
		instance = this;
		if (dict == null)
		{
			dict = new System.Collections.Generic.Dictionary<int, timeRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		foreach (timeRewardTemplateVO vo in array)
		{
			if (dict.ContainsKey(vo.ID))
			{
				UnityEngine.Debug.LogError("timeRewardTemplateVO 出现重复的ID " + vo.ID);
				continue;
			}
			dict.Add(vo.ID, vo);
		}
	}

	public static timeRewardTemplateVO GetTemplateVO(int id, bool must = true)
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
		    UnityEngine.Debug.LogError("Id=" + id + " isn't found in timeRewardTemplateVO");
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
	public static void AddTemplateVO(int id, timeRewardTemplateVO dataVO)
	{
		if (dict == null && instance != null)
		{
			instance.Init();
		}
		// An id already present is left untouched, so this can add entries but never replace one.
		// The id argument is used as the key as given, whatever the VO's own ID holds.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
