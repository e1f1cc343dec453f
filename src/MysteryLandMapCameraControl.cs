/*
 * Drives the mystery-land map camera: each frame it recomputes drag bounds when the screen size
 * changes, handles taps, and advances an optional auto-pan. Drags arrive through OnDrag, are
 * negated and go to MoveCamera, which clamps the camera's local position to the bounds from
 * AdaptToScreen. SetCameraAutoMove turns drag off and pans from the min corner to the max corner
 * and back, then turns drag on again. A left-button release raycasts the UILevelMap layer and
 * forwards any tapped MysteryLandMapFlag to the receiver registered with InitCallBack.
 */
using System;
using UnityEngine;

public class MysteryLandMapCameraControl : MonoBehaviour
{
	public const int cameraZ = -1000;

	public Vector2 mapSize;

	public Camera myCamera;

	public bool isTest = false;

	public float moveAutoDuration;

	private float perfectWidth;

	private float perfectHeight;

	private float ViewWidth;

	private float ViewHeight;

	private float maxMoveXDis;

	private float minMoveXDis;

	private float maxMoveYDis;

	private float minMoveYDis;

	private bool isAutoMoveCamera;

	private float autoMoveTimer1;

	private float autoMoveTimer2;

	private float lastScreenWidth;

	private float lastScreenHeight;

	private Vector3 startPos;

	private Vector3 endPos;

	private bool enableDrag = true;

	private GameObject msgReceiver;

	private string msgReceiverFunc;

	/// <summary>
	/// Screen size is checked first so that input and auto-pan in the same frame use bounds that
	/// match the current screen.
	/// </summary>
	private void Update()
	{
		this.Update_ScreenSize();
		this.Update_MouseEvent();
		this.Update_CameraAutoMove();
		if (this.isTest)
		{
			this.isTest = false;
			this.SetCameraAutoMove();
		}
	}

	/// <summary>
	/// The first timer pans forward and the second pans back, each lasting moveAutoDuration. With a
	/// duration of zero, neither timer is below it, so the pan ends on its first frame without
	/// moving the camera.
	/// </summary>
	private void Update_CameraAutoMove()
	{
		if (!this.isAutoMoveCamera)
		{
			return;
		}
		this.autoMoveTimer1 += Main.standardDeltaTime;
		if (this.autoMoveTimer1 < this.moveAutoDuration)
		{
			this.myCamera.transform.localPosition = Vector3.Lerp(this.startPos, this.endPos, this.autoMoveTimer1 / this.moveAutoDuration);
			return;
		}
		this.autoMoveTimer2 += Main.standardDeltaTime;
		if (this.autoMoveTimer2 < this.moveAutoDuration)
		{
			this.myCamera.transform.localPosition = Vector3.Lerp(this.endPos, this.startPos, this.autoMoveTimer2 / this.moveAutoDuration);
			return;
		}
		this.enableDrag = true;
		this.isAutoMoveCamera = false;
		this.AdaptToScreen(this.lastScreenHeight, this.lastScreenWidth);
	}

