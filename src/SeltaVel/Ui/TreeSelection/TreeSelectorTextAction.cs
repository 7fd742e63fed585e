using System;
using UnityEngine;

namespace SeltaVel.Ui.TreeSelection
{
    /// <summary>
    /// An action of a tree selector that asks for a text (e.g. a new folder's name): a button (Label) opens a
    /// text field with submit and cancel buttons; submitting raises Submit with the subject and the typed text.
    /// TA is the subject the action works on, TB what ShowCondition decides on.
    /// </summary>
    public class TreeSelectorTextAction<TA, TB>
    {
        private bool _open;

        private string _text = string.Empty;

        public string Label { get; set; }

        public GUIStyle CreateStyle { get; set; }

        public GUIStyle CancelStyle { get; set; }

        public GUIStyle SubmitStyle { get; set; }

        public Func<TB, bool> ShowCondition { get; set; }

        public event Action<TA, TreeSelectorTextEventArgs> Submit;

        public void OnGui(TA subject, TB conditionSubject)
        {
            if (!ShowCondition(conditionSubject))
            {
                return;
            }
            if (!_open)
            {
                _open = GUILayout.Button(Label, CreateStyle);
                return;
            }
            GUILayout.BeginHorizontal();
            GUILayout.Label(Label);
            _text = GUILayout.TextField(_text);
            bool submit = GUILayout.Button("OK", SubmitStyle);
            bool cancel = GUILayout.Button("Cancel", CancelStyle);
            GUILayout.EndHorizontal();
            if (submit)
            {
                Submit?.Invoke(subject, new TreeSelectorTextEventArgs(_text));
            }
            if (submit || cancel)
            {
                _open = false;
                _text = string.Empty;
            }
        }
    }
}
