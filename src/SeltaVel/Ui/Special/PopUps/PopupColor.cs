using System;
using System.Globalization;
using SeltaVel.Ui.Special.PopUps.Internal;
using UnityEngine;

namespace SeltaVel.Ui.Special.PopUps
{
    /// <summary>
    /// Edits a colour: a labelled field for each of red, green, blue and alpha (0 to 1); OK hands the colour
    /// to fnSet. A component whose text is not a number keeps its old value. The last two arguments would offer
    /// the game's camo-flag colours, which are not part of this subsystem: every caller passes false and null.
    /// </summary>
    public class PopupColor : IPopup
    {
        private static readonly string[] Labels = { "Red", "Green", "Blue", "Alpha" };

        private readonly string _title;

        private readonly Color _color;

        private readonly Action<Color> _fnSet;

        private readonly string[] _texts;

        public PopupColor(string title, Color color, Action<Color> fnSet, bool showFlagColours, ICamoFlagControl flagControl)
        {
            _title = title;
            _color = color;
            _fnSet = fnSet;
            _texts = new[] { Text(color.r), Text(color.g), Text(color.b), Text(color.a) };
        }

        public bool OnGui()
        {
            GUILayout.BeginArea(new Rect(490f, 250f, 300f, 300f), _title, GUI.skin.window);
            for (int i = 0; i < Labels.Length; i++)
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label(Labels[i]);
                _texts[i] = GUILayout.TextField(_texts[i]);
                GUILayout.EndHorizontal();
            }
            bool ok = GUILayout.Button("OK");
            GUILayout.EndArea();
            if (ok)
            {
                _fnSet(new Color(Component(0, _color.r), Component(1, _color.g), Component(2, _color.b), Component(3, _color.a)));
                return true;
            }
            return false;
        }

        private static string Text(float value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        private float Component(int index, float old)
        {
            return float.TryParse(_texts[index], NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? Mathf.Clamp01(value) : old;
        }
    }
}
