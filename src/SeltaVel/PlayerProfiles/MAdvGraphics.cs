namespace SeltaVel.PlayerProfiles
{
    /// <summary>
    /// Advanced graphics settings of the player's profile.
    /// </summary>
    public class MAdvGraphics
    {
        /// <summary>
        /// Use the simple shaders for every material. Off by default.
        /// </summary>
        public bool ForceSimpleShaders { get; set; }
    }
}
