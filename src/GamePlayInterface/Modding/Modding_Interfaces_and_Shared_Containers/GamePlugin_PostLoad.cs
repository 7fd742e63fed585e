/*
 * Extends GamePlugin with one extra hook that returns a bool.
 */
namespace SeltaVel.Modding
{
    public interface GamePlugin_PostLoad : GamePlugin
    {
        bool AfterAllPluginsLoaded();
    }
}
