using System.Collections.Generic;

namespace SeltaVel.Ui.Special.PopUps
{
    /// <summary>
    /// Queues pop-ups and shows them one at a time, oldest first, on top of the GUIs.
    /// </summary>
    public class GuiPopUp
    {
        private static GuiPopUp _instance;

        private readonly List<IPopup> _popups = new List<IPopup>();

        public static GuiPopUp Instance
        {
            get { return _instance ?? (_instance = new GuiPopUp()); }
        }

        private GuiPopUp()
        {
            Core.TestTearDown.RegisterForSingletonTeardown(Core.TeardownPhase.Destroy, () => _instance = null);
        }

        /// <summary>
        /// True while a pop-up waits for an answer.
        /// </summary>
        internal bool Showing
        {
            get { return _popups.Count > 0; }
        }

        public void Add(IPopup popup)
        {
            _popups.Add(popup);
        }

        /// <summary>
        /// Draws the current pop-up (GuiDisplayer calls it after the GUIs) and drops it once answered.
        /// </summary>
        public void OnGui()
        {
            if (_popups.Count == 0)
            {
                return;
            }
            IPopup current = _popups[0];
            if (current.OnGui())
            {
                _popups.Remove(current);
            }
        }
    }
}
