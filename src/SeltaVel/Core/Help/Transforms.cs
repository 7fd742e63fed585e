using UnityEngine;

namespace SeltaVel.Core.Help
{
    /// <summary>
    /// Conversions between global and local space.
    /// </summary>
    public static class Transforms
    {
        /// <summary>
        /// The direction as seen from something turned by the rotation.
        /// </summary>
        public static Vector3 GlobalDirectionToLocalDirection(Vector3 direction, Quaternion rotation)
        {
            return Quaternion.Inverse(rotation) * direction;
        }
    }
}
