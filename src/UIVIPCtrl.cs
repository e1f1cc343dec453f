using UnityEngine;

/// <summary>
/// VIP badge: a background image and the VIP level written on it.
/// </summary>
public class UIVIPCtrl : MonoBehaviour
{
    public UIImageCtrl bgImage;
    public UILabel levelLabel;

    public void SetVIP(int level)
    {
        if (levelLabel != null)
        {
            levelLabel.text = level.ToString();
        }
    }
}
