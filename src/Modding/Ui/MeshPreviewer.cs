/*
 * Previews a mesh in the shared object viewer. Activation builds a temporary GameObject with the
 * mesh and, if it resolves, the mesh's default display material. Deactivation destroys that
 * object, and the GUI draws a window whose close button deactivates this GUI.
 */
using System;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.ObjViewer;
using UnityEngine;
namespace SeltaVel.Modding.Ui
{
    public class MeshPreviewer : ThrowAwayObjectGui<MeshDefinition>
    {
        private GameObject OurItem;

        public override void OnActivateGui()
        {
            OurItem = new GameObject();
            var meshFilter = OurItem.AddComponent<MeshFilter>();
            var meshRenderer = OurItem.AddComponent<MeshRenderer>();
            meshFilter.mesh = _focus.SafeMesh.GetMesh();

            bool found;
            // Whether a material is applied depends on the returned value being non-null rather
            // than on found. If none is returned, the renderer gets no shared material assigned.
            var material = Configured.i.Materials.Find(this._focus.DefaultMaterialForDisplayReference.Reference, out found);
            if (material != null)
            {
                material.Flush();
                meshRenderer.sharedMaterial = material.Material;
            }
            // The viewer is given the object's transform, a fixed 1280x800 area, and a predicate
            // that is true only while no menu is active.
            ObjViewer.GetSingleton().BeginDisplay(OurItem.transform, new Rect(0f, 0f, 1280f, 800f), () => !MenuActive);
        }

        public override void OnDeactivateGui()
        {
            // Guarded so that deactivating without a created object does nothing.
            if (OurItem != null)
            {
                UnityEngine.Object.Destroy(OurItem);
            }
        }

        public override void SetGuiSettings()
        {
            this.GuiSettings.ApplyBlur = true;
        }

        public override void OnGui()
        {
            GUILayout.BeginArea(new Rect(10f, 10f, 400f, 300f), GUI.skin.window);

            if (SeltaVel.Ui.Layouts.GuiCommon.DisplayCloseButton())
            {
                base.DeactivateGui(GuiDeactivateType.Self);
            }

            GUILayout.EndArea();
        }
    }
}
