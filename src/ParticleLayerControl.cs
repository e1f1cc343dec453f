using UnityEngine;

/// <summary>
/// Draws a particle effect in the UI's order: its renderers' render queue is set to that of the
/// widget it depends on (NGUI's starting queue 3000 plus the widget's depth) plus renderQueue,
/// so the effect shows just above (or, with a negative offset, below) that widget. With
/// isSupportChild the renderers of child objects follow too; with runOnlyOnce the queue is set
/// once when the effect starts (and again when the queue changes), else every frame.
/// </summary>
public class ParticleLayerControl : MonoBehaviour
{
	private const int UI_START_RENDER_QUEUE = 3000;

	public UIWidget dependRenderObj;
	public int renderQueue;
	public bool isSupportChild = true;
	public bool runOnlyOnce = true;

	private bool applied;
	private int appliedQueue;

	void OnEnable()
	{
		applied = false;
	}

	void LateUpdate()
	{
		int queue = UI_START_RENDER_QUEUE + renderQueue;
		if (dependRenderObj != null)
		{
			queue += dependRenderObj.depth;
		}
		if (runOnlyOnce && applied && queue == appliedQueue)
		{
			return;
		}
		Renderer[] renderers = isSupportChild ? GetComponentsInChildren<Renderer>(true) : GetComponents<Renderer>();
		foreach (Renderer r in renderers)
		{
			foreach (Material m in r.materials)
			{
				if (m != null)
				{
					m.renderQueue = queue;
				}
			}
		}
		applied = true;
		appliedQueue = queue;
	}
}
