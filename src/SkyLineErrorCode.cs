/*
 * Integer result codes: success is 0 and failure is 1 for both general and payment results, and
 * payment cancel is 2.
 */
using UnityEngine;

public class SkyLineErrorCode
{
	public const int SkyLine_SDK_SUCCESS = 0;
	public const int SkyLine_SDK_FAIL = 1;

	public const int SkyLine_SDK_PAY_SUCCESS = 0;
	public const int SkyLine_SDK_PAY_FAIL = 1;
	public const int SkyLine_SDK_PAY_CANCEL = 2;
}
