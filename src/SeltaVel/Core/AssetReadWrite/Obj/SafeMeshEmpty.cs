using UnityEngine;

namespace SeltaVel.Core.AssetReadWrite.Obj
{
    /// <summary>
    /// The placeholder of a mesh that has not been read (yet).
    /// </summary>
    public class SafeMeshEmpty : ISafeMesh
    {
        public Mesh GetMesh()
        {
            return null;
        }

        public bool HasMesh
        {
            get { return false; }
        }
    }
}
