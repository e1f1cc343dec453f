/*
 * Result codes in QuickSDK callbacks: 1 means success, 0 failure.
 */
using UnityEngine;

public class QuickSDKErrorCode {

	public const int QuickSDK_SDK_SUCCESS = 1;
	public const int QuickSDK_SDK_FAIL = 0;
}
