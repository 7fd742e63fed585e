/*
 * Holds the vertex, normal, uv and triangle arrays of one object and builds the engine Mesh from
 * them the first time GetMesh is called, under a lock, caching it for every later call. The
 * constructor does only array work, including tangents when they are asked for and normals and uvs
 * are both given. When the file gave no normals, RecalculateTheNormals is set, and
 * RecalcNormalsNow must run on the main thread: it builds the mesh, has the engine compute
 * normals, then derives tangents from those. CalculateTangents serves both paths.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace SeltaVel.Core.AssetReadWrite.Obj
{
    /// <summary>
    /// The data of one object of an .obj file. The engine mesh is built from it on first use (main thread).
    /// </summary>
    public class SafeMeshObjFile : ISafeMesh
    {
        /// <summary>
        /// Copied into mesh.name only when the mesh is built, so changing it after the first
        /// GetMesh does not rename the cached mesh.
        /// </summary>
        public string _meshName;

        private readonly Vector3[] _vertices;
        private readonly Vector3[] _normals;
        private readonly Vector2[] _uvs;
        private readonly int[] _triangles;
        private readonly bool _computeTangents;
        /// <summary>
        /// Stays null when tangents were not computed in the constructor; GetMesh then leaves the
        /// mesh's tangents unset.
        /// </summary>
        private readonly Vector4[] _tangents;
        /// <summary>
        /// Guards the lazy build so that two threads calling GetMesh together get the same Mesh.
        /// </summary>
        private readonly object _lock = new object();
        private Mesh _mesh;

        internal SafeMeshObjFile(string meshName, Vector3[] vertices, Vector3[] normals, Vector2[] uvs, int[] triangles, bool computeTangents)
        {
            _meshName = meshName;
            _vertices = vertices;
            _normals = normals;
            _uvs = uvs;
            _triangles = triangles;
            _computeTangents = computeTangents;
            // True exactly when the normals array is null.
            RecalculateTheNormals = normals == null;
            // Tangents need normals to be made perpendicular and uvs for their directions; without
            // normals they wait for RecalcNormalsNow.
            if (computeTangents && normals != null && uvs != null)
            {
                _tangents = CalculateTangents(vertices, normals, uvs, triangles);
            }
        }

        /// <summary>
        /// The file gave no (or not all) normals: RecalcNormalsNow must be called on the main thread.
        /// </summary>
        public bool RecalculateTheNormals { get; private set; }

        public bool HasMesh
        {
            get { return true; }
        }

        public Mesh GetMesh()
        {
            lock (_lock)
            {
                if (_mesh == null)
                {
                    Mesh mesh = new Mesh();
                    mesh.name = _meshName;
                    // With 65,536 or more vertices the mesh switches to 32-bit indices; this is
                    // set before the triangles are assigned.
                    if (_vertices.Length > ushort.MaxValue)
                    {
                        mesh.indexFormat = IndexFormat.UInt32;
                    }
                    mesh.vertices = _vertices;
                    if (_uvs != null)
                    {
                        mesh.uv = _uvs;
                    }
                    if (_normals != null)
                    {
                        mesh.normals = _normals;
                    }
                    if (_tangents != null)
                    {
                        mesh.tangents = _tangents;
                    }
                    // Triangles go last, so every index they hold refers to vertices already on
                    // the mesh.
                    mesh.triangles = _triangles;
                    _mesh = mesh;
                }
                return _mesh;
            }
        }

        /// <summary>
        /// Works the normals out from the faces (and then the tangents, when asked). Main thread.
        /// </summary>
        public void RecalcNormalsNow()
        {
            // GetMesh builds the mesh if needed, so this works whether or not it was built before.
            Mesh mesh = GetMesh();
            mesh.RecalculateNormals();
            // Tangents are derived from the normals the engine just computed and replace any
            // earlier ones.
            if (_computeTangents && _uvs != null)
            {
                mesh.tangents = CalculateTangents(_vertices, mesh.normals, _uvs, _triangles);
            }
            RecalculateTheNormals = false;
        }

        /// <summary>
        /// Per-vertex tangents from the uv directions (Lengyel), w giving the handedness of the bitangent.
        /// </summary>
        private static Vector4[] CalculateTangents(Vector3[] vertices, Vector3[] normals, Vector2[] uvs, int[] triangles)
        {
            // Per-vertex sums of the u and v directions of every triangle that shares the vertex.
            Vector3[] uDirections = new Vector3[vertices.Length];
            Vector3[] vDirections = new Vector3[vertices.Length];
            for (int i = 0; i < triangles.Length; i += 3)
            {
                int a = triangles[i];
                int b = triangles[i + 1];
                int c = triangles[i + 2];
                Vector3 edge1 = vertices[b] - vertices[a];
                Vector3 edge2 = vertices[c] - vertices[a];
                Vector2 uv1 = uvs[b] - uvs[a];
                Vector2 uv2 = uvs[c] - uvs[a];
                // Determinant of the 2x2 matrix of uv edges. For example, uv1 = (1,0) and uv2 =
                // (0,1) give 1, so uDirection = edge1 and vDirection = edge2.
                float determinant = uv1.x * uv2.y - uv2.x * uv1.y;
                // A triangle with no area in uv space has no defined directions and adds nothing
                // to its vertices.
                if (Math.Abs(determinant) < 1E-12f)
                {
                    continue;
                }
                float r = 1f / determinant;
                // Solves edge1 = du1·U + dv1·V and edge2 = du2·U + dv2·V for the u and v
                // directions.
                Vector3 uDirection = (edge1 * uv2.y - edge2 * uv1.y) * r;
                Vector3 vDirection = (edge2 * uv1.x - edge1 * uv2.x) * r;
                uDirections[a] += uDirection;
                uDirections[b] += uDirection;
                uDirections[c] += uDirection;
                vDirections[a] += vDirection;
                vDirections[b] += vDirection;
                vDirections[c] += vDirection;
            }

            Vector4[] tangents = new Vector4[vertices.Length];
            for (int i = 0; i < vertices.Length; i++)
            {
                Vector3 n = normals[i];
                // Removes the part along the normal and normalises. A vertex no triangle
                // contributed to has a zero sum, and normalizing a zero vector gives zero.
                Vector3 t = (uDirections[i] - n * Vector3.Dot(n, uDirections[i])).normalized;
                // w is -1 when the v direction points against cross(n, t), as on mirrored uvs.
                float w = Vector3.Dot(Vector3.Cross(n, t), vDirections[i]) < 0f ? -1f : 1f;
                tangents[i] = new Vector4(t.x, t.y, t.z, w);
            }
            return tangents;
        }
    }
}
