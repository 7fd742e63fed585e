using System;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    public static class GuiCommon
    {
        public static bool DisplayCloseButton()
        {
            return GUILayout.Button("Close");
        }

        public static bool DisplayCloseButton(int width)
        {
            return GUILayout.Button("Close", GUILayout.Width(width));
        }

        /// <summary>
        /// A tab: a toggle showing whether the tab is selected; clicking it calls fnOnClick.
        /// </summary>
        public static void SubTabButton(string label, bool selected, Action fnOnClick, ToolTip tip)
        {
            if (GUILayout.Toggle(selected, new GUIContent(label, tip.Text)) != selected)
            {
                fnOnClick();
            }
        }
    }
}
