using UnityEngine;

public class ClubRedPacketSendChooseItem : MonoBehaviour
{
}
