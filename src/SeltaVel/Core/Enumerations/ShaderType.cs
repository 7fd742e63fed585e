/*
 * Six named values, matDef through Glass, with default ordinals 0 to 5.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum ShaderType
    {
        matDef,
        normalLit,
        FullBlock,
        SimpleBlock,
        GlassBlock,
        Glass
    }
}
