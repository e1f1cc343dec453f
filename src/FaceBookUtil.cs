/*
 * Lazily created singleton that passes Facebook requests to a Java class through a shared static
 * bridge and keeps one pending callback per request kind. Each request method stores its callback
 * before calling Java. The matching Callback method invokes that delegate once and then clears it.
 * A reply therefore needs an earlier request, and a second request before the reply replaces the
 * first callback.
 */
using UnityEngine;

public class FaceBookUtil {
	public delegate void voidfunc(string json);

	public const string KEY_LOGIN_ACCOUNT = "login_account";

	public const string KEY_LOGIN_GAMESERVER = "login_gameserver";

	private CommonDefine.voidfunc shareMessageCallback;

	private FaceBookUtil.voidfunc fbInviteCallback;

	private FaceBookUtil.voidfunc fbGetFrinedCallbakc;

	private FaceBookUtil.voidfunc fbGetMyInfoCallback;

	private const string SDK_JAVA_CLASS = "com.dratavo.zombie.FaceBookUtil";

	/// <summary>
	/// Static, so every instance sends calls to the same Java class.
	/// </summary>
	public static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.zombie.FaceBookUtil");

	private static FaceBookUtil _instance;

	public FaceBookUtil() {
	}

	public static FaceBookUtil GetInstance() {
		if (FaceBookUtil._instance == null) {
			FaceBookUtil._instance = new FaceBookUtil();
		}
		return FaceBookUtil._instance;
	}

	/// <summary>
	/// Invokes the delegate stored by FaceBookShare, then clears it.
	/// </summary>
	public void ShareMessageSuccesCallback() {
		this.shareMessageCallback();
		this.shareMessageCallback = null;
	}

	public void FBGetFriendListCallback(string friendList) {
		this.fbGetFrinedCallbakc(friendList);
		this.fbGetFrinedCallbakc = null;
	}

	public void FBFriendInviteCallback(string friendList) {
		this.fbInviteCallback(friendList);
		this.fbInviteCallback = null;
	}

	public void FBGetMyInfoCallback(string info) {
		this.fbGetMyInfoCallback(info);
		this.fbGetMyInfoCallback = null;
	}

	public void FaceBookFriendInvite(string friendList, string inviteTitle, string inviteMessage, FaceBookUtil.voidfunc callback) {
		this.fbInviteCallback = callback;
		FaceBookUtil.bridge.CallMethodReturnVoid("FaceBookFriendInvite", new object[] {
			friendList,
			inviteTitle,
			inviteMessage
		});
	}

	public void FaceBookGetMyInfo(FaceBookUtil.voidfunc callback) {
		this.fbGetMyInfoCallback = callback;
		FaceBookUtil.bridge.CallMethodReturnVoid("FaceBookGetMyInfo", new object[0]);
	}

	public void FaceBookGetFriendList(FaceBookUtil.voidfunc callback) {
		this.fbGetFrinedCallbakc = callback;
		FaceBookUtil.bridge.CallMethodReturnVoid("FaceBookGetFriendList", new object[0]);
	}

	/// <summary>
	/// If the text does not parse, the exception is swallowed and value stays 0.
	/// </summary>
	public void FacebookEventPurchase(string money) {
		float value = 0f;
		try {
			value = float.Parse(money);
		} catch {
		}
	}

	public void FacebookEvent(string keyname) {
	}

	public void FaceBookLogin() {
	}

	public void FacebookLogout() {
	}

	/// <summary>
	/// Only stores the callback for ShareMessageSuccesCallback.
	/// </summary>
	public void FaceBookShare(string contentUrl, string contentTitle, string contentDes, CommonDefine.voidfunc callback) {
		this.shareMessageCallback = callback;
	}
}
