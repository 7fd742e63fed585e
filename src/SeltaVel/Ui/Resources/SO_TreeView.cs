/*
 * A style asset of three tree-view GUI styles, each a default GUIStyle until the asset sets it.
 */
using UnityEngine;

namespace SeltaVel.Ui.Resources
{
    public class SO_TreeView : ScriptableObject
    {
        public GUIStyle beingNewFolder = new GUIStyle();

        public GUIStyle endNewFolder = new GUIStyle();

        public GUIStyle makeNewFolder = new GUIStyle();
    }
}
