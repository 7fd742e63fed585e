using System;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
    /// <summary>
    /// Asks for a line of text: the message, then the labelled field (the description is the label's tooltip),
    /// then OK / Cancel. fnResult gets the text and whether OK was pressed.
    /// </summary>
    public class PopupTextInput : IPopup
    {
        private readonly string _title;

        private readonly string _message;

        private readonly string _description;

        private readonly string _label;

        private readonly Action<string, bool> _fnResult;

        private string _text = "";

        public PopupTextInput(string title, string message, string description, string label, Action<string, bool> fnResult)
        {
            _title = title;
            _message = message;
            _description = description;
            _label = label;
            _fnResult = fnResult;
        }

        public bool OnGui()
        {
            GUILayout.BeginArea(new Rect(390f, 300f, 500f, 200f), _title, GUI.skin.window);
            GUILayout.Label(_message);
            GUILayout.BeginHorizontal();
            GUILayout.Label(new GUIContent(_label, _description));
            _text = GUILayout.TextField(_text);
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            bool ok = GUILayout.Button("OK");
            bool cancel = GUILayout.Button("Cancel");
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            if (ok || cancel)
            {
                _fnResult(_text, ok);
                return true;
            }
            return false;
        }
    }
}
