using UnityEngine;

namespace SeltaVel.Core.Unity
{
    /// <summary>
    /// Destroys its GameObject once timeOut seconds have passed.
    /// </summary>
    public class TimedObjectDestructor : MonoBehaviour
    {
        public float timeOut;

        private float _elapsed;

        private void Update()
        {
            _elapsed += Time.deltaTime;
            if (_elapsed >= timeOut)
            {
                Destroy(gameObject);
            }
        }
    }
}
