using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    /// <summary>
    /// Makes the getters that console inputs read their shown value through.
    /// </summary>
    public static class M
    {
        public static StringGetter<T> m<T>(Func<T, string> fn)
        {
            return new StringGetter<T>(fn);
        }
    }
}
