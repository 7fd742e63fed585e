namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// A source of tagged sounds.
    /// </summary>
    public interface ISoundSource : ISource<ISound>
    {
    }
}
