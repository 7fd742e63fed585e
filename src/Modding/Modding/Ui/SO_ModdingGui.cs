/*
 * ScriptableObject asset holding screen rectangles for the modding editor panels; each defaults to
 * a 100 by 100 rect at the origin.
 */
using UnityEngine;

namespace SeltaVel.Modding.Ui
{
    public class SO_ModdingGui : ScriptableObject
    {
        public Rect R_ComponentEditPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_ComponentSelectPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_ComponentTypeSelectPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_ModSelectionPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_OptionsPanel = new Rect(0f, 0f, 100f, 100f);
    }
}
