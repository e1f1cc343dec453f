/*
 * Sizes the map to the UI root's visible width at 4:3; for example, height 640 at 1920x1080 gives
 * 1137x853.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FbMapScreenAdapttion : MonoBehaviour {

	public UITexture mapTex;
	// Use this for initialization
	void Start () {
		AdapteToScreen();
	
	}

	void AdapteToScreen()
	{
		UIRoot root = UIRoot.list[0];
		float mapRealSizeWid = (root.activeHeight * Screen.width) / Screen.height;
		mapTex.width = (int)mapRealSizeWid;
		mapTex.height = (int)(mapRealSizeWid * 3.0f / 4.0f);


	}
}
