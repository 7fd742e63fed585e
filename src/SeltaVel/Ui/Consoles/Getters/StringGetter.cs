using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    /// <summary>
    /// Reads a string from the object a console input works on.
    /// </summary>
    public class StringGetter<T>
    {
        private readonly Func<T, string> _fn;

        public StringGetter(Func<T, string> fn)
        {
            _fn = fn;
        }

        public string GetFrom(T focus)
        {
            return _fn(focus);
        }
    }
}
