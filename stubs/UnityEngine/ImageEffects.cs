// Stand-in for the engine's standard-assets image effects (UnityStandardAssets.ImageEffects):
// Grayscale, a camera effect that draws the camera's picture in shades of grey while enabled.
// There is no renderer here; the component only carries its enabled state.
namespace UnityStandardAssets.ImageEffects
{
    public class Grayscale : UnityEngine.MonoBehaviour
    {
    }
}
