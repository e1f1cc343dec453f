using UnityEngine;

/// <summary>
/// The star rewards strip of a wave's detail panel, a place holder the panel keeps; the wave
/// detail fills its rewards through its own award grid.
/// </summary>
public class FbStarAwardsCtrl : MonoBehaviour
{
}
