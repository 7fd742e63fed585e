// Plain stand-in for the Unity engine (UnityEngine): Renderer, MeshRenderer, SkinnedMeshRenderer and MeshFilter. Nothing is rendered.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        private bool _meshIsOwnCopy;
        private Mesh _sharedMesh;

        public Mesh sharedMesh
        {
            get => _sharedMesh;
            set
            {
                _sharedMesh = value;
                _meshIsOwnCopy = false;
            }
        }

        // As in Unity: the first use gives this filter its own copy of the shared mesh (or a new empty mesh).
        public Mesh mesh
        {
            get
            {
                if (!_meshIsOwnCopy)
                {
                    _sharedMesh = _sharedMesh != null ? _sharedMesh.Copy() : new Mesh();
                    _meshIsOwnCopy = true;
                }
                return _sharedMesh;
            }
            set
            {
                _sharedMesh = value;
                _meshIsOwnCopy = true;
            }
        }
    }
}
