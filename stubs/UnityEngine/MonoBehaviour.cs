// Plain stand-in for the Unity engine (UnityEngine): MonoBehaviour; EngineFrame calls its Update method. Nothing is rendered.
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
    }
}
