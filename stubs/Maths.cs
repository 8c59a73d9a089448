// Stand-in for the game engine's maths, not the engine itself: vectors, the transform with its
// rotations (Euler angles in degrees, applied Z, then X, then Y, as the engine does), clamping
// and random ranges.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Transform : Component
    {
        Vector3 euler, localEuler;

        public Vector3 position { get; set; }
        /// <summary>Kept as set: no parent maths.</summary>
        public Vector3 localPosition { get; set; }
        /// <summary>
        /// The angles are kept as given, only wrapped into 0..360 (-10 becomes 350). Unity keeps a
        /// quaternion instead and may read back a different but equivalent triple, such as an x of
        /// 100 returning as 80 with y and z each turned by 180.
        /// </summary>
        public Vector3 eulerAngles { get => euler; set => euler = Wrap(value); }
        public Vector3 localEulerAngles { get => localEuler; set => localEuler = Wrap(value); }

        /// <summary>Turns to face the target: yaw and pitch, no roll.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            if (d.magnitude < 1e-6f) return;
            eulerAngles = new Vector3(Degrees(Math.Atan2(-d.y, flat)), Degrees(Math.Atan2(d.x, d.z)), 0);
        }

        /// <summary>Rotates by the given Euler angles about the object's own axes.</summary>
        public void Rotate(Vector3 eulers)
        {
            double[,] m = Multiply(Matrix(euler), Matrix(eulers));
            eulerAngles = new Vector3(Degrees(Math.Asin(Math.Clamp(-m[1, 2], -1, 1))),
                Degrees(Math.Atan2(m[0, 2], m[2, 2])), Degrees(Math.Atan2(m[1, 0], m[1, 1])));
        }

        /// <summary>Moves by a translation given in the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        public Vector3 TransformDirection(Vector3 direction)
        {
            double[,] m = Matrix(euler);
            double[] v = { direction.x, direction.y, direction.z };
            float Row(int r) => (float)(m[r, 0] * v[0] + m[r, 1] * v[1] + m[r, 2] * v[2]);
            return new Vector3(Row(0), Row(1), Row(2));
        }

        static float Degrees(double radians) => (float)(radians * 180 / Math.PI);

        static Vector3 Wrap(Vector3 v)
        {
            float W(float a) => ((a % 360) + 360) % 360;
            return new Vector3(W(v.x), W(v.y), W(v.z));
        }

        /// <summary>Rotation matrix Ry * Rx * Rz of Euler angles in degrees.</summary>
        static double[,] Matrix(Vector3 e)
        {
            double x = e.x * Math.PI / 180, y = e.y * Math.PI / 180, z = e.z * Math.PI / 180;
            double[,] rx = { { 1, 0, 0 }, { 0, Math.Cos(x), -Math.Sin(x) }, { 0, Math.Sin(x), Math.Cos(x) } };
            double[,] ry = { { Math.Cos(y), 0, Math.Sin(y) }, { 0, 1, 0 }, { -Math.Sin(y), 0, Math.Cos(y) } };
            double[,] rz = { { Math.Cos(z), -Math.Sin(z), 0 }, { Math.Sin(z), Math.Cos(z), 0 }, { 0, 0, 1 } };
            return Multiply(ry, Multiply(rx, rz));
        }

        static double[,] Multiply(double[,] a, double[,] b)
        {
            var m = new double[3, 3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    for (int k = 0; k < 3; k++)
                        m[r, c] += a[r, k] * b[k, c];
            return m;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// NextDouble stays below 1, so this never returns max, while Unity's float Range can
        /// return max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
        /// <summary>The upper bound is exclusive.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }
}
