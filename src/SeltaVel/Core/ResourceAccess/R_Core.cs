using UnityEngine;

namespace SeltaVel.Core.ResourceAccess
{
    public static class R_Core
    {
        /// <summary>
        /// An empty object with a MeshFilter and a MeshRenderer, ready for a mesh and a material.
        /// </summary>
        public static PrefabLoader EmptyMeshFilterWithRenderer = new PrefabLoader(() =>
        {
            GameObject gameObject = new GameObject();
            gameObject.AddComponent<MeshFilter>();
            gameObject.AddComponent<MeshRenderer>();
            return gameObject;
        });
    }
}
