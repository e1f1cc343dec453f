/*
 * Clamps a fill value and passes it to the water material's _WaterLevel property.
 */
using UnityEngine;

public class WaterSphere : MonoBehaviour
{
    public MeshRenderer waterRenderer;

    public void SetWaterLevel(float lv)
    {
        if (lv <= 0f)
        {
            lv = 0f;
        }
        else if (lv < 0.1f)
        {
            lv = 0.08f;
        }
        else if (lv > 1f)
        {
            lv = 1f;
        }
        this.waterRenderer.material.SetFloat("_WaterLevel", lv);
    }
}
