/*
 * A style asset; BeginPanel draws its panels in STYLE_Panel.
 */
using UnityEngine;

namespace SeltaVel.Ui.Resources
{
    public class SO_MapEditor : ScriptableObject
    {
        public GUIStyle STYLE_Panel = new GUIStyle();

        public GUIStyle STYLE_Texture = new GUIStyle();
    }
}
