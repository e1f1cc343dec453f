using UnityEngine;

/// <summary>
/// A floating success or crit text: ShowTips writes the text and flies it from where it was
/// made to the target over flyTime, then removes the tip.
/// </summary>
public class UIEquipEnhanceSuccessTips : MonoBehaviour
{
    public UILabel label;
    public float flyTime = 1f;

    Transform target;
    Vector3 startPos;
    float elapsed = -1f;

    public void ShowTips(string text, Transform target)
    {
        label.text = text;
        this.target = target;
        startPos = transform.position;
        elapsed = 0f;
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (elapsed < 0f)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = flyTime > 0f ? Mathf.Clamp01(elapsed / flyTime) : 1f;
        if (target != null)
        {
            transform.position = Vector3.Lerp(startPos, target.position, t);
        }
        if (t >= 1f)
        {
            elapsed = -1f;
            Destroy(gameObject);
        }
    }
}
