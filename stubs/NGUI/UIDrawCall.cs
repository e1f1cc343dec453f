// Replaces NGUI's UIDrawCall, of which the game uses only the clipping modes a panel can have.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None = 0,
        TextureMask = 1,
        SoftClip = 3,
        ConstrainButDontClip = 4,
    }
}
