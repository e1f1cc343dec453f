using UnityEngine;

public class UIOperationActivityDailyRechargeItem : MonoBehaviour
{
}
