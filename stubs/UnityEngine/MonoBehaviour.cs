// Plain stand-in for the Unity engine (UnityEngine): MonoBehaviour; EngineFrame calls its Awake, Start, Update and OnDestroy methods. Nothing is rendered.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool Started { get; set; }

        // Runs the routine now up to its first yield, then once a frame; it ends with this behaviour.
        public Coroutine StartCoroutine(IEnumerator routine) => EngineFrame.StartCoroutine(routine, this);

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            EngineFrame.StopCoroutines(this);
            EngineFrame.CallMessage(this, "OnDestroy");
        }
    }
}
