// Plain stand-in for the Unity engine (UnityEngine): Mesh, vertex and triangle data with real normals. Nothing is rendered.
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum IndexFormat
    {
        UInt16,
        UInt32
    }
}

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] _vertices = new Vector3[0];
        private Vector3[] _normals = new Vector3[0];
        private Vector4[] _tangents = new Vector4[0];
        private Vector2[] _uv = new Vector2[0];
        private int[] _triangles = new int[0];

        // As in Unity, 16-bit indices reach 65535 vertices at most.
        public IndexFormat indexFormat { get; set; }

        // As in Unity, the arrays are copied in and out: change one and set it back. Too many vertices for the index format
        // are refused.
        public Vector3[] vertices
        {
            get => (Vector3[])_vertices.Clone();
            set
            {
                if (indexFormat == IndexFormat.UInt16 && value.Length > ushort.MaxValue)
                {
                    Debug.LogWarning("Mesh.vertices is too large. A mesh may not have more than 65535 vertices.");
                    return;
                }
                _vertices = (Vector3[])value.Clone();
            }
        }

        public Vector3[] normals
        {
            get => (Vector3[])_normals.Clone();
            set => _normals = (Vector3[])value.Clone();
        }

        public Vector4[] tangents
        {
            get => (Vector4[])_tangents.Clone();
            set => _tangents = (Vector4[])value.Clone();
        }

        public Vector2[] uv
        {
            get => (Vector2[])_uv.Clone();
            set => _uv = (Vector2[])value.Clone();
        }

        public int[] triangles
        {
            get => (int[])_triangles.Clone();
            // Indices are not checked against the vertex count in this stub, unlike Unity, which
            // refuses triangles that point past the last vertex.
            set => _triangles = (int[])value.Clone();
        }

        public int vertexCount => _vertices.Length;

        // Each vertex normal is the sum of its triangles' face normals, weighted by area (the cross product), normalised.
        public void RecalculateNormals()
        {
            var sums = new Vector3[_vertices.Length];
            for (int i = 0; i + 2 < _triangles.Length; i += 3)
            {
                Vector3 a = _vertices[_triangles[i]];
                Vector3 face = Vector3.Cross(_vertices[_triangles[i + 1]] - a, _vertices[_triangles[i + 2]] - a);
                sums[_triangles[i]] += face;
                sums[_triangles[i + 1]] += face;
                sums[_triangles[i + 2]] += face;
            }
            _normals = sums.Select(n => n.normalized).ToArray();
        }

        internal Mesh Copy() => new Mesh
        {
            name = name,
            indexFormat = indexFormat,
            _vertices = _vertices,
            _normals = _normals,
            _tangents = _tangents,
            _uv = _uv,
            _triangles = _triangles
        };
    }
}
