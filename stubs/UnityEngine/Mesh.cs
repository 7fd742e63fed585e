// Plain stand-in for the Unity engine (UnityEngine): Mesh, vertex and triangle data with real normals and bounds. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] _vertices = new Vector3[0];
        private Vector3[] _normals = new Vector3[0];
        private Vector4[] _tangents = new Vector4[0];
        private Vector2[] _uv = new Vector2[0];
        private List<int[]> _subMeshes = new List<int[]> { new int[0] };

        // As in Unity, the arrays are copied in and out: change one and set it back.
        public Vector3[] vertices
        {
            get => (Vector3[])_vertices.Clone();
            set => _vertices = (Vector3[])value.Clone();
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

        // All sub-meshes' triangles together; setting makes one sub-mesh (and, as in Unity, recalculates the bounds).
        public int[] triangles
        {
            get => _subMeshes.SelectMany(t => t).ToArray();
            set
            {
                _subMeshes = new List<int[]> { (int[])value.Clone() };
                RecalculateBounds();
            }
        }

        public int vertexCount => _vertices.Length;

        public int subMeshCount
        {
            get => _subMeshes.Count;
            set
            {
                while (_subMeshes.Count < value)
                {
                    _subMeshes.Add(new int[0]);
                }
                _subMeshes.RemoveRange(value, _subMeshes.Count - value);
            }
        }

        public Bounds bounds { get; set; }

        public int[] GetTriangles(int submesh) => (int[])_subMeshes[submesh].Clone();

        public void SetTriangles(int[] triangles, int submesh)
        {
            _subMeshes[submesh] = (int[])triangles.Clone();
            RecalculateBounds();
        }

        // Each vertex normal is the sum of its triangles' face normals, weighted by area (the cross product), normalised.
        public void RecalculateNormals()
        {
            var sums = new Vector3[_vertices.Length];
            foreach (int[] tris in _subMeshes)
            {
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    Vector3 a = _vertices[tris[i]];
                    Vector3 face = Vector3.Cross(_vertices[tris[i + 1]] - a, _vertices[tris[i + 2]] - a);
                    sums[tris[i]] += face;
                    sums[tris[i + 1]] += face;
                    sums[tris[i + 2]] += face;
                }
            }
            _normals = sums.Select(n => n.normalized).ToArray();
        }

        public void RecalculateBounds()
        {
            if (_vertices.Length == 0)
            {
                bounds = default;
                return;
            }
            Vector3 min = _vertices[0];
            Vector3 max = _vertices[0];
            foreach (Vector3 v in _vertices)
            {
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
            }
            var b = new Bounds();
            b.SetMinMax(min, max);
            bounds = b;
        }

        internal Mesh Copy() => new Mesh
        {
            name = name,
            _vertices = _vertices,
            _normals = _normals,
            _tangents = _tangents,
            _uv = _uv,
            _subMeshes = _subMeshes.ToList(),
            bounds = bounds
        };
    }
}
