using SeltaVel.Core;

namespace SeltaVel.Ui.Displayer.Types
{
    /// <summary>
    /// A GUI of which there is one instance, opened with ActivateGui() and kept between openings.
    /// </summary>
    public abstract class SingletonGui : GuiBase
    {
        /// <summary>
        /// Registers TearDown, so that a teardown closes the GUI and lets the singleton be made anew.
        /// </summary>
        public void RegisterWithEvents()
        {
            TestTearDown.RegisterForSingletonTeardown(TeardownPhase.Destroy, TearDown);
        }

        protected virtual void TearDown()
        {
            DeactivateGui(GuiDeactivateType.DeactivateGuiHasBeenCalled);
        }
    }
}
