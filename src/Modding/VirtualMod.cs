/*
 * Defines a mod assembled through code: subclasses supply a name and a core flag, and the
 * constructor derives the mod directory and header from them. Helper methods register texture and
 * material definitions in the inherited containers. After loading, PostLoadInitiate hands the
 * header's mod directory and a linker to every container.
 */
using System;
using System.IO;
using static SeltaVel.Core.Constants.Get;
using SeltaVel.Core.Id;
using SeltaVel.Modding.Containers;
using SeltaVel.Modding.Types;
using SeltaVel.Modding.VirtualMods;

namespace SeltaVel.Modding
{
    public abstract class VirtualMod : AssetHolder, IVirtualMod, IModification
    {
        public abstract string ModName { get; }

        public abstract bool Core { get; }

        protected VirtualMod()
        {
            string path = "";
            // Core mods resolve under the core mod directory and others under the general mod
            // directory. In both cases the name is prefixed with "/" before the lookup.
            if (Core)
            {
                path = PermanentPaths.GetSpecificCoreModDir("/" + ModName).ToString();
            }
            else
            {
                path = PermanentPaths.GetSpecificModDir("/" + ModName).ToString();
            }

            ConfigureDirectory(path);
            // The header receives the same path that was just configured as the directory.
            Header = new ModificationHeader(ModName, path);
        }

        public void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
        {

            // Each container in TypeDictionary receives ModDirectoryWithSlash from the header,
            // plus the shared linker.
            foreach (IComponentContainer container in TypeDictionary.Values)
            {
                container.PostLoadInitiate(Header.ModDirectoryWithSlash, linker);
            }
        }

        /// <summary>
        /// Registers the texture in Textures and returns it so callers can read its ComponentId.
        /// </summary>
        public TextureDefinition AddTexture(ComponentId id, ModSource source, string filename)
        {
            var item = new TextureDefinition
            {
                ComponentId = id,
                FilenameOrUrl = filename,
                Source = source
            };

            Textures.AddComponent(item);
            return item;
        }

        /// <summary>
        /// Sets each of the six texture references from the given ids, registers the material in
        /// Materials, and returns a MaterialCustomiser wrapping it.
        /// </summary>
        public MaterialCustomiser AddMaterial(ComponentId id, ComponentId baseColor, ComponentId normal, ComponentId height, ComponentId ao, ComponentId metal, ComponentId smoothness)
        {
            var item = new MaterialDefinition
            {
                ComponentId = id
            };
            item.ColorTextureReference.Set(baseColor);
            item.BumpTextureReference.Set(normal);
            item.HeightReference.Set(height);
            item.AoReference.Set(ao);
            item.MetallicReference.Set(metal);
            item.RoughnessReference.Set(smoothness);
            Materials.AddComponent(item);
            return new MaterialCustomiser(item);
        }

        /// <summary>
        /// Registers six textures, each with a fresh GUID-based id and a fixed file name under
        /// root. For example, root "mat" with ext ".png" gives "mat/T_Normal.png", using the
        /// platform separator. The material is then built from those ids by the other overload.
        /// </summary>
        public MaterialCustomiser AddMaterial(ComponentId materialId, ModSource source, string root, string ext = "")
        {
            TextureDefinition baseColor = AddTexture(new ComponentId("Base_Color", Guid.NewGuid()), source, Path.Combine(root, "T_Base_Color" + ext));
            TextureDefinition normal = AddTexture(new ComponentId("Normal", Guid.NewGuid()), source, Path.Combine(root, "T_Normal" + ext));
            TextureDefinition height = AddTexture(new ComponentId("Height", Guid.NewGuid()), source, Path.Combine(root, "T_Height" + ext));
            TextureDefinition ao = AddTexture(new ComponentId("AO", Guid.NewGuid()), source, Path.Combine(root, "T_Ambient_Occlusion" + ext));
            TextureDefinition metal = AddTexture(new ComponentId("Metal", Guid.NewGuid()), source, Path.Combine(root, "T_Metal" + ext));
            TextureDefinition smoothness = AddTexture(new ComponentId("Smoothness", Guid.NewGuid()), source, Path.Combine(root, "T_Smoothness" + ext));
            return AddMaterial(materialId, baseColor.ComponentId, normal.ComponentId, height.ComponentId, ao.ComponentId, metal.ComponentId, smoothness.ComponentId);
        }

        public void DeleteUnusedAssets()
        {
        }
        /// <summary>
        /// Get-only, so it is assigned only in the constructor.
        /// </summary>
        public ModificationHeader Header { get; }

        public void Save() { }
    }
}
