/// <summary>
/// The strength-raise (free strength) state, refreshed from the same physical info the role's
/// strength and energy come from.
/// </summary>
public class StrengthRaiseDataCenter
{
	public static PhysicalInfo physicalInfo;

	public static void RefreshStrengthRaiseData(PhysicalInfo info)
	{
		physicalInfo = info;
	}
}
