// Stand-in for the engine's ARKit plugin (UnityEngine.XR.iOS), compiled into the game's assembly
// beside the first commit's src/UnityEngine/XR/iOS/ARKitTypes.cs. There is no AR device here: the
// session is not supported, finds no anchors and its hit tests hit nothing.
using System.Collections.Generic;

namespace UnityEngine.XR.iOS
{
    public struct ARCamera
    {
        public Matrix4x4 worldTransform;
        public Vector3 eulerAngles;
        public ARTrackingQuality trackingQuality;
        public Matrix4x4 projectionMatrix;
    }

    public class UnityARSessionNativeInterface
    {
        public delegate void ARAnchorAdded(ARPlaneAnchor anchorData);

        static UnityARSessionNativeInterface session;

        /// <summary>Raised when the session finds a plane; no device here finds one.</summary>
        public static event ARAnchorAdded ARAnchorAddedEvent;

        public static UnityARSessionNativeInterface GetARSessionNativeInterface()
        {
            return session ?? (session = new UnityARSessionNativeInterface());
        }

        public static bool UnityIsArkitSupported() { return false; }

        public List<ARHitTestResult> HitTest(ARPoint point, ARHitTestResultType types) { return new List<ARHitTestResult>(); }
    }

    public static class UnityARMatrixOps
    {
        public static Vector3 GetPosition(Matrix4x4 matrix)
        {
            // ARKit's right-handed frame to the engine's left-handed one: z is mirrored.
            Vector3 p = matrix.GetColumn(3);
            p.z = -p.z;
            return p;
        }

        public static Quaternion GetRotation(Matrix4x4 matrix)
        {
            Vector3 forward = matrix.GetColumn(2);
            Vector3 up = matrix.GetColumn(1);
            Quaternion q = Quaternion.LookRotation(forward, up);
            q.z = -q.z;
            q.w = -q.w;
            return q;
        }
    }
}
