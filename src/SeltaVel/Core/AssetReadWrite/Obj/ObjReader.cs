/*
 * Reads a Wavefront OBJ text file, line by line, into one SafeMeshObjFile for each object or
 * group. Positions, UVs and normals from 'v', 'vt' and 'vn' lines collect in lists that span the
 * whole file. Each 'f' line passes its corners to the current SubMeshBuilder, which resolves their
 * indices against those lists and merges repeated v/vt/vn triples into shared vertices. An 'o' or
 * 'g' line closes the current builder, keeping it only if it has triangles, and starts a new one;
 * the last builder is closed at the end of the file. Scale and offset are applied as lines are
 * read, so set them before calling ConvertFile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace SeltaVel.Core.AssetReadWrite.Obj
{
    /// <summary>
    /// Reads Wavefront .obj files into mesh data. Makes no engine calls, so it can run on a worker thread.
    /// </summary>
    public class ObjReader
    {
        /// <summary>
        /// Passed unchanged to the SafeMeshObjFile constructor of each built mesh.
        /// </summary>
        public bool ComputeTangents { get; set; }

        /// <summary>
        /// When false, or when any corner of an object has no vn index, that object's mesh gets
        /// null normals.
        /// </summary>
        public bool UseSuppliedNormals { get; set; }

        /// <summary>
        /// Each position is multiplied by this, component by component, and each normal is divided
        /// by it.
        /// </summary>
        public Vector3 ScaleFactor { get; set; } = Vector3.one;

        /// <summary>
        /// Added after scaling, so the offset itself is not scaled: "v 1 2 3" with scale (2,2,2)
        /// and position (10,0,0) gives (12,4,6).
        /// </summary>
        public Vector3 ObjPosition { get; set; } = Vector3.zero;

        /// <summary>
        /// One mesh per object ('o' / 'g') of the file, or one for the file when it names none.
        /// </summary>
        public SafeMeshObjFile[] ConvertFile(string path)
        {
            // These lists span the file and are not reset at 'o' or 'g', because face indices
            // count over the whole file, not over the current object.
            List<Vector3> positions = new List<Vector3>();
            List<Vector2> uvs = new List<Vector2>();
            List<Vector3> normals = new List<Vector3>();
            List<SafeMeshObjFile> meshes = new List<SafeMeshObjFile>();
            // Faces that come before any 'o' or 'g' line go into a mesh named after the file,
            // without its extension.
            SubMeshBuilder builder = new SubMeshBuilder(Path.GetFileNameWithoutExtension(path));

            // File.ReadLines streams the file, so it is never held in memory as a whole.
            foreach (string fileLine in File.ReadLines(path))
            {
                string line = fileLine;
                // Everything from '#' onward is dropped before the line is split, so trailing
                // comments never reach the parsers.
                int comment = line.IndexOf('#');
                if (comment >= 0)
                {
                    line = line.Substring(0, comment);
                }
                // A null separator array splits on any whitespace, and RemoveEmptyEntries merges
                // runs of spaces and tabs, so parts[0] is always the keyword.
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                switch (parts[0])
                {
                    case "v":
                        positions.Add(new Vector3(
                            ParseFloat(parts[1]) * ScaleFactor.x + ObjPosition.x,
                            ParseFloat(parts[2]) * ScaleFactor.y + ObjPosition.y,
                            ParseFloat(parts[3]) * ScaleFactor.z + ObjPosition.z));
                        break;
                    case "vt":
                        // A 'vt' line with only one value gets a second coordinate of 0.
                        uvs.Add(new Vector2(ParseFloat(parts[1]), parts.Length > 2 ? ParseFloat(parts[2]) : 0f));
                        break;
                    case "vn":
                        // A normal goes through the inverse of the scale to stay perpendicular to the scaled surface.
                        normals.Add(new Vector3(
                            ParseFloat(parts[1]) / ScaleFactor.x,
                            ParseFloat(parts[2]) / ScaleFactor.y,
                            ParseFloat(parts[3]) / ScaleFactor.z).normalized);
                        break;
                    case "f":
                        // Indices resolve against the data read so far, so a face can only use
                        // vertices that come before it in the file.
                        builder.AddFace(parts, positions, uvs, normals);
                        break;
                    case "o":
                    case "g":
                        AddIfItHasFaces(builder, meshes);
                        // A bare 'o' or 'g' reuses the previous name; a name with spaces is
                        // rejoined with single spaces, so "o my  part" becomes "my part".
                        builder = new SubMeshBuilder(parts.Length > 1 ? string.Join(" ", parts, 1, parts.Length - 1) : builder.Name);
                        break;
                }
            }
            // Flushes the last object, which no further 'o' or 'g' line will close.
            AddIfItHasFaces(builder, meshes);
            return meshes.ToArray();
        }

        private void AddIfItHasFaces(SubMeshBuilder builder, List<SafeMeshObjFile> meshes)
        {
            if (builder.HasFaces)
            {
                // Objects without triangles are dropped, so a file with no faces returns an empty
                // array.
                meshes.Add(builder.Build(UseSuppliedNormals, ComputeTangents));
            }
        }

        private static float ParseFloat(string text)
        {
            // The invariant culture makes '.' the decimal separator whatever the system locale is;
            // text that is not a number throws FormatException.
            return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gathers the faces of one object: each distinct v/vt/vn corner becomes one vertex.
        /// </summary>
        private class SubMeshBuilder
        {
            public readonly string Name;

            /// <summary>
            /// Keyed by the resolved (v, vt, vn) indices, with -1 for a missing vt or vn, so two
            /// corners merge only when all three match.
            /// </summary>
            private readonly Dictionary<(int, int, int), int> _indexOfCorner = new Dictionary<(int, int, int), int>();
            private readonly List<Vector3> _vertices = new List<Vector3>();
            private readonly List<Vector2> _uvs = new List<Vector2>();
            private readonly List<Vector3> _normals = new List<Vector3>();
            private readonly List<int> _triangles = new List<int>();
            /// <summary>
            /// UVs are kept if at least one corner has a vt; corners without one get (0,0).
            /// </summary>
            private bool _anyHasUv;
            /// <summary>
            /// A single corner without a vn makes Build drop the normals of the whole object.
            /// </summary>
            private bool _allHaveNormals = true;

            public SubMeshBuilder(string name)
            {
                Name = name;
            }

            public bool HasFaces
            {
                get { return _triangles.Count > 0; }
            }

            /// <summary>
            /// Adds a face of three or more corners as a fan of triangles.
            /// </summary>
            public void AddFace(string[] parts, List<Vector3> positions, List<Vector2> uvs, List<Vector3> normals)
            {
                // Builds a fan around the first corner: corners A B C D give triangles (A,B,C) and
                // (A,C,D). A face with only two corners adds its vertices but no triangle.
                int first = AddCorner(parts[1], positions, uvs, normals);
                int previous = AddCorner(parts[2], positions, uvs, normals);
                for (int i = 3; i < parts.Length; i++)
                {
                    int current = AddCorner(parts[i], positions, uvs, normals);
                    _triangles.Add(first);
                    _triangles.Add(previous);
                    _triangles.Add(current);
                    previous = current;
                }
            }

            public SafeMeshObjFile Build(bool useSuppliedNormals, bool computeTangents)
            {
                // Normals and UVs are passed as null rather than as arrays full of zeros when the
                // flags above rule them out.
                return new SafeMeshObjFile(
                    Name,
                    _vertices.ToArray(),
                    useSuppliedNormals && _allHaveNormals ? _normals.ToArray() : null,
                    _anyHasUv ? _uvs.ToArray() : null,
                    _triangles.ToArray(),
                    computeTangents);
            }

            /// <summary>
            /// A corner is written v, v/vt, v//vn or v/vt/vn; indices count from 1, negative ones from the end.
            /// </summary>
            private int AddCorner(string corner, List<Vector3> positions, List<Vector2> uvs, List<Vector3> normals)
            {
                // "5//2" splits into ["5", "", "2"]; the empty middle entry leaves vt at -1, and
                // "5" alone leaves both vt and vn at -1.
                string[] ids = corner.Split('/');
                int v = ResolveIndex(ids[0], positions.Count);
                int vt = ids.Length > 1 && ids[1].Length > 0 ? ResolveIndex(ids[1], uvs.Count) : -1;
                int vn = ids.Length > 2 && ids[2].Length > 0 ? ResolveIndex(ids[2], normals.Count) : -1;

                // Only a triple not seen before adds a vertex; a repeated triple reuses its index,
                // so the vertex, UV and normal lists stay parallel.
                if (!_indexOfCorner.TryGetValue((v, vt, vn), out int index))
                {
                    index = _vertices.Count;
                    _indexOfCorner.Add((v, vt, vn), index);
                    // Throws ArgumentOutOfRangeException if the index points past the positions
                    // read so far.
                    _vertices.Add(positions[v]);
                    _uvs.Add(vt >= 0 ? uvs[vt] : Vector2.zero);
                    _normals.Add(vn >= 0 ? normals[vn] : Vector3.zero);
                    _anyHasUv |= vt >= 0;
                    _allHaveNormals &= vn >= 0;
                }
                return index;
            }

            private static int ResolveIndex(string text, int count)
            {
                int index = int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
                // Converts to a 0-based index: with 10 entries read, "3" gives 2 and "-1" gives 9,
                // the last entry.
                return index < 0 ? count + index : index - 1;
            }
        }
    }
}
