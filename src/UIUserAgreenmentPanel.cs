/*
 * Holds references to two grids and their item prefabs for a two-column agreement panel.
 */
using UnityEngine;

public class UIUserAgreenmentPanel : UIPanelCtrlBase
{
	public UISuperGrid leftGrid;

	public UISuperGrid rightGrid;

	public GameObject leftPrefab;

	public GameObject rightPrefab;

	protected override void _OnOpen(params object[] obj)
	{
	}
}
