using UnityEngine;

namespace SeltaVel.Core.Constants
{
    public class CameraData
    {
        /// <summary>
        /// Where the camera is.
        /// </summary>
        public Vector3 Position { get; set; }
    }
}
