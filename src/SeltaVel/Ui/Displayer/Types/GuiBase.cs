namespace SeltaVel.Ui.Displayer.Types
{
    /// <summary>
    /// What every GUI shares: opening and closing through GuiDisplayer, the hooks called then, and its settings.
    /// </summary>
    public abstract class GuiBase
    {
        public GuiSettings GuiSettings { get; private set; } = new GuiSettings();

        /// <summary>
        /// True while the GUI is open, whether drawn or hidden under a GUI stacked on it.
        /// </summary>
        public bool MenuActive
        {
            get { return GuiDisplayer.IsActive(this); }
        }

        public void ActivateGui(GuiActivateType type = GuiActivateType.Stack)
        {
            if (MenuActive)
            {
                return;
            }
            GuiSettings = new GuiSettings();
            SetGuiSettings();
            GuiDisplayer.Add(this, type);
            Core.TestTearDown.RegisterForSingletonTeardown(Core.TeardownPhase.Destroy, () => DeactivateGui());
            OnActivateGui();
        }

        public void DeactivateGui(GuiDeactivateType type = GuiDeactivateType.Self)
        {
            if (!MenuActive)
            {
                return;
            }
            GuiDisplayer.Remove(this);
            OnDeactivateGui();
        }

        public virtual void SetGuiSettings()
        {
        }

        public virtual void OnActivateGui()
        {
        }

        public virtual void OnDeactivateGui()
        {
        }

        /// <summary>
        /// Draws the GUI; called by GuiDisplayer each frame the GUI is shown.
        /// </summary>
        public abstract void OnGui();
    }
}
