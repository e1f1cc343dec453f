using UnityEngine;

public class UIShopItemDetail : MonoBehaviour
{
}
