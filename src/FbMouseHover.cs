/*
 * Each frame raycasts from the mouse through the UI camera, and when hovering over mCollider
 * changes, plays the tween with the new hover state.
 */
using UnityEngine;

public class FbMouseHover : MonoBehaviour {
	public Collider mCollider;
	private Camera mCamera;
	private bool mIsHover;
	private bool mLastValue;
	public TweenPosition mTw;
	
	void Start () {
		mLastValue = mIsHover;
		mCamera = UICamera.currentCamera;
	}
	
	void Update () {
		Ray ray = mCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] raycasts = Physics.RaycastAll(ray);
		mLastValue = mIsHover;
		mIsHover = false;
		for (int i = 0; i < raycasts.Length; i++) {
			if(raycasts[i].collider == mCollider)
			{
				mIsHover = true;
			}
		}
		if(mLastValue!= mIsHover)
		{
			OnHoverStateChange(mIsHover);
		}
	}
	
	void OnHoverStateChange( bool isHover)
	{
		mTw.Play(isHover);
	}
}
