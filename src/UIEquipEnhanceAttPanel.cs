using UnityEngine;

public class UIEquipEnhanceAttPanel : MonoBehaviour
{
}
