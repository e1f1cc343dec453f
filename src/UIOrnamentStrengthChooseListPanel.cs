using UnityEngine;

public class UIOrnamentStrengthChooseListPanel : MonoBehaviour
{
}
