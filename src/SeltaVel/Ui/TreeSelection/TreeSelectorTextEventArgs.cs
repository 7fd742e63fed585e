using System;

namespace SeltaVel.Ui.TreeSelection
{
    /// <summary>
    /// The text submitted through a TreeSelectorTextAction.
    /// </summary>
    public class TreeSelectorTextEventArgs : EventArgs
    {
        public TreeSelectorTextEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
