/*
 * Builds a Unity material for one of the game's shaders from up to nine optional texture importers
 * and a set of scalar settings. Callers assign whichever importer properties they have and then
 * call GenerateMaterial. It finds the shader by name, assigns each texture that is available at
 * that moment, and then writes the highlight colour and the float settings. A texture that is
 * still loading when the material is made is left out, so the material keeps the shader's default
 * for that property.
 */
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.ResourceAccess.Async.Textures;
using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Materials
{
    /// <summary>
    /// Makes a material of one of the game's shaders from a set of textures (any may be missing) and scalars.
    /// </summary>
    public class MaterialCreator
    {
        public ITexImporter Color { get; set; }

        public ITexImporter Normal { get; set; }

        public ITexImporter Paint { get; set; }

        public ITexImporter Damage { get; set; }

        public ITexImporter Parallax { get; set; }

        public ITexImporter Ao { get; set; }

        public ITexImporter Metallic { get; set; }

        public ITexImporter Smoothness { get; set; }

        public ITexImporter Emission { get; set; }

        public Material GenerateMaterial(ShaderType shader, bool remapUvs, Color highlight, float heightScalar, float occlusionScalar, float bumpScalar, float textureScale, float metallicScalar, float smoothnessScalar)
        {
            // The enum value's name is appended to the prefix, so a ShaderType member named X
            // looks up the shader "SeltaVel/X".
            Material material = new Material(Shader.Find("SeltaVel/" + shader));
            SetTexture(material, "_MainTex", Color);
            SetTexture(material, "_BumpMap", Normal);
            SetTexture(material, "_PaintMap", Paint);
            SetTexture(material, "_DamageMap", Damage);
            SetTexture(material, "_ParallaxMap", Parallax);
            SetTexture(material, "_OcclusionMap", Ao);
            SetTexture(material, "_MetallicGlossMap", Metallic);
            SetTexture(material, "_SmoothnessMap", Smoothness);
            SetTexture(material, "_EmissionMap", Emission);
            material.SetColor("_Color", highlight);
            // Shader properties have no bool type, so the flag is sent as 1 or 0.
            material.SetFloat("_RemapUvs", remapUvs ? 1f : 0f);
            material.SetFloat("_Parallax", heightScalar);
            material.SetFloat("_OcclusionStrength", occlusionScalar);
            material.SetFloat("_BumpScale", bumpScalar);
            material.SetFloat("_TextureScale", textureScale);
            material.SetFloat("_Metallic", metallicScalar);
            material.SetFloat("_Glossiness", smoothnessScalar);
            return material;
        }

        private static void SetTexture(Material material, string property, ITexImporter importer)
        {
            // A null importer and an importer whose texture is not ready yet, such as
            // TexImportResourcesAsync before its request is done, both give null here.
            Texture2D texture = importer?.GetTexture();
            // Skipping the call when the texture is null keeps the shader's default texture,
            // rather than setting the property to nothing.
            if (texture != null)
            {
                material.SetTexture(property, texture);
            }
        }
    }
}
