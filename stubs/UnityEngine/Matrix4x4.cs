// Plain stand-in for the Unity engine (UnityEngine): Matrix4x4 (Unity's column-vector convention) over System.Numerics. Nothing is rendered.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        // Held as System.Numerics (row vectors), i.e. the transpose of Unity's layout.
        private System.Numerics.Matrix4x4 _m;

        private Matrix4x4(System.Numerics.Matrix4x4 m)
        {
            _m = m;
        }

        public Matrix4x4 inverse => System.Numerics.Matrix4x4.Invert(_m, out var result) ? new Matrix4x4(result) : default;

        // Scales, then rotates, then translates.
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4(
            System.Numerics.Matrix4x4.CreateScale(s.ToNumerics())
            * System.Numerics.Matrix4x4.CreateFromQuaternion(q.ToNumerics())
            * System.Numerics.Matrix4x4.CreateTranslation(pos.ToNumerics()));

        public Vector3 MultiplyPoint3x4(Vector3 point) => Vector3.From(System.Numerics.Vector3.Transform(point.ToNumerics(), _m));

        // lhs * rhs applies rhs first, then lhs.
        public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs) => new Matrix4x4(rhs._m * lhs._m);
    }
}
