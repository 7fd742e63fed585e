using System.Collections.Generic;

namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// Somewhere assets can be looked up by tag.
    /// </summary>
    public interface ISource<T>
    {
        /// <summary>
        /// Adds the assets tagged 'tag' (written without '#') to results.
        /// </summary>
        void GetAssets(string tag, List<T> results);

        /// <summary>
        /// The assets are this player's own (e.g. from the player's mods): other players may not have them.
        /// </summary>
        bool IsPersonal { get; }

        /// <summary>
        /// Only one source of this kind is kept: registering a new one replaces the old one.
        /// </summary>
        bool IsSingleton { get; }
    }
}
