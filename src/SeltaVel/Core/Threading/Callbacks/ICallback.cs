namespace SeltaVel.Core.Threading.Callbacks
{
    /// <summary>
    /// Work to be done on the main thread.
    /// </summary>
    public interface ICallback
    {
        void Do();
    }
}
