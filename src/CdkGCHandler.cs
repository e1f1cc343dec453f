/// <summary>
/// Hands every CDK redemption reply to the CDKError handler on CDKPanel.instance.
/// </summary>
public class CdkGCHandler
{
	public static void GC_Draw_Cdk(GC_Draw_Cdk_Msg msg)
	{
		CDKPanel.instance.CDKError(msg);
	}
}
