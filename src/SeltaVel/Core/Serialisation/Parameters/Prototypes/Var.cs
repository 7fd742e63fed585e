namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
    /// <summary>
    /// A synced variable: Us is its current value.
    /// </summary>
    public class Var<T>
    {
        public Var(T initial)
        {
            Us = initial;
        }

        public T Us { get; set; }

        public static implicit operator T(Var<T> variable)
        {
            return variable.Us;
        }
    }
}
