/*
 * Holds inspector-assigned references for an equipment slot's icon, star, labels and quality
 * sprite.
 */
using UnityEngine;

public class UIOtherEquipCtrl : MonoBehaviour
{
    public UIImageCtrl iconImg;
    public GameObject star;
    public UILabel level;
    public UILabel lv;
    public UILabel ename;
    public UISprite qualitySprite;
};
