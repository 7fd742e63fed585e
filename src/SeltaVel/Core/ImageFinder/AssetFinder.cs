using System.Collections.Generic;

namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// The registered sources of one kind of asset, and look-ups of '#tag's across them.
    /// </summary>
    public static class AssetFinder<TSource, TAsset> where TSource : ISource<TAsset>
    {
        private static readonly List<TSource> _sources = new List<TSource>();

        public static void AddSource(TSource source)
        {
            if (source.IsSingleton)
            {
                _sources.RemoveAll(s => s.GetType() == source.GetType());
            }
            _sources.Add(source);
        }

        /// <summary>
        /// The assets tagged hashTag (written with or without '#'), from every source, or only from those that are
        /// not personal.
        /// </summary>
        public static List<TAsset> Find(string hashTag, bool notPersonal)
        {
            string tag = hashTag.TrimStart('#');
            List<TAsset> results = new List<TAsset>();
            foreach (TSource source in _sources)
            {
                if (!(notPersonal && source.IsPersonal))
                {
                    source.GetAssets(tag, results);
                }
            }
            return results;
        }
    }
}
