/// <summary>
/// Result codes in JieShenPay callbacks: 1 means success, 0 failure.
/// </summary>
public class JieShenPayErrorCode
{
	public const int JieShenPay_SDK_SUCCESS = 1;
	
	public const int JieShenPay_SDK_FAIL = 0;
}
