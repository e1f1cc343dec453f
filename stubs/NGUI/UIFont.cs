// Replaces NGUI's UIFont: a bitmap font a label can be drawn with. The game only hands fonts to
// labels, so the font holds no glyphs here.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
