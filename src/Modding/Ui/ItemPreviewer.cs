/*
 * Shows a single item in the 3D object viewer with a blurred background and a small window holding
 * a close button. Activation builds a render object for the focused item, and deactivation
 * destroys that object.
 */
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.ObjViewer;
using System;
using UnityEngine;

namespace SeltaVel.Modding.Ui
{
    public class ItemPreviewer : ThrowAwayObjectGui<IItemToDisplay>
    {
        private UnityEngine.GameObject _ourItem;

        public override void OnActivateGui()
        {
            // Kept in a field so that OnDeactivateGui can destroy the same object later.
            _ourItem = _focus.BuildASimpleRender();
            // The viewer draws in a 1280 by 800 area and keeps displaying only while no menu is
            // active.
            SeltaVel.Ui.ObjViewer.ObjViewer.GetSingleton().BeginDisplay(_ourItem.transform, new UnityEngine.Rect(0f, 0f, 1280f, 800f), () => !MenuActive);
        }

        public override void OnDeactivateGui()
        {
            // Guards against deactivation when no render object was built.
            if (_ourItem != null)
            {
                UnityEngine.Object.Destroy(_ourItem);
            }
        }

        public override void SetGuiSettings()
        {
            GuiSettings.ApplyBlur = true;
        }

        public override void OnGui()
        {
            GUILayout.BeginArea(new Rect(10f, 10f, 400f, 300f), GUI.skin.window);

            // Clicking close deactivates this GUI, which in turn destroys the render object.
            if (SeltaVel.Ui.Layouts.GuiCommon.DisplayCloseButton())
            {
                DeactivateGui(GuiDeactivateType.Self);
            }

            GUILayout.EndArea();
        }
    }
}
