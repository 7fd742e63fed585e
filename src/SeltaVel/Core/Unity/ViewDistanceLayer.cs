namespace SeltaVel.Core.Unity
{
    /// <summary>
    /// The view distance layer of a material (kept with the material's settings).
    /// </summary>
    public enum ViewDistanceLayer
    {
    }
}
