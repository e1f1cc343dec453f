using UnityEngine;

/// <summary>
/// Tab control whose selection mark slides over to the selected cell instead of jumping there.
/// </summary>
public class UIAnimTabCtrl : UITabCtrl
{
    public Transform selectMark;
    public float moveTime = 0.2f;

    Vector3 markTarget;

    public override void SelectTab(int index)
    {
        base.SelectTab(index);
        if (selectMark != null && index >= 0 && index < cellList.Count)
        {
            markTarget = selectMark.parent == null
                ? cellList[index].transform.position
                : selectMark.parent.InverseTransformPoint(cellList[index].transform.position);
        }
    }

    void Update()
    {
        if (selectMark != null && curSelect >= 0)
        {
            selectMark.localPosition = Vector3.Lerp(selectMark.localPosition, markTarget, moveTime > 0 ? Mathf.Clamp01(Time.deltaTime / moveTime) : 1f);
        }
    }
}
