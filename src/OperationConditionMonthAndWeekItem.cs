using UnityEngine;

public class OperationConditionMonthAndWeekItem : MonoBehaviour
{
}
