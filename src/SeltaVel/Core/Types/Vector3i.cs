/*
 * An integer 3D vector for grid positions and directions. It provides unit direction constants,
 * indexing by axis, sign-based normalisation, scaling, value equality, and explicit conversions to
 * and from Unity's Vector3. The constants are static properties that build a new value on each
 * read, so no shared instance can be changed by mistake. JsonIgnore on normalized keeps that
 * derived value out of JSON, so only the x, y and z fields are written.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Core.Types
{
    /// <summary>
    /// A whole-number position or direction in the block grid (x right, y up, z forward, as in Unity).
    /// </summary>
    public struct Vector3i
    {
        public int x;
        public int y;
        public int z;

        public Vector3i(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3i zero => new Vector3i(0, 0, 0);
        public static Vector3i up => new Vector3i(0, 1, 0);
        public static Vector3i down => new Vector3i(0, -1, 0);
        public static Vector3i left => new Vector3i(-1, 0, 0);
        public static Vector3i right => new Vector3i(1, 0, 0);
        public static Vector3i forward => new Vector3i(0, 0, 1);
        public static Vector3i back => new Vector3i(0, 0, -1);

        /// <summary>
        /// Lets code loop over the axes, for example v[1] is y. The indexer has no setter, so
        /// components can only be changed through the fields.
        /// </summary>
        public int this[int axis]
        {
            get
            {
                return axis switch
                {
                    0 => x,
                    1 => y,
                    2 => z,
                    _ => throw new IndexOutOfRangeException()
                };
            }
        }

        /// <summary>
        /// The direction: each component's sign, so (0, 0, 3) gives forward.
        /// </summary>
        [JsonIgnore]
        public Vector3i normalized
        {
            // Unlike Vector3.normalized, the result does not have length 1 on diagonals: (2, -5,
            // 0) gives (1, -1, 0), and zero stays zero.
            get { return new Vector3i(Math.Sign(x), Math.Sign(y), Math.Sign(z)); }
        }

        /// <summary>
        /// In C#'s default unchecked context, a product beyond the int range wraps around without
        /// an error.
        /// </summary>
        public static Vector3i operator *(Vector3i v, int k)
        {
            return new Vector3i(v.x * k, v.y * k, v.z * k);
        }

        public static bool operator ==(Vector3i a, Vector3i b)
        {
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        public static bool operator !=(Vector3i a, Vector3i b)
        {
            return !(a == b);
        }

        public static explicit operator Vector3(Vector3i v)
        {
            return new Vector3(v.x, v.y, v.z);
        }

        /// <summary>
        /// The nearest grid point to the position.
        /// </summary>
        public static explicit operator Vector3i(Vector3 v)
        {
            // Math.Round works on the value widened to double and rounds halves to even, so 2.5
            // gives 2, 3.5 gives 4 and -0.5 gives 0.
            return new Vector3i((int)Math.Round(v.x), (int)Math.Round(v.y), (int)Math.Round(v.z));
        }

        /// <summary>
        /// Equals and GetHashCode agree with ==, so the struct behaves correctly as a Dictionary
        /// key or HashSet element.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Vector3i other && this == other;
        }

        public override int GetHashCode()
        {
            // HashCode.Combine uses a seed chosen at random for each process, so these hashes must
            // not be saved or compared across runs.
            return HashCode.Combine(x, y, z);
        }
    }
}
