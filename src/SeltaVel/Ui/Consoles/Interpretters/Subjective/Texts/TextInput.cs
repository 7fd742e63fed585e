/*
 * Draws a labelled text field or text area bound to one string of the focus. Each frame it reads
 * the string through the getter, draws it, and writes back through fnSet only what was typed.
 */
using System;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts
{
    /// <summary>
    /// A label and a text field (a text area with UseTextArea) showing a string of the focus; text typed into
    /// it is handed to fnSet.
    /// </summary>
    public class TextInput<T> : IInterpretter
    {
        private readonly T _focus;

        private readonly StringGetter<T> _getter;

        private readonly string _label;

        private readonly ToolTip _tip;

        private readonly Action<T, string> _fnSet;

        private TextInput(T focus, StringGetter<T> getter, string label, ToolTip tip, Action<T, string> fnSet)
        {
            _focus = focus;
            _getter = getter;
            _label = label;
            _tip = tip;
            _fnSet = fnSet;
        }

        public bool UseTextArea { get; set; }

        public static TextInput<T> Quick(T focus, StringGetter<T> getter, string label, ToolTip tip, Action<T, string> fnSet)
        {
            return new TextInput<T>(focus, getter, label, tip, fnSet);
        }

        public void OnGui(bool showPrompt)
        {
            GUILayout.Label(new GUIContent(_label, _tip.Text));
            string current = _getter.GetFrom(_focus);
            string typed = UseTextArea ? GUILayout.TextArea(current) : GUILayout.TextField(current);
            // Setting only on a change means frames without typing never call fnSet; the next
            // frame reads the new value back through the getter.
            if (typed != current)
            {
                _fnSet(_focus, typed);
            }
            // With prompts on, the tooltip text is drawn again as a plain label under the field.
            if (showPrompt)
            {
                GUILayout.Label(_tip.Text);
            }
        }
    }
}
