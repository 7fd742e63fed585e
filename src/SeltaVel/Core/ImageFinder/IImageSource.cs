namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// A source of tagged images.
    /// </summary>
    public interface IImageSource : ISource<IImage>
    {
    }
}
