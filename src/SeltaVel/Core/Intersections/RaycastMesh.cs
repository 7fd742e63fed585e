/*
 * Casts a ray against each triangle of a mesh with the Möller–Trumbore test and keeps the closest
 * hit in front of the origin, along with that triangle's normal.
 */
using System;
using SeltaVel.Core.AssetReadWrite.Obj;
using UnityEngine;

namespace SeltaVel.Core.Intersections
{
    public static class RaycastMesh
    {
        private const float Epsilon = 1E-8f;

        /// <summary>
        /// The nearest hit of the ray on the mesh's triangles (Möller–Trumbore), with the face normal there.
        /// False when the ray misses (or there is no mesh).
        /// </summary>
        public static bool FindIntersectionPointSimple(Vector3 origin, Vector3 direction, ISafeMesh mesh, out Vector3 point, out Vector3 normal)
        {
            point = Vector3.zero;
            normal = Vector3.zero;
            // A source with no mesh returns false, with both out values left at zero.
            Mesh built = mesh.GetMesh();
            if (built == null)
            {
                return false;
            }

            Vector3[] vertices = built.vertices;
            int[] triangles = built.triangles;
            float nearest = float.MaxValue;
            for (int i = 0; i < triangles.Length; i += 3)
            {
                Vector3 a = vertices[triangles[i]];
                Vector3 edge1 = vertices[triangles[i + 1]] - a;
                Vector3 edge2 = vertices[triangles[i + 2]] - a;
                Vector3 p = Vector3.Cross(direction, edge2);
                float determinant = Vector3.Dot(edge1, p);
                // A determinant near zero means the ray runs parallel to the triangle's plane, so
                // the triangle is skipped.
                if (Math.Abs(determinant) < Epsilon)
                {
                    continue;
                }
                float inverse = 1f / determinant;
                Vector3 s = origin - a;
                float u = Vector3.Dot(s, p) * inverse;
                // u and v are barycentric coordinates; the hit lies inside the triangle only when
                // u ≥ 0, v ≥ 0 and u + v ≤ 1.
                if (u < 0f || u > 1f)
                {
                    continue;
                }
                Vector3 q = Vector3.Cross(s, edge1);
                float v = Vector3.Dot(direction, q) * inverse;
                if (v < 0f || u + v > 1f)
                {
                    continue;
                }
                // t is measured in units of direction's length, and the point is origin +
                // direction * t, so direction does not need to be normalized.
                float t = Vector3.Dot(edge2, q) * inverse;
                // Requiring t > Epsilon skips hits behind the origin or at the origin itself.
                if (t > Epsilon && t < nearest)
                {
                    nearest = t;
                    // The normal follows the triangle's winding order, not the side the ray came
                    // from.
                    normal = Vector3.Cross(edge1, edge2).normalized;
                }
            }

            // nearest still holds its starting value only when no triangle was hit.
            if (nearest == float.MaxValue)
            {
                return false;
            }
            point = origin + direction * nearest;
            return true;
        }
    }
}
