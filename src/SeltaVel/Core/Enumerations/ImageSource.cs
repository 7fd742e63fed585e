/*
 * Two named values, LocalGameResource and WebSource, with ordinals 0 and 1.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum ImageSource
    {
        LocalGameResource,
        WebSource
    }
}
