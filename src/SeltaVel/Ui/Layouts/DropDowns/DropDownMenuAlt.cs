using System;
using UnityEngine;

namespace SeltaVel.Ui.Layouts.DropDowns
{
    /// <summary>
    /// A drop-down list: a button showing the selected item; clicking it opens the list of items,
    /// clicking an item selects it and closes the list.
    /// </summary>
    public class DropDownMenuAlt<T>
    {
        private readonly TextAnchor _anchor;

        /// <summary>
        /// An empty array, so List can draw before SetItems is called.
        /// </summary>
        private DropDownMenuAltItem<T>[] _items = new DropDownMenuAltItem<T>[0];

        private bool _open;

        private GUIStyle _style;

        public DropDownMenuAlt(TextAnchor anchor)
        {
            _anchor = anchor;
        }

        public void SetItems(params DropDownMenuAltItem<T>[] items)
        {
            // The array is kept as given, not copied.
            _items = items;
        }

        public void List(Func<T, bool> fnIsSelected, Action<T> fnOnSelect, params GUILayoutOption[] options)
        {
            // GUI.skin can only be read while the GUI is drawn, so the style is made on first use.
            _style ??= new GUIStyle(GUI.skin.button) { alignment = _anchor };
            // The first item that fnIsSelected accepts is shown; with none, the button reads
            // "Select".
            DropDownMenuAltItem<T> selected = Array.Find(_items, item => fnIsSelected(item.ObjectForAction));
            string shown = selected != null ? selected.Name : "Select";
            // The same options are applied to the main button and to every item button.
            if (GUILayout.Button(new GUIContent(shown, selected?.ToolTip), _style, options))
            {
                _open = !_open;
            }
            if (!_open)
            {
                return;
            }
            DropDownMenuAltItem<T> clicked = null;
            // Every item button is drawn before the click is handled, so the controls stay the
            // same through the whole GUI pass.
            foreach (DropDownMenuAltItem<T> item in _items)
            {
                if (GUILayout.Button(new GUIContent(item.Name, item.ToolTip), _style, options))
                {
                    clicked = item;
                }
            }
            if (clicked != null)
            {
                fnOnSelect(clicked.ObjectForAction);
                // The list closes after a pick; clicking the main button again only toggles it.
                _open = false;
            }
        }
    }
}
