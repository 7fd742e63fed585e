using UnityEngine;

namespace SeltaVel.Core.AssetReadWrite.Obj
{
    /// <summary>
    /// A mesh whose data can be made off the main thread; the engine mesh is built from it on the main thread.
    /// </summary>
    public interface ISafeMesh
    {
        /// <summary>
        /// The engine mesh (built on first use, main thread). Null when there is no mesh.
        /// </summary>
        Mesh GetMesh();

        /// <summary>
        /// True when GetMesh gives a mesh.
        /// </summary>
        bool HasMesh { get; }
    }
}
