/*
 * Holds a single settable camera position.
 */
using UnityEngine;

namespace SeltaVel.Core.Constants
{
    public class CameraData
    {
        public Vector3 Position { get; set; }
    }
}
