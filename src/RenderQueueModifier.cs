/*
 * Applies renderQueue to the material of this object's renderer, its child renderers, or both, and
 * reapplies it whenever the public value changes. The cache starts at 0 and the default is
 * Transparent (3000), so the first Update always applies it.
 */
using UnityEngine;

public class RenderQueueModifier : MonoBehaviour
{
    public bool includeChilds = false;
    public bool includeSelf = false;

    public int renderQueue = (int)UnityEngine.Rendering.RenderQueue.Transparent;

    int curRnederQueue = 0;

    void Update()
    {
        if (curRnederQueue != renderQueue)
        {
            if (includeSelf)
                ModifySelf(renderQueue);
            if (includeChilds)
                ModifyChilds(renderQueue);            
            // The cache updates even when both flags are off, so turning a flag on later has no
            // effect until renderQueue changes.
            curRnederQueue = renderQueue;
        }
    }

    void ModifySelf(int rq)
    {
        Renderer renderer = this.GetComponent<Renderer>();

        if (renderer == null)
        {
            Debug.LogError(string.Format("gameobject [{0}] has no MeshRender", this.name));
            return;
        }
        // Renderer.material gives this renderer its own material instance, so other users of the
        // shared material keep their queue.
        renderer.material.renderQueue = rq;
    }

    void ModifyChilds(int rq)
    {
        // This also returns the object's own Renderer, and by default only active ones.
        Renderer[] renders = this.GetComponentsInChildren<Renderer>();

        if (renders.Length == 0)
        {
            Debug.LogError(string.Format("gameobject [{0}] has no childs with MeshRender", this.name));
            return;
        }
        foreach (Renderer ren in renders)
        {
            ren.material.renderQueue = rq;
        }
    }
}
