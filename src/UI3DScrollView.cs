using UnityEngine;

/// <summary>
/// The 3D strip of level items, chapterWidth apart a chapter: SetChapter scrolls content so the
/// chapter's levels are in view, at once or easing over the following frames.
/// </summary>
public class UI3DScrollView : MonoBehaviour
{
    public Transform content;
    public float chapterWidth = 1000f;
    public float scrollSpeed = 5f;
    /// <summary>The level items' row, which drags follow.</summary>
    public UI3DGrid _grid;
    /// <summary>The x step of the last drag.</summary>
    public float increaseVal;

    [HideInInspector]
    public int curChapter;

    float targetX;

    public void SetChapter(int chapterId, bool immediately)
    {
        curChapter = chapterId;
        targetX = -(chapterId - 1) * chapterWidth;
        if (immediately && content != null)
        {
            Vector3 pos = content.localPosition;
            pos.x = targetX;
            content.localPosition = pos;
        }
    }

    void Update()
    {
        if (content == null)
        {
            return;
        }
        Vector3 pos = content.localPosition;
        if (pos.x == targetX)
        {
            return;
        }
        pos.x = Mathf.Abs(pos.x - targetX) < 0.5f ? targetX : Mathf.Lerp(pos.x, targetX, Mathf.Clamp01(Time.deltaTime * scrollSpeed));
        content.localPosition = pos;
    }
}
