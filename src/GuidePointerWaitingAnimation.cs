using UnityEngine;

public class GuidePointerWaitingAnimation : MonoBehaviour
{
}
