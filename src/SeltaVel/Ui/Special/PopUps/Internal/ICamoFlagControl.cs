namespace SeltaVel.Ui.Special.PopUps.Internal
{
    /// <summary>
    /// The game's camo-flag colour settings that a colour pop-up can offer; this subsystem passes none.
    /// </summary>
    public interface ICamoFlagControl
    {
    }
}
