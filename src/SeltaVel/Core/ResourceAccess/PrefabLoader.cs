using System;
using UnityEngine;

namespace SeltaVel.Core.ResourceAccess
{
    /// <summary>
    /// Gives new copies of a prefab.
    /// </summary>
    public class PrefabLoader
    {
        private readonly Func<GameObject> _fnMakeCopy;

        public PrefabLoader(Func<GameObject> fnMakeCopy)
        {
            _fnMakeCopy = fnMakeCopy;
        }

        /// <summary>
        /// A new copy, child of the parent (none when null).
        /// </summary>
        public GameObject InstantiateACopy(Transform parent)
        {
            GameObject copy = _fnMakeCopy();
            copy.transform.SetParent(parent, false);
            return copy;
        }

        /// <summary>
        /// A new copy placed at localPosition / localRotation within the frame at framePosition / frameRotation.
        /// </summary>
        public GameObject InstantiateACopy(Vector3 localPosition, Quaternion localRotation, Vector3 framePosition, Quaternion frameRotation)
        {
            GameObject copy = _fnMakeCopy();
            copy.transform.position = framePosition + frameRotation * localPosition;
            copy.transform.rotation = frameRotation * localRotation;
            return copy;
        }
    }
}
