// Plain stand-in for the Unity engine (UnityEngine): Renderer, MeshRenderer, SkinnedMeshRenderer and MeshFilter. Nothing is rendered.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] _sharedMaterials = new Material[0];
        private bool _materialIsOwnCopy;

        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials
        {
            get => (Material[])_sharedMaterials.Clone();
            set
            {
                _sharedMaterials = value is null ? new Material[0] : (Material[])value.Clone();
                _materialIsOwnCopy = false;
            }
        }

        public Material sharedMaterial
        {
            get => _sharedMaterials.Length > 0 ? _sharedMaterials[0] : null;
            set => sharedMaterials = new[] { value };
        }

        // As in Unity: the first use gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!_materialIsOwnCopy && sharedMaterial != null)
                {
                    _sharedMaterials[0] = new Material(sharedMaterial);
                    _materialIsOwnCopy = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                _materialIsOwnCopy = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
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
