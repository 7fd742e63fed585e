/*
 * Acts as a fluent builder that writes scale settings into a stored material definition. Each step
 * returns the interface for the next step, so calls run in a fixed order: normal, height, ambient
 * occlusion, metal, smoothness, texture scale, then Done. IsTriplanar skips straight to Done.
 * Every step changes the definition it was given and returns this same object.
 */
using SeltaVel.Modding.Types;

namespace SeltaVel.Modding.VirtualMods
{
    public class MaterialCustomiser : INormal, IHeight, IAo, IMetal, ISmoothness, IDone, ITextureScale
    {
        private readonly MaterialDefinition _material;

        public MaterialCustomiser(MaterialDefinition material)
        {
            _material = material;
        }

        /// <summary>
        /// Public entry point of the chain. The later steps are explicit interface implementations,
        /// so they can only be called through the returned interfaces.
        /// </summary>
        public IHeight NormalScale(float f)
        {
            _material.BumpScalar = f;
            return this;
        }

        IAo IHeight.HeightScale(float f)
        {
            _material.HeightScalar = f;
            return this;
        }

        IMetal IAo.AoScale(float f)
        {
            _material.OcculsionScalar = f;
            return this;
        }

        ISmoothness IMetal.MetalScale(float f)
        {
            _material.MetallicScalar = f;
            return this;
        }

        ITextureScale ISmoothness.SmoothnessScale(float f)
        {
            _material.SmoothnessScalar = f;
            return this;
        }

        /// <summary>
        /// Sets the definition to remap UVs in chunk meshes and goes straight to Done, leaving
        /// every scale it did not set unchanged.
        /// </summary>
        public IDone IsTriplanar()
        {
            _material.RemapUvsInChunkMesh = true;
            return this;
        }

        /// <summary>
        /// Ends the chain by returning the stored definition with all the values set so far.
        /// </summary>
        MaterialDefinition IDone.Done()
        {
            return _material;
        }

        IDone ITextureScale.SetTextureScale(float f)
        {
            _material.TextureScale = f;
            return this;
        }

        IDone ITextureScale.TextureScaleUnity()
        {
            // Equivalent to SetTextureScale(1f).
            _material.TextureScale = 1f;
            return this;
        }
    }
}
