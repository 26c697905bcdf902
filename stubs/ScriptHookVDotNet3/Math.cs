// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): the GTA.Math types the mods use.
using System;

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 Zero => new Vector3(0f, 0f, 0f);
        public static Vector3 RelativeTop => new Vector3(0f, 0f, 1f);

        public float Length() => (float)System.Math.Sqrt(X * X + Y * Y + Z * Z);
        public float LengthSquared() => X * X + Y * Y + Z * Z;

        public void Normalize()
        {
            float l = Length();
            if (l == 0f) return;
            X /= l; Y /= l; Z /= l;
        }

        public Vector3 Normalized { get { var v = this; v.Normalize(); return v; } }

        public float DistanceTo(Vector3 other) => (this - other).Length();
        public float DistanceToSquared(Vector3 other) => (this - other).LengthSquared();

        /// <summary>The heading (degrees, 0 = north, counter-clockwise) this direction points to.</summary>
        public float ToHeading() => (float)((System.Math.Atan2(X, -Y) * 180.0 / System.Math.PI + 180.0) % 360.0);

        /// <summary>A random point at this distance around this one, on the same height.</summary>
        public Vector3 Around(float distance)
        {
            double a = Native.Natives.Random.NextDouble() * 2 * System.Math.PI;
            return this + new Vector3((float)System.Math.Cos(a) * distance, (float)System.Math.Sin(a) * distance, 0f);
        }

        public static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3 v && v == this;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() << 2 ^ Z.GetHashCode() >> 2;
        public override string ToString() => $"X:{X:0.##} Y:{Y:0.##} Z:{Z:0.##}";
    }

    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
        public override string ToString() => $"X:{X:0.##} Y:{Y:0.##}";
    }

    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
    }
}
