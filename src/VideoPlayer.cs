using UnityEngine;

/// <summary>
/// The game's video component, added to Main's object at start. No caller plays a video through it.
/// </summary>
public class VideoPlayer : MonoBehaviour
{
}
