/// <summary>
/// Two helper classes each hand out one shared instance, created on the first GetInstance call, and
/// each holds a static bridge to a Java class. AdjustUtil adds event-name constants and fields for
/// one pending revenue event: name, amount, order id and currency. RoleLvUp turns level changes
/// into TrackEvent calls.
/// </summary>
public class AdWordsUtil
{
	private const string ADWORDS_SDK_JAVA_CLASS = "com.dratavo.tfsgz.AdWordsUtil";
	private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.tfsgz.AdWordsUtil");

	private static AdWordsUtil _instance;

	#region 构造方法

	public AdWordsUtil() {}

	#endregion

	#region 获取单例方法

	public static AdWordsUtil GetInstance()
	{
		if (_instance == null)
		{
			_instance = new AdWordsUtil();
		}
		return _instance;
	}

	#endregion

	#region 放入广告数据方法

	public void AdWordsPayTrack(string productId, string value)
	{
		
	}

	#endregion
}

public class AdjustUtil
{
	private const string ADJUST_SDK_JAVA_CLASS = "com.dratavo.tewxtf.MinoLorApplication";
	/// <summary>
	/// The bridge is created once per type and shared by every instance.
	/// </summary>
	private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.tewxtf.MinoLorApplication");

	private static AdjustUtil _instance;

	public const string Login = "af_login";
	public const string Purchase = "af_purchase";
	public const string Registration = "";
	public const string ReachLevel = "af_level_achieved";
	public const string GuideOver = "af_tutorial_completion";
	public const string OpenApp = "af_openApp";
	public const string reachLv10 = "";
	public const string reachLv20 = "";

	private string EvtName;
	private float Amount;
	private string OrderId;
	/// <summary>
	/// Currency code for revenue, defaulting to USD.
	/// </summary>
	private string unit = "USD";

	#region 构造方法

	public AdjustUtil() {}

	#endregion

	#region 获取单例方法

	public static AdjustUtil GetInstance()
	{
		if (_instance == null)
		{
			_instance = new AdjustUtil();
		}
		return _instance;
	}

	#endregion

	#region 事件触发方法

	public void TrackEvent(string evtName)
	{
		
	}

	#endregion

	#region 保存该事件完成的相应参数

	public void SaveRevenue(string evtName, float amount, string orderId)
	{
		
	}

	#endregion

	#region 触发参数累计

	public void TrackRevenue()
	{
		// Returns unless both event name and order id are set; Amount is not checked.
		if( string.IsNullOrEmpty(EvtName) || string.IsNullOrEmpty(OrderId)) return;
	}

	#endregion

	#region 角色升级提交

	public void RoleLvUp(int pre, int cur) 
	{
		// The checks are independent, so pre=8, cur=22 fires the level 10 event and then the level
		// 20 event, while pre=10, cur=15 fires neither.
		if (pre < 10 && cur >= 10)
		{
			TrackEvent(reachLv10);
		}
		if (pre < 20 && cur >= 20)
		{
			TrackEvent(reachLv20);
		}
	}

	#endregion
}
