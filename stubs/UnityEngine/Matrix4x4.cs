// Plain stand-in for the Unity engine (UnityEngine): Matrix4x4 (Unity's column-vector convention) over System.Numerics. Nothing is rendered.
using System;

namespace UnityEngine
{
    public struct Matrix4x4 : IEquatable<Matrix4x4>
    {
        // Held as System.Numerics (row vectors), i.e. the transpose of Unity's layout.
        private System.Numerics.Matrix4x4 _m;

        private Matrix4x4(System.Numerics.Matrix4x4 m)
        {
            _m = m;
        }

        public static Matrix4x4 identity => new Matrix4x4(System.Numerics.Matrix4x4.Identity);

        public float this[int row, int column]
        {
            get => _m[column, row];
            set => _m[column, row] = value;
        }

        public Matrix4x4 inverse => System.Numerics.Matrix4x4.Invert(_m, out var result) ? new Matrix4x4(result) : default;

        // Scales, then rotates, then translates.
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4(
            System.Numerics.Matrix4x4.CreateScale(s.ToNumerics())
            * System.Numerics.Matrix4x4.CreateFromQuaternion(q.ToNumerics())
            * System.Numerics.Matrix4x4.CreateTranslation(pos.ToNumerics()));

        public Vector3 MultiplyPoint3x4(Vector3 point) => Vector3.From(System.Numerics.Vector3.Transform(point.ToNumerics(), _m));

        public Vector3 MultiplyVector(Vector3 vector) => Vector3.From(System.Numerics.Vector3.TransformNormal(vector.ToNumerics(), _m));

        // lhs * rhs applies rhs first, then lhs.
        public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs) => new Matrix4x4(rhs._m * lhs._m);

        public static bool operator ==(Matrix4x4 a, Matrix4x4 b) => a._m == b._m;
        public static bool operator !=(Matrix4x4 a, Matrix4x4 b) => a._m != b._m;

        public bool Equals(Matrix4x4 other) => _m.Equals(other._m);
        public override bool Equals(object obj) => obj is Matrix4x4 m && Equals(m);
        public override int GetHashCode() => _m.GetHashCode();
        public override string ToString() => _m.ToString();
    }
}
