// Stand-in for the Unity engine (UnityEngine assembly): Random, the engine's random numbers.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static float value { get { return (float)rng.NextDouble(); } }

        /// <summary>A float between min and max, both included.</summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

        /// <summary>An int from min (included) to max (excluded); min when max &lt;= min.</summary>
        public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
                return v;
            }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                Vector2 v;
                do v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
                return v;
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                Vector3 v;
                do v = insideUnitSphere; while (v.sqrMagnitude < 1e-6f);
                return v.normalized;
            }
        }

        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
    }
}
