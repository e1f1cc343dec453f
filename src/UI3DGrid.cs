using UnityEngine;

/// <summary>
/// The row of level items in the 3D level strip, cellWidth apart along x. A drag moves the row
/// with the finger (Scroll); on release the row eases to the item nearest the centre (FitClosest)
/// or, after a flick, one item on in the flick's direction (SelectNext).
/// </summary>
public class UI3DGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float moveSpeed = 10f;

    float targetX;
    bool moving;

    public void Scroll(float delta)
    {
        moving = false;
        Vector3 pos = transform.localPosition;
        pos.x += delta;
        transform.localPosition = pos;
    }

    public void FitClosest()
    {
        MoveToIndex(CurrentIndex());
    }

    /// <summary>
    /// toRight: the row steps one item to the right, which brings the previous item to the centre.
    /// </summary>
    public void SelectNext(bool toRight)
    {
        MoveToIndex(toRight ? CurrentIndex() - 1 : CurrentIndex() + 1);
    }

    int CurrentIndex()
    {
        return Mathf.RoundToInt(-transform.localPosition.x / cellWidth);
    }

    void MoveToIndex(int index)
    {
        index = Mathf.Clamp(index, 0, Mathf.Max(transform.childCount - 1, 0));
        targetX = -index * cellWidth;
        moving = true;
    }

    void Update()
    {
        if (!moving)
        {
            return;
        }
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Abs(pos.x - targetX) < 0.5f ? targetX : Mathf.Lerp(pos.x, targetX, Mathf.Clamp01(Time.deltaTime * moveSpeed));
        transform.localPosition = pos;
        moving = pos.x != targetX;
    }
}
