// Stand-in for Unity, which can't be had here: vectors, rotations, Mathf, Random and Time.
namespace UnityEngine
{
    /// <summary>
    /// A point or direction in 3D.
    /// </summary>
    public struct Vector3
    {
        /// <summary>
        /// Components.
        /// </summary>
        public float x, y, z;

        /// <summary>
        /// Makes a vector.
        /// </summary>
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// (0, 0, 1).
        /// </summary>
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        /// <summary>
        /// (0, 1, 0).
        /// </summary>
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

        /// <summary>
        /// (0, 0, 0).
        /// </summary>
        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

        /// <summary>
        /// Sum.
        /// </summary>
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        /// <summary>
        /// Scaled vector.
        /// </summary>
        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    /// <summary>
    /// A rotation.
    /// </summary>
    public struct Quaternion
    {
        /// <summary>
        /// Components.
        /// </summary>
        public float x, y, z, w;

        /// <summary>
        /// Makes a quaternion.
        /// </summary>
        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        static Quaternion AngleAxis(float degrees, float ax, float ay, float az)
        {
            double half = degrees * System.Math.PI / 360.0;
            float s = (float)System.Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)System.Math.Cos(half));
        }

        /// <summary>
        /// Rotation by z degrees about Z, then x about X, then y about Y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, 0f, 1f, 0f) * AngleAxis(x, 1f, 0f, 0f) * AngleAxis(z, 0f, 0f, 1f);
        }

        /// <summary>
        /// Rotation b, then a.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>
        /// The vector rotated.
        /// </summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(q x v) + 2 q x (q x v)
            Vector3 t = new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x) * 2f;
            Vector3 u = new Vector3(q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
            return v + t * q.w + u;
        }
    }

    /// <summary>
    /// Math helpers.
    /// </summary>
    public static class Mathf
    {
        /// <summary>
        /// Where value lies between a and b, from 0 to 1.
        /// </summary>
        public static float InverseLerp(float a, float b, float value)
        {
            if (a == b)
                return 0f;
            float t = (value - a) / (b - a);
            return t < 0f ? 0f : t > 1f ? 1f : t;
        }
    }

    /// <summary>
    /// Random values.
    /// </summary>
    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        /// <summary>
        /// A random point on the sphere of radius 1.
        /// </summary>
        public static Vector3 onUnitSphere
        {
            get
            {
                double z = _random.NextDouble() * 2.0 - 1.0;
                double angle = _random.NextDouble() * 2.0 * System.Math.PI;
                double r = System.Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(r * System.Math.Cos(angle)), (float)(r * System.Math.Sin(angle)), (float)z);
            }
        }
    }

    /// <summary>
    /// Game time, advanced by the frame loop.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Seconds since the start.
        /// </summary>
        public static float time { get; internal set; }

        /// <summary>
        /// Seconds the last frame took.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }
}
