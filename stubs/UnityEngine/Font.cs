// Stand-in for the Unity engine (UnityEngine assembly): a font asset. Nothing is drawn here.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}
