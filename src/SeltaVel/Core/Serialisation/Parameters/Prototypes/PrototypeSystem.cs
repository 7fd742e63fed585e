namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
    /// <summary>
    /// Base of objects whose variables (Var) are synced, each object known by a unique id.
    /// </summary>
    public abstract class PrototypeSystem
    {
        protected PrototypeSystem(uint uniqueId)
        {
        }
    }
}
