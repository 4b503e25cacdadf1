// Stands in for the Unity engine: Random, the engine's generator. It starts from a fixed seed so
// that runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_Rng = new System.Random(12345);

        /// <summary>A float in [0, 1], both ends included.</summary>
        private static float value
        {
            get { return (float)(s_Rng.Next(0, 16777217) / 16777216.0); }
        }

        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>An int in [min, max): the upper end is excluded; min when the range is empty.</summary>
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (min < max)
            {
                return (int)(min + (long)(s_Rng.NextDouble() * ((long)max - min)));
            }
            return (int)(min - (long)(s_Rng.NextDouble() * ((long)min - max)));
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = s_Rng.NextDouble() * 2.0 * System.Math.PI;
                double radius = System.Math.Sqrt(s_Rng.NextDouble());
                return new Vector2((float)(System.Math.Cos(angle) * radius), (float)(System.Math.Sin(angle) * radius));
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = s_Rng.NextDouble() * 2.0 - 1.0;
                double angle = s_Rng.NextDouble() * 2.0 * System.Math.PI;
                double r = System.Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(r * System.Math.Cos(angle)), (float)(r * System.Math.Sin(angle)), (float)z);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 dir = onUnitSphere;
                float radius = (float)System.Math.Pow(s_Rng.NextDouble(), 1.0 / 3.0);
                return new Vector3(dir.x * radius, dir.y * radius, dir.z * radius);
            }
        }
    }
}
