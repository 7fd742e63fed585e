// Plain stand-in for the Unity engine (UnityEngine): Quaternion, real rotations via System.Numerics (Unity's Z, X, Y Euler order). Nothing is rendered.
using System;

namespace UnityEngine
{
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        internal System.Numerics.Quaternion ToNumerics() => new System.Numerics.Quaternion(x, y, z, w);
        internal static Quaternion From(System.Numerics.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        // Rotates z degrees around z, then x degrees around x, then y degrees around y (as Unity does).
        public static Quaternion Euler(float x, float y, float z) =>
            From(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public static Quaternion Inverse(Quaternion rotation) => From(System.Numerics.Quaternion.Inverse(rotation.ToNumerics()));

        // The rotation whose z axis looks along forward and whose y axis lies towards up.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            if (forward.sqrMagnitude < 1E-12f)
            {
                return identity;
            }
            Vector3 zAxis = forward.normalized;
            Vector3 xAxis = Vector3.Cross(upwards, zAxis);
            if (xAxis.sqrMagnitude < 1E-12f)
            {
                xAxis = Vector3.Cross(Mathf.Abs(zAxis.y) < 0.9f ? Vector3.up : Vector3.right, zAxis);
            }
            xAxis.Normalize();
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
            // System.Numerics uses row vectors: each row is the image of a basis axis.
            var m = new System.Numerics.Matrix4x4(
                xAxis.x, xAxis.y, xAxis.z, 0f,
                yAxis.x, yAxis.y, yAxis.z, 0f,
                zAxis.x, zAxis.y, zAxis.z, 0f,
                0f, 0f, 0f, 1f);
            return From(System.Numerics.Quaternion.Normalize(System.Numerics.Quaternion.CreateFromRotationMatrix(m)));
        }

        // Euler angles in degrees, each 0..360, such that Euler(eulerAngles) gives this rotation back.
        // Read from the rotation matrix R = Ry * Rx * Rz (in double, for precision near x = +-90).
        public Vector3 eulerAngles
        {
            get
            {
                double qx = x;
                double qy = y;
                double qz = z;
                double qw = w;
                double r00 = 1d - 2d * (qy * qy + qz * qz);
                double r02 = 2d * (qx * qz + qw * qy);
                double r10 = 2d * (qx * qy + qw * qz);
                double r11 = 1d - 2d * (qx * qx + qz * qz);
                double r12 = 2d * (qy * qz - qw * qx);
                double r20 = 2d * (qx * qz - qw * qy);
                double r22 = 1d - 2d * (qx * qx + qy * qy);
                double cosX = Math.Sqrt(r10 * r10 + r11 * r11);
                double ax = Math.Atan2(-r12, cosX);
                double ay;
                double az;
                if (cosX > 1E-6)
                {
                    ay = Math.Atan2(r02, r22);
                    az = Math.Atan2(r10, r11);
                }
                else
                {
                    // Looking straight up or down: only y + z (or y - z) is known, so z is taken as 0.
                    ay = Math.Atan2(-r20, r00);
                    az = 0d;
                }
                return new Vector3(Wrap(ax), Wrap(ay), Wrap(az));
            }
        }

        private static float Wrap(double radians)
        {
            double d = radians * (180d / Math.PI) % 360d;
            float degrees = (float)(d < 0d ? d + 360d : d);
            return degrees >= 360f ? 0f : degrees;
        }

        public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        // lhs * rhs rotates by rhs first, then by lhs.
        public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => new Quaternion(
            lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
            lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
            lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
            lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);

        public static Vector3 operator *(Quaternion rotation, Vector3 point) =>
            Vector3.From(System.Numerics.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics()));

        // As in Unity: equal when the dot product is within 1e-6 of 1.
        public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

        public bool Equals(Quaternion other) => x == other.x && y == other.y && z == other.z && w == other.w;
        public override bool Equals(object obj) => obj is Quaternion q && Equals(q);
        public override int GetHashCode() => HashCode.Combine(x, y, z, w);
    }
}
