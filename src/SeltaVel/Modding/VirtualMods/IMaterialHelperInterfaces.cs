/*
 * Chains material settings in a fixed order, each call returning the next step's interface:
 * NormalScale, HeightScale, AoScale, MetalScale, SmoothnessScale, then a texture scale, after
 * which IsTriplanar may repeat before Done returns the MaterialDefinition.
 */
using SeltaVel.Modding.Types;
using UnityEngine;

namespace SeltaVel.Modding.VirtualMods
{
    public interface ISmoothness
    {
        ITextureScale SmoothnessScale(float f);
    }

    public interface ITextureScale
    {
        IDone SetTextureScale(float f);


        IDone TextureScaleUnity();
    }

    public interface IMetal
    {
        ISmoothness MetalScale(float f);
    }

    public interface INormal
    {
        IHeight NormalScale(float f);
    }

    public interface IHeight
    {
        IAo HeightScale(float f);
    }

    public interface IAo
    {
        IMetal AoScale(float f);
    }

    public interface IDone
    {
        IDone IsTriplanar();


        MaterialDefinition Done();
    }
}
