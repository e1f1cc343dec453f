// Stand-in for the Unity engine (UnityEngine assembly): colliders, rigidbodies, layers and physics
// queries. There is no physics world: colliders keep their shape, and raycasts hit nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Collider, layer and physics query types that hold settings only.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// The base and sphere colliders give a zero-size box at the position, unlike Unity, which
        /// bounds the actual shape.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    /// <summary>Layer masks; layer names past the engine's built-in ones get indices from 8 on, in
    /// the order they are first asked for.</summary>
    public struct LayerMask
    {
        static readonly List<string> names = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
        };

        int mask;

        public int value { get { return mask; } set { mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.mask; }

        public static implicit operator LayerMask(int intVal) { return new LayerMask { mask = intVal }; }

        /// <summary>
        /// Unknown names become new layers up to index 31, unlike Unity, which returns -1 for them.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            if (names.Count >= 32) return -1;
            names.Add(layerName);
            return names.Count - 1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) m |= 1 << l;
            }
            return m;
        }
    }

    /// <summary>
    /// Raycast always gives false and RaycastAll an empty array here, unlike Unity, which tests the
    /// scene's colliders.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return false; }

        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return new RaycastHit[0]; }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
    }
}
