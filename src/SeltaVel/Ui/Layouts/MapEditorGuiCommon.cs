using System;
using System.Globalization;
using System.Linq;
using SeltaVel.Core.Help.Strings;
using SeltaVel.Core.Id;
using SeltaVel.Modding;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    /// <summary>
    /// The editor widgets: each draws a label and its control and returns the edited value or the click.
    /// </summary>
    public static class MapEditorGuiCommon
    {
        public static void BeginPanel(Rect rect, GUIContent title)
        {
            GUILayout.BeginArea(rect, title, R_Ui.SO_MapEditor.Get().STYLE_Panel);
        }

        public static bool NewButton(string label, ToolTip tip)
        {
            return GUILayout.Button(new GUIContent(label, tip.Text));
        }

        public static bool StandardButton(string label, ToolTip tip)
        {
            return GUILayout.Button(new GUIContent(label, tip.Text));
        }

        public static bool DeleteButton(string label, ToolTip tip)
        {
            return GUILayout.Button(new GUIContent(label, tip.Text));
        }

        /// <summary>
        /// A toggle showing whether the object is selected; true when it is clicked. Greyed objects are drawn dimmed.
        /// The last argument is passed false by every caller and changes nothing.
        /// </summary>
        public static bool ObjectForSelection(string name, ToolTip tip, bool selected, bool greyed, bool unused)
        {
            Color before = GUI.color;
            if (greyed)
            {
                GUI.color = Color.grey;
            }
            bool clicked = GUILayout.Toggle(selected, new GUIContent(name, tip.Text)) != selected;
            GUI.color = before;
            return clicked;
        }

        /// <summary>
        /// Shows the component's Guid (in a field, so it can be copied) and its name. When the caller can take
        /// a new value (fnSet), a valid Guid typed or pasted into the field is handed to fnSet: the component
        /// registered with that Guid in the current configuration, or else a new id carrying the Guid.
        /// </summary>
        public static void GuidDisplayer(string label, ComponentId id, bool can_edit, Action<ComponentId> fnSet, ToolTip tip, Action fnClear = null)
        {
            string shown = id.Guid.ToString();
            GUILayout.BeginHorizontal();
            GUILayout.Label(new GUIContent(label, tip.Text));
            if (can_edit || fnSet != null)
            {
                string typed = GUILayout.TextField(shown);
                if (fnSet != null && typed != shown && Guid.TryParse(typed, out Guid guid))
                {
                    fnSet(FindRegistered(guid) ?? new ComponentId(guid, string.Empty));
                }
            }
            else
            {
                GUILayout.Label(shown);
            }
            GUILayout.Label(id.Name);
            if (fnClear != null && GUILayout.Button("Clear"))
            {
                fnClear();
            }
            GUILayout.EndHorizontal();
        }

        public static string StringEditor(string label, string value, ToolTip tip)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(new GUIContent(label, tip.Text));
            value = GUILayout.TextField(value);
            GUILayout.EndHorizontal();
            return value;
        }

        public static bool BoolEditor(string label, bool value, ToolTip tip)
        {
            return BoolEditor(label, value, tip.Text);
        }

        public static bool BoolEditor(string label, bool value, string tip)
        {
            return GUILayout.Toggle(value, new GUIContent(label, tip));
        }

        /// <summary>
        /// A label and a button showing the colour as #RRGGBB (#RRGGBBAA with showAlpha); true when the button is clicked.
        /// </summary>
        public static bool ColorEditButton(string label, ToolTip tip, Color color, bool showAlpha, params GUILayoutOption[] options)
        {
            Color32 c = color;
            string hex = showAlpha ? $"#{c.r:X2}{c.g:X2}{c.b:X2}{c.a:X2}" : $"#{c.r:X2}{c.g:X2}{c.b:X2}";
            GUILayout.BeginHorizontal();
            GUILayout.Label(new GUIContent(label, tip.Text));
            bool clicked = GUILayout.Button(new GUIContent(hex, tip.Text), options);
            GUILayout.EndHorizontal();
            return clicked;
        }

        /// <summary>
        /// A label, a minus button, a field and a plus button. A typed value is parsed, clamped and set;
        /// minus and plus step the value, then it is clamped and set. A disabled attribute is drawn but takes no input.
        /// </summary>
        public static void EditAttributePlusMinus(string label, float value, int decimals, Func<float, float> fnMinus, Func<float, float> fnPlus,
            Func<StringToNumConversion, float> fnParse, Func<float, float> fnClamp, Action<float> fnSet, ToolTip tip, bool disabled = false)
        {
            string shown = value.ToString("F" + decimals, CultureInfo.InvariantCulture);
            bool wasEnabled = GUI.enabled;
            GUI.enabled = wasEnabled && !disabled;
            GUILayout.BeginHorizontal();
            GUILayout.Label(new GUIContent(label, tip.Text));
            if (GUILayout.Button("-"))
            {
                fnSet(fnClamp(fnMinus(value)));
            }
            string typed = GUILayout.TextField(shown);
            if (typed != shown)
            {
                fnSet(fnClamp(fnParse(new StringToNumConversion(typed))));
            }
            if (GUILayout.Button("+"))
            {
                fnSet(fnClamp(fnPlus(value)));
            }
            GUILayout.EndHorizontal();
            GUI.enabled = wasEnabled;
        }

        public static float EditAttribute(string label, float value, Func<StringToNumConversion, float> fnParse, ToolTip tip)
        {
            string shown = value.ToString(CultureInfo.InvariantCulture);
            GUILayout.BeginHorizontal();
            GUILayout.Label(new GUIContent(label, tip.Text));
            string typed = GUILayout.TextField(shown);
            GUILayout.EndHorizontal();
            return typed != shown ? fnParse(new StringToNumConversion(typed)) : value;
        }

        public static void DisplayHeader(string text, ToolTip tip)
        {
            GUILayout.Label(new GUIContent(text, tip.Text));
        }

        private static ComponentId FindRegistered(Guid guid)
        {
            return Configured.i.TypeDictionary.Values
                .SelectMany(container => container.IComponents)
                .Select(component => component.ComponentId)
                .FirstOrDefault(componentId => componentId.Guid == guid);
        }
    }
}
