using System.IO;

namespace SeltaVel.Core.Constants
{
    /// <summary>
    /// An absolute path on disk.
    /// </summary>
    public class GamePath
    {
        private readonly string _path;

        public GamePath(string path)
        {
            _path = path;
        }

        /// <summary>
        /// This path joined with name (a leading '/' on name is ignored).
        /// </summary>
        public GamePath Append(string name)
        {
            return new GamePath(Path.Combine(_path, name.TrimStart('/', '\\')));
        }

        public override string ToString()
        {
            return _path;
        }
    }
}
