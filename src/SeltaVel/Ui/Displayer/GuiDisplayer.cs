using System.Collections.Generic;
using System.Linq;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Special.PopUps;
using UnityEngine;

namespace SeltaVel.Ui.Displayer
{
    /// <summary>
    /// Keeps the open GUIs and draws them each frame. GUIs opened with Stack or drill start a new layer on top,
    /// hiding the layers below until they close; NonModal GUIs join the top layer and are drawn beside it.
    /// </summary>
    public static class GuiDisplayer
    {
        private static readonly List<List<GuiBase>> _layers = new List<List<GuiBase>>();

        /// <summary>
        /// Call once per frame from the engine's GUI pass: lets the object viewer drop a finished preview, draws
        /// the GUIs of the top layer in the order they were opened, then the current pop-up on top of them.
        /// A pop-up is modal: while one waits for an answer, the GUIs beneath it are drawn but take no input.
        /// </summary>
        public static void DrawAll()
        {
            SeltaVel.Ui.ObjViewer.ObjViewer.GetSingleton().CheckStop();
            GUI.enabled = !GuiPopUp.Instance.Showing;
            if (_layers.Count > 0)
            {
                foreach (GuiBase gui in _layers[_layers.Count - 1].ToList())
                {
                    // A GUI drawn earlier this frame may have closed this one.
                    if (gui.MenuActive)
                    {
                        gui.OnGui();
                    }
                }
            }
            GUI.enabled = true;
            GuiPopUp.Instance.OnGui();
        }

        internal static void Add(GuiBase gui, GuiActivateType type)
        {
            if (type == GuiActivateType.NonModal && _layers.Count > 0)
            {
                _layers[_layers.Count - 1].Add(gui);
            }
            else
            {
                _layers.Add(new List<GuiBase> { gui });
            }
        }

        internal static void Remove(GuiBase gui)
        {
            List<GuiBase> layer = _layers.First(l => l.Contains(gui));
            layer.Remove(gui);
            if (layer.Count == 0)
            {
                _layers.Remove(layer);
            }
        }

        internal static bool IsActive(GuiBase gui)
        {
            return _layers.Any(l => l.Contains(gui));
        }
    }
}
