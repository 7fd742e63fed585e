using SeltaVel.Core.AssetReadWrite.Obj;
using UnityEngine;

namespace SeltaVel.Core.Unity.MeshMaking
{
    /// <summary>
    /// A mesh and where it goes, waiting to be combined with others into one mesh.
    /// </summary>
    public class CombinerInstance
    {
        public CombinerInstance(ISafeMesh mesh, Matrix4x4 transform)
        {
            Mesh = mesh;
            Transform = transform;
        }

        public ISafeMesh Mesh { get; }

        public Matrix4x4 Transform { get; }
    }
}