	/// <summary>
	/// Both cached sizes start at zero, so the first frame always computes the bounds.
	/// </summary>
	private void Update_ScreenSize()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		if (this.lastScreenWidth != screenWidth || this.lastScreenHeight != screenHeight)
		{
			this.lastScreenWidth = screenWidth;
			this.lastScreenHeight = screenHeight;
			this.AdaptToScreen(this.lastScreenHeight, this.lastScreenWidth);
		}
	}

	/// <summary>
	/// Computes the drag limits so the camera never shows past the map edge. unitsPerOrtho is half the UIRoot
	/// active height, used as units per ortho unit; it stays 320 when no UIRoot exists.
	/// </summary>
	private void AdaptToScreen(float screenHeight, float screenWidth)
	{
		// Callers pass height before width, which matches the parameter order here.
		int unitsPerOrtho = 320;
		if (UIRoot.list.Count > 0)
		{
			unitsPerOrtho = UIRoot.list[0].activeHeight / 2;
		}
		this.ViewHeight = this.myCamera.orthographicSize * 2f;
		this.ViewWidth = this.myCamera.orthographicSize * screenWidth / screenHeight * 2f;
		// Example: map 2000 wide, screen 1280x720, unitsPerOrtho 320 gives scaledHalfMapWidth = 1000*720/1280/320 ≈ 1.76
		// and perfectWidth ≈ 6.25.
		float scaledHalfMapWidth = this.mapSize.x * 0.5f * screenHeight / screenWidth / unitsPerOrtho;
		// This reduces to mapSize.x / unitsPerOrtho, the map width in ortho units (2000 / 320 =
		// 6.25 in the example above).
		this.perfectWidth = scaledHalfMapWidth * screenWidth / screenHeight * 2f;
		this.maxMoveXDis = (this.perfectWidth - this.ViewWidth) * 0.5f * unitsPerOrtho;
		this.minMoveXDis = -this.maxMoveXDis;
		float halfMapHeight = this.mapSize.y * 0.5f;
		this.perfectHeight = halfMapHeight * 2f / unitsPerOrtho;
		// Example: map height 1000, unitsPerOrtho 320 and orthographicSize 1 give perfectHeight
		// 3.125 and ViewHeight 2, so maxMoveYDis = 1.125 * 0.5 * 320 = 180.
		this.maxMoveYDis = (this.perfectHeight - this.ViewHeight) * 0.5f * unitsPerOrtho;
		this.minMoveYDis = -this.maxMoveYDis;
	}

	public void SetCameraAutoMove()
	{
		this.enableDrag = false;
		this.isAutoMoveCamera = true;
		this.autoMoveTimer1 = 0f;
		this.autoMoveTimer2 = 0f;
		// The z value equals cameraZ; both corners are the clamp limits used by MoveCamera.
		this.startPos = new Vector3(this.minMoveXDis, this.minMoveYDis, -1000f);
		this.endPos = new Vector3(this.maxMoveXDis, this.maxMoveYDis, -1000f);
	}

	private void OnDrag(Vector2 delta)
	{
		if (!this.enableDrag)
		{
			return;
		}
		// The camera moves opposite to the drag so the map appears to follow the pointer.
		delta.x = -delta.x;
		delta.y = -delta.y;
		this.MoveCamera(delta);
	}

	public void MoveCamera(Vector2 delta)
	{
		// MoveCamera does not check enableDrag, so a direct call still moves the camera during an
		// auto-pan.
		Vector3 localPosition = this.myCamera.transform.localPosition;
		localPosition.x += delta.x;
		localPosition.y += delta.y;
		// Each axis is clamped on its own. If the map is smaller than the view, the max bound is
		// negative and the min bound positive; the min check runs last, so the position ends at
		// the min bound.
		if (localPosition.x > this.maxMoveXDis)
		{
			localPosition.x = this.maxMoveXDis;
		}
		if (localPosition.x < this.minMoveXDis)
		{
			localPosition.x = this.minMoveXDis;
		}
		if (localPosition.y > this.maxMoveYDis)
		{
			localPosition.y = this.maxMoveYDis;
		}
		if (localPosition.y < this.minMoveYDis)
		{
			localPosition.y = this.minMoveYDis;
		}
		this.myCamera.transform.localPosition = localPosition;
	}

	public void InitCallBack(GameObject msgObj, string msgFunc)
	{
		// A receiver must be set here before a flag is tapped, because the tap handler calls
		// SendMessage on it.
		this.msgReceiver = msgObj;
		this.msgReceiverFunc = msgFunc;
	}

	private void Update_MouseEvent()
	{
		// Only the release of the left mouse button (or a primary touch) counts as a tap.
		bool mouseButtonUp = Input.GetMouseButtonUp(0);

		if (!mouseButtonUp)
		{
			return;
		}

		Camera myCamera = this.myCamera.GetComponent<Camera>();
		Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);

		// NameToLayer returns a layer index, so it is shifted into the bit mask Raycast
		// expects.
		RaycastHit[] hitInfo = Physics.RaycastAll(ray, myCamera.farClipPlane - myCamera.nearClipPlane, 1 << LayerMask.NameToLayer("UILevelMap"));
		if (hitInfo.Length > 0)
		{
			// Every hit is handled, so one tap can both show the final-award tip and report a
			// flag.
			for (int i = 0; i < hitInfo.Length; i++)
			{
				Collider hitItem= hitInfo[i].collider;

				if (hitItem != null)
				{
					if (hitItem.name.Contains("mysteryLandFinalAward"))
					{
						UIPopTipsManager.PopText("这是最终奖励", true, "ffffff");
					}
					MysteryLandMapFlag landMapFlag = hitItem.GetComponent<MysteryLandMapFlag>();
					if (landMapFlag != null) {
						// The flag component is the message argument, and a receiver without the
						// method is not an error.
						msgReceiver.SendMessage(msgReceiverFunc, landMapFlag, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
}
