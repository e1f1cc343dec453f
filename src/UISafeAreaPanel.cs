/*
 * Shows or hides strips along the left, right and bottom edges of a safe-area anchor. The static
 * entry point goes through the instance that ran Awake last. Each strip is anchored to anchorObj,
 * with its thickness taken from SafeAreaCtrl.
 */
using UnityEngine;

public class UISafeAreaPanel : MonoBehaviour
{
    public GameObject showObj;

    public GameObject anchorObj;
    public UISprite left;
    public UISprite right;
    public UISprite bottom;

    static UISafeAreaPanel instance;

    void Awake()
    {
        instance = this;
    }

    public static void ShowSafeArea(bool isShow)
    {
        // Calls made before any instance has woken are ignored.
        if (instance == null)
            return;

        instance.showObj.SetActive(isShow);
        if (!isShow)
            return;

        // For the left strip, both horizontal edges sit on the anchor's left side (relative 0),
        // and the outer edge is pushed out by safeValue, so the strip lies just outside the
        // anchor. The ±2500 vertical offsets stretch it far past the top and bottom.
        instance.left.SetAnchor(instance.anchorObj);
        instance.left.leftAnchor.relative = 0;
        instance.left.leftAnchor.absolute = -1 * SafeAreaCtrl.safeValue;
        instance.left.rightAnchor.relative = 0;
        instance.left.rightAnchor.absolute = 0;
        instance.left.bottomAnchor.relative = 0;
        instance.left.bottomAnchor.absolute = -2500;
        instance.left.topAnchor.relative = 1;
        instance.left.topAnchor.absolute = 2500;

        // The right strip mirrors the left: both edges sit on the anchor's right side, and the
        // outer edge extends by safeValue.
        instance.right.SetAnchor(instance.anchorObj);
        instance.right.leftAnchor.relative = 1;
        instance.right.leftAnchor.absolute = 0;
        instance.right.rightAnchor.relative = 1;
        instance.right.rightAnchor.absolute = SafeAreaCtrl.safeValue;
        instance.right.bottomAnchor.relative = 0;
        instance.right.bottomAnchor.absolute = -2500;
        instance.right.topAnchor.relative = 1;
        instance.right.topAnchor.absolute = 2500;

        // The bottom strip reaches far past both sides and hangs below the anchor's bottom edge by
        // safeBottomValue.
        instance.bottom.SetAnchor(instance.anchorObj);
        instance.bottom.leftAnchor.relative = 0;
        instance.bottom.leftAnchor.absolute = -2500;
        instance.bottom.rightAnchor.relative = 1;
        instance.bottom.rightAnchor.absolute = 2500;
        instance.bottom.bottomAnchor.relative = 0;
        instance.bottom.bottomAnchor.absolute = -1 * SafeAreaCtrl.safeBottomValue;
        instance.bottom.topAnchor.relative = 0;
        instance.bottom.topAnchor.absolute = 0;
    }
}
