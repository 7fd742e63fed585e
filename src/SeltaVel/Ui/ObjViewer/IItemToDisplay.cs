using UnityEngine;

namespace SeltaVel.Ui.ObjViewer
{
    /// <summary>
    /// Something that can build a plain game object of itself to be previewed.
    /// </summary>
    public interface IItemToDisplay
    {
        /// <summary>
        /// Makes a GameObject, so it is called on the main thread.
        /// </summary>
        GameObject BuildASimpleRender();
    }
}
