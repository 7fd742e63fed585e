/*
 * A modal yes/no pop-up that GuiPopUp draws each frame until a button is clicked. It then reports
 * the answer once and asks to be dropped.
 */
using System;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
    /// <summary>
    /// Asks a yes/no question; the answer goes to fnResult (true for yes).
    /// </summary>
    public class PopupConfirmation : IPopup
    {
        private readonly string _title;

        private readonly string _message;

        private readonly Action<bool> _fnResult;

        private readonly string _yesText;

        private readonly string _noText;

        public PopupConfirmation(string title, string message, Action<bool> fnResult, string yesText = "Yes", string noText = "No")
        {
            _title = title;
            _message = message;
            _fnResult = fnResult;
            _yesText = yesText;
            _noText = noText;
        }

        public bool OnGui()
        {
            // The 500 by 200 box at 390, 300 sits centred on a 1280 by 800 screen: (1280 - 500) /
            // 2 = 390 and (800 - 200) / 2 = 300.
            GUILayout.BeginArea(new Rect(390f, 300f, 500f, 200f), _title, GUI.skin.window);
            GUILayout.Label(_message);
            GUILayout.BeginHorizontal();
            bool yes = GUILayout.Button(_yesText);
            bool no = GUILayout.Button(_noText);
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            // If both buttons register in the same frame, yes wins.
            if (yes || no)
            {
                _fnResult(yes);
                // Returning true makes GuiPopUp remove this pop-up, so fnResult is called only
                // once.
                return true;
            }
            // Returning false keeps the pop-up first in the queue, so it is drawn again next
            // frame.
            return false;
        }
    }
}
