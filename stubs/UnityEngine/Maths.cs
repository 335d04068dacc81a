// Stand-in for the Unity engine's maths types (Vector2, Vector3, Quaternion, Color, Mathf, Random):
// only the members the game's scripts call, written from how they use them.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

        // Moves at most pMaxDelta towards the target and never past it.
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float pMaxDelta)
        {
            Vector2 _vDelta = target - current;
            float _fDistance = _vDelta.magnitude;
            if (_fDistance <= pMaxDelta || _fDistance == 0) return target;
            return current + _vDelta / _fDistance * pMaxDelta;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        // Equal when closer than 1e-5, as the engine compares vectors.
        public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override bool Equals(object o) { return o is Vector2 && this == (Vector2)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        /// <summary>
        /// This is internal here, so scripts in other assemblies cannot use it, while Unity's
        /// Vector3.right is public.
        /// </summary>
        internal static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public void Scale(Vector3 s) { x *= s.x; y *= s.y; z *= s.z; }
        /// <summary>
        /// This is internal here, while Unity's static Vector3.Scale is public.
        /// </summary>
        internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float _fMag = axis.magnitude;
            if (_fMag == 0) return identity;
            axis = axis / _fMag;
            double _dHalf = angle * Mathf.Deg2Rad * 0.5;
            float _fSin = (float)Math.Sin(_dHalf);
            return new Quaternion(axis.x * _fSin, axis.y * _fSin, axis.z * _fSin, (float)Math.Cos(_dHalf));
        }

        // Rotates about z, then x, then y, as the engine applies Euler angles.
        public static Quaternion Euler(Vector3 e)
        {
            return AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, Vector3.right) * AngleAxis(e.z, Vector3.forward);
        }

        public Vector3 eulerAngles
        {
            get
            {
                float _fR12 = 2 * (y * z - w * x), _fR02 = 2 * (x * z + w * y), _fR22 = 1 - 2 * (x * x + y * y);
                float _fR10 = 2 * (x * y + w * z), _fR11 = 1 - 2 * (x * x + z * z);
                float _fEx = (float)Math.Asin(Mathf.Clamp(-_fR12, -1, 1));
                float _fEy, _fEz;
                if (Math.Abs(_fR12) < 0.9999f) {
                    _fEy = (float)Math.Atan2(_fR02, _fR22);
                    _fEz = (float)Math.Atan2(_fR10, _fR11);
                } else {
                    _fEy = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                    _fEz = 0;
                }
                return new Vector3(Angle360(_fEx), Angle360(_fEy), Angle360(_fEz));
            }
        }

        static float Angle360(float pRadians)
        {
            float _fDeg = pRadians * Mathf.Rad2Deg % 360f;
            if (_fDeg < 0) _fDeg += 360f;
            return _fDeg >= 360f ? 0 : _fDeg;
        }

        static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

        static float Angle(Quaternion a, Quaternion b)
        {
            float _fDot = Math.Min(Math.Abs(Dot(a, b)), 1f);
            return _fDot > 1f - 1e-6f ? 0 : (float)Math.Acos(_fDot) * 2f * Mathf.Rad2Deg;
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float _fAngle = Angle(from, to);
            if (_fAngle == 0) return to;
            return Slerp(from, to, Math.Min(1f, maxDegreesDelta / _fAngle));
        }

        static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float _fDot = Dot(a, b);
            if (_fDot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); _fDot = -_fDot; }
            if (_fDot > 0.9995f) return Lerp(a, b, t);
            double _dTheta = Math.Acos(_fDot), _dSin = Math.Sin(_dTheta);
            float _fA = (float)(Math.Sin((1 - t) * _dTheta) / _dSin), _fB = (float)(Math.Sin(t * _dTheta) / _dSin);
            return new Quaternion(a.x * _fA + b.x * _fB, a.y * _fA + b.y * _fB, a.z * _fA + b.z * _fB, a.w * _fA + b.w * _fB);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            return Normalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
        }

        /// <summary>
        /// This is internal here, while Unity's Quaternion.Normalize is public.
        /// </summary>
        internal static Quaternion Normalize(Quaternion q)
        {
            float _fMag = (float)Math.Sqrt(Dot(q, q));
            return _fMag < 1e-6f ? identity : new Quaternion(q.x / _fMag, q.y / _fMag, q.z / _fMag, q.w / _fMag);
        }

        /// <summary>
        /// This is internal here, while Unity's Quaternion.Inverse is public.
        /// </summary>
        internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion _qResult = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(_qResult.x, _qResult.y, _qResult.z);
        }

        public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 1f - 1e-6f; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

        public override bool Equals(object o) { return o is Quaternion && this == (Quaternion)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }

        public static Color operator *(Color c, float d) { return new Color(c.r * d, c.g * d, c.b * d, c.a * d); }
        public static Color operator /(Color c, float d) { return new Color(c.r / d, c.g / d, c.b / d, c.a / d); }
        /// <summary>
        /// Channels are compared exactly here, while Unity's Color equality allows a small
        /// tolerance, so colours that differ only by rounding compare unequal in this stub.
        /// </summary>
        public static bool operator ==(Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
        public static bool operator !=(Color p, Color q) { return !(p == q); }

        public override bool Equals(object o) { return o is Color && this == (Color)o; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);
        public const float Rad2Deg = (float)(180.0 / Math.PI);

        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Abs(float f) { return Math.Abs(f); }
        /// <summary>
        /// Clamp and Clamp01 are internal here, while Unity's Mathf exposes both publicly.
        /// </summary>
        internal static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        internal static float Clamp01(float v) { return Clamp(v, 0, 1); }
    }

    public static class Random
    {
        /// <summary>
        /// The generator behind Range; a host or test may replace it to repeat a run.
        /// </summary>
        public static System.Random Generator = new System.Random();

        // The int form leaves out its maximum.
        public static int Range(int min, int max) { return max <= min ? min : Generator.Next(min, max); }

        // The float form may return its maximum.
        public static float Range(float min, float max) { return Math.Min(max, min + (float)(Generator.NextDouble() * 1.0000001 * (max - min))); }
    }
}
