/// <summary>
/// Keeps one table of produceTemplateVO rows and indexes them by ID in a dictionary shared through
/// static fields. CreateArray allocates the array that receives the rows. Init records the instance
/// and builds the index from that array. The static methods read or extend the index. After Clear
/// drops the index, GetTemplateVO and AddTemplateVO rebuild it from the same array.
/// </summary>
public class produceTemplateVODataCenter : StaticDataCenterBase {
	public produceTemplateVO[] array;
	public static produceTemplateVODataCenter instance;
	// 主键id 索引
	private static System.Collections.Generic.Dictionary<int, produceTemplateVO> dict;
	public override object[] CreateArray(int arrayNum) {
		this.array = new produceTemplateVO[arrayNum];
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
			dict = new System.Collections.Generic.Dictionary<int, produceTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		foreach (produceTemplateVO vo in array)
		{
			// When two rows share an ID, the first one stays indexed and later ones are logged and
			// skipped.
			if (dict.ContainsKey(vo.ID))
			{
				UnityEngine.Debug.LogError("produceTemplateVO 出现重复的ID " + vo.ID);
				continue;
			}
			dict.Add(vo.ID, vo);
		}
	}

	public static produceTemplateVO GetTemplateVO(int id, bool must = true)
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
		    UnityEngine.Debug.LogError("Id=" + id + " isn't found in produceTemplateVO");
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
	public static void AddTemplateVO(int id, produceTemplateVO dataVO)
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
