/*
 * Drives a fill display: the water material's _WaterLevel gets cur/max, the label shows "cur/max",
 * and the glint appears once cur reaches max.
 */
using UnityEngine;

public class SliderCtrl : MonoBehaviour
{
    public UILabel slederText;
    public MeshRenderer waterRenderer;
    public GameObject glint;

    public void SetSliderText(string text)
    {
        slederText.text = text;
    }

    public void SetSlider(float max, float cur)
    {
        if (cur >= max)
        {
            glint.SetActive(true);
        }
        else
        {
            glint.SetActive(false);
        }

        // For example cur 3 with max 4 sets the level to 0.75.
        waterRenderer.material.SetFloat("_WaterLevel", cur / max);
        slederText.text = cur.ToString() + "/" + max.ToString();
    }


    public void InitSliderLenth(int num)
    {
    }
}
