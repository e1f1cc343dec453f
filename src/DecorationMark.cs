/*
 * Sets the render queue to 2000 + layer × 100 + depth; for example, layer 2 and depth 5 give 2205.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DecorationMark : InstanceMark
{
    //放置层
    public int layer = 0;
    //景层
    public int depth = 0;

    public void SetRenderQueue()
    {
        SetRenderQueue(DEFAULT_RENDER_QUEUE + layer * 100 + depth);
    }
}
