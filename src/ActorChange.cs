/*
 * Recolours an actor's renderers from one integer index. Start collects every child Renderer once,
 * reads the index from the parent ActorAIBase, and Change applies whichever of three switched-on
 * effects it needs: a tint, a grey flag or a texture tile offset, each set as a per-renderer
 * material property. Because of ExecuteInEditMode the same path also runs in the editor.
 */
using UnityEngine;

 [ExecuteInEditMode]
public class ActorChange : MonoBehaviour
{
    private Renderer[] renders;

    private static Color COLOR_CHANGE_0 = Color.black;
    private static Color COLOR_CHANGE_1 = new Color(0.05f, 0.05f, 0.5f);

    public bool changeColor;
    public bool changeGrey;
    public bool changeMainTexOff;

    public int change;
    void Start()
    {
        Init();
        ActorAIBase actor = GetComponentInParent<ActorAIBase>();
        if (actor != null)
            Change(actor.resChange);
    }

    public void Init()
    {
        // Change calls this too, so it works before Start has run; the list is captured once, and
        // children added later are not picked up.
        if (renders == null)
            renders = gameObject.GetComponentsInChildren<Renderer>();
    }

    const float GREY_CHANGE_0 = 0;
    const float GREY_CHANGE_1 = 2;

    public void Change(int c)
    {
        change = c;
        Init();
        if (changeColor)
            SetColor(change > 0 ? COLOR_CHANGE_1 : COLOR_CHANGE_0);
        if (changeGrey)
            SetGrey(change > 0 ? GREY_CHANGE_1 : GREY_CHANGE_0);
        if (changeMainTexOff)
        {
            Vector2 offset = Vector2.zero;
            // The index picks a tile in a 4x4 grid: integer division gives x, the remainder gives
            // y, and both are scaled by 0.25. So change 6 gives (1, 2), which becomes offset
            // (0.25, 0.5).
            offset.x = change / 4;
            offset.y = change % 4;
            offset *= 0.25f;
            SetMainTexOffset(offset);
        }
    }

    /// <summary>
    /// Renderer.material creates a per-renderer material instance, so the tile offset stays on this
    /// actor.
    /// </summary>
    public void SetMainTexOffset(Vector2 offset)
    {
        if (renders != null)
            foreach (Renderer r in renders)
                r.material.SetTextureOffset("_MainTex", offset);
    }

    public void SetGrey(float grey)
    {
        if (renders != null)
            foreach (Renderer r in renders)
                r.material.SetFloat("_IsGray", grey);
    }

    public void SetColor(Color c)
    {
        if (renders != null)
            foreach (Renderer r in renders)
                r.material.SetColor("_TintColor", c);
    }

}
