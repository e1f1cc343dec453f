using UnityEngine;

/// <summary>
/// Greys a button: SetBtnGray(true) turns every sprite under it grey and its labels to grayColor,
/// SetBtnGray(false) gives them back their own colours.
/// </summary>
public class UISetWidgetsColorCtrl : MonoBehaviour
{
    public Color grayColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    UILabel[] labels;
    Color[] labelColors;

    public void SetBtnGray(bool gray)
    {
        if (labels == null)
        {
            labels = GetComponentsInChildren<UILabel>(true);
            labelColors = new Color[labels.Length];
            for (int i = 0; i < labels.Length; i++)
            {
                labelColors[i] = labels[i].color;
            }
        }
        foreach (UISprite sprite in GetComponentsInChildren<UISprite>(true))
        {
            sprite.gray = gray;
        }
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].color = gray ? grayColor : labelColors[i];
        }
    }
}
