/*
 * Plain data structs and long-backed enums for an AR session: anchors and hit results carry
 * Matrix4x4 transforms, frames carry a timestamp, a native image pointer and a camera, and screen
 * geometry uses double-precision points and sizes. None defines methods or constructors, so a
 * fresh instance is all zeros: null strings, zero matrices rather than identity, and IntPtr.Zero
 * pointers.
 */
namespace UnityEngine.XR.iOS
{
    public struct ARAnchor
    {
        public string identifier;
        public Matrix4x4 transform;
    }

    public enum ARErrorCode : long
    {
        ARErrorCodeUnsupportedConfiguration = 100L,
        ARErrorCodeSensorUnavailable = 101L,
        ARErrorCodeSensorFailed = 102L,
        ARErrorCodeWorldTrackingFailed = 200L,
    }

    public struct ARFrame
    {
        public double timestamp;
        public System.IntPtr capturedImage;
        public ARCamera camera;
        private ARLightEstimate lightEstimate;
    }

    public struct ARHitTestResult
    {
        public ARHitTestResultType type;
        public double distance;
        public Matrix4x4 localTransform;
        public Matrix4x4 worldTransform;
        public string anchorIdentifier;
        public bool isValid;
    }

    /// <summary>
    /// Each member is a distinct power of two, so results combine with bitwise OR; FeaturePoint |
    /// HorizontalPlane is 3, and with [Flags] its ToString lists both names separated by a comma.
    /// </summary>
    [System.Flags]
    public enum ARHitTestResultType : long
    {
        ARHitTestResultTypeFeaturePoint = 1L,
        ARHitTestResultTypeHorizontalPlane = 2L,
        ARHitTestResultTypeVerticalPlane = 4L,
        ARHitTestResultTypeExistingPlane = 8L,
        ARHitTestResultTypeExistingPlaneUsingExtent = 16L,
    }

    public struct ARLightEstimate
    {
        public double ambientIntensity;
    }

    public struct ARPlaneAnchor
    {
        public string identifier;
        public Matrix4x4 transform;
        public ARPlaneAnchorAlignment alignment;
        public Vector3 center;
        public Vector3 extent;
    }

    public enum ARPlaneAnchorAlignment : long
    {
        /// <summary>
        /// The only member is 0, so a default ARPlaneAnchor's alignment already reads as
        /// horizontal.
        /// </summary>
        ARPlaneAnchorAlignmentHorizontal = 0L,
    }

    public struct ARPoint
    {
        public double x;
        public double y;
    }

    public struct ARRect
    {
        public ARPoint origin;
        public ARSize size;
    }

    public struct ARSize
    {
        public double width;
        public double height;
    }

    public struct ARTextureHandles
    {
        public System.IntPtr textureY;
        public System.IntPtr textureCbCr;
    }

    public enum ARTrackingQuality : long
    {
        ARTrackingQualityNotAvailable = 0L,
        ARTrackingQualityLimited = 1L,
        ARTrackingQualityPoor = 2L,
        ARTrackingQualityGood = 3L,
    }
}
