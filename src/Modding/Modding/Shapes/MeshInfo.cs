/*
 * Groups one FaceInfo per direction: right, left, up, down, front and back.
 */
using SeltaVel.Core.Help;

namespace SeltaVel.Modding.Shapes
{
    public class MeshInfo
    {
        public FaceInfo Right;

        public FaceInfo Left;

        public FaceInfo Up;

        public FaceInfo Down;

        public FaceInfo Front;

        public FaceInfo Back;
    }
}
