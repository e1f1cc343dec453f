using UnityEngine;

public class UIOrnamentStrengthItem : MonoBehaviour
{
}
