/*
 * Drives the level list grid from drag events: each drag scrolls it by the horizontal delta, and
 * release either snaps to the nearest item or steps one item.
 */
using UnityEngine;

public class FbWaveDetailPanelMessageHandler : MonoBehaviour {
	private float _swipTimer;
	private float _delta;
	private float _swipConfirmGap = 0.2f;
	
	private void OnDragStartEvent()
	{
		_swipTimer = Time.time;
	}

	public void OnDragEvent(Vector2 delta)
	{
		UIFbLevelPanel.instance._levelList.increaseVal = delta.x;
		UIFbLevelPanel.instance._levelList._grid.Scroll (delta.x);
		_delta = delta.x;
	}
	
	public void OnDragEndEvent()
	{
		// A press held longer than 0.2 s counts as a drag and snaps; a shorter one counts as a
		// swipe.
		if(Time.time - _swipTimer > _swipConfirmGap)
		{
			UIFbLevelPanel.instance._levelList._grid.FitClosest ();
		}
		else
		{
			UIFbLevelPanel.instance._levelList._grid.SelectNext ( _delta > 0 );
		}
	}
}
