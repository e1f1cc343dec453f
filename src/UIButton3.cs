using UnityEngine;

/// <summary>
/// Button with a third look besides enabled and not enabled: BeDisabled greys the button and shows
/// disabledText, yet it still takes clicks, so a panel can explain on click why it can't act.
/// isEnabled false (from UIButton) still blocks clicks as usual.
/// </summary>
public class UIButton3 : UIButton
{
    public UILabel label;

    /// <summary>Label text of the normal look; empty keeps the label as it is.</summary>
    public string normalText;

    /// <summary>Localization key shown on the label in the disabled look; empty keeps the label.</summary>
    public string disabledText;

    [HideInInspector]
    public bool isDisabledLook;

    public void SetState(bool normal)
    {
        if (normal)
        {
            BeNormal();
        }
        else
        {
            BeDisabled();
        }
    }

    public void BeNormal()
    {
        isDisabledLook = false;
        SetGray(false);
        if (label != null && !string.IsNullOrEmpty(normalText))
        {
            label.text = normalText;
        }
    }

    public void BeDisabled()
    {
        isDisabledLook = true;
        SetGray(true);
        if (label != null && !string.IsNullOrEmpty(disabledText))
        {
            label.text = StormLocalization.Get(disabledText);
        }
    }

    void SetGray(bool gray)
    {
        foreach (UISprite sprite in GetComponentsInChildren<UISprite>(true))
        {
            sprite.gray = gray;
        }
    }
}
