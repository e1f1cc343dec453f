/*
 * Sets the UIPanel's clip region height to the first UIRoot's active height once, at start.
 */
using UnityEngine;

/// <summary>
/// 自適應panel的clipRegion的繪製高度
/// </summary>
public class UIAutoSetPanelClipRegion : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		UIRoot root = UIRoot.list[0];
		UIPanel panel = GetComponent<UIPanel>();
		Vector4 newClipRegion = panel.baseClipRegion;
		// Only w, the clip height, changes; the centre and width keep their values.
		newClipRegion.w = root.activeHeight;
		panel.baseClipRegion = newClipRegion;
	}
}
