/*
 * Describes a mod-defined material through ten component references (nine textures and a preview
 * mesh), colors, scalars, a shader choice and two flags, plus a built Material that is not
 * serialized. GuiEditor draws editors for these values and can call Flush or open a preview.
 * PostLoadInitiate registers every reference with the linker after loading. Flush resolves each
 * texture reference through GetTexImporter and hands the results to MaterialCreator. Material is
 * assigned only in Flush, outside unit testing, so edits made in GuiEditor do not reach Material
 * until Flush runs.
 */
using SeltaVel.Core.Constants;
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.Id;
using SeltaVel.Core.ResourceAccess.Async.Materials;
using SeltaVel.Core.ResourceAccess.Async.Textures;
using SeltaVel.Core.Unity;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using static SeltaVel.Modding.Helper.ModdingDropDowns;
using SeltaVel.Modding.Ui;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Types
{
  public class MaterialDefinition : ModComponentAbstract
  {
    /// <summary>
    /// Shared by every instance; supplies the labels and tooltips drawn in GuiEditor.
    /// </summary>
    public static ILocFile _locFile = Loc.GetFile("Modding_Types_MaterialDefinition");

    /// <summary>
    /// Left out of JSON; rebuilt by Flush from the serialized references and values.
    /// </summary>
    [JsonIgnore]
    public Material Material { get; private set; }

    public bool Instanced { get; set; }

    public ViewDistanceLayer ViewDistanceLayer { get; set; }

    public bool RemapUvsInChunkMesh { get; set; }

    /// <summary>
    /// Each reference is created in the constructor, edited in GuiEditor, registered in
    /// PostLoadInitiate and, for textures, resolved in Flush; the private setter means editors
    /// change the contained reference rather than replace the object.
    /// </summary>
    public ReferenceToComponentId ColorTextureReference { get; private set; }

    public ReferenceToComponentId BumpTextureReference { get; private set; }

    public ReferenceToComponentId DamageTextureReference { get; private set; }

    public ReferenceToComponentId AoReference { get; private set; }

    public ReferenceToComponentId PaintTextureReference { get; private set; }

    /// <summary>
    /// Passed to MaterialCreator as the Parallax texture in the full branch of Flush.
    /// </summary>
    public ReferenceToComponentId HeightReference { get; private set; }

    public ReferenceToComponentId MetallicReference { get; private set; }

    /// <summary>
    /// Edited under the smoothness label and passed as the Smoothness texture in Flush.
    /// </summary>
    public ReferenceToComponentId RoughnessReference { get; private set; }

    public ReferenceToComponentId EmissionReference { get; private set; }

    /// <summary>
    /// Flush never reads this; it is edited next to the Preview button in GuiEditor.
    /// </summary>
    public ReferenceToComponentId PreviewMeshReference { get; private set; }

    public Color SpecularColor { get; set; }

    public Color HighlightColor { get; set; }

    public Color ShadowColor { get; set; }

    public float Shininess { get; set; }

    public float HeightScalar { get; set; }

    public float OcculsionScalar { get; set; }

    public float BumpScalar { get; set; }

    public float TextureScale { get; set; }

    public float MetallicScalar { get; set; }

    public float SmoothnessScalar { get; set; }

    /// <summary>
    /// Starts as matDef; Flush swaps matDef for normalLit when simple shaders are forced.
    /// </summary>
    public ShaderType ShaderType { get; set; }

    /// <summary>
    /// Every reference is created here, so GuiEditor, PostLoadInitiate and GetTexImporter can
    /// dereference them without null checks. Scalars start inside the ranges GuiEditor clamps to:
    /// 0.5 for height, occlusion and bump, and 1 for texture scale, metallic and smoothness.
    /// </summary>
    public MaterialDefinition()
    {
      this.ColorTextureReference = new ReferenceToComponentId();
      this.BumpTextureReference = new ReferenceToComponentId();
      this.AoReference = new ReferenceToComponentId();
      this.PaintTextureReference = new ReferenceToComponentId();
      this.PreviewMeshReference = new ReferenceToComponentId();
      this.DamageTextureReference = new ReferenceToComponentId();
      this.HeightReference = new ReferenceToComponentId();
      this.MetallicReference = new ReferenceToComponentId();
      this.RoughnessReference = new ReferenceToComponentId();
      this.EmissionReference = new ReferenceToComponentId();
      this.ShaderType = ShaderType.matDef;
      this.HighlightColor = Color.white;
      this.HeightScalar = 0.5f;
      this.OcculsionScalar = 0.5f;
      this.BumpScalar = 0.5f;
      this.TextureScale = 1f;
      this.MetallicScalar = 1f;
      this.SmoothnessScalar = 1f;
    }

    /// <summary>
    /// Draws the base fields first, then this material's own ID, then one ID field per reference,
    /// each given a setter lambda and a clear lambda that act on the contained reference.
    /// </summary>
    public override void GuiEditor()
    {
      base.GuiEditor();
      // No setter is passed, so this material's own ID is shown for copying only.
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MaterialReference", "Material Reference", true), this.ComponentId, true, null, new ToolTip(_locFile.Get("Display_MaterialReference_Tip", "Copy and paste this into an item definition to apply this material to the item.", true), 200f), null);
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_ColorMapTextureId", "Color map texture ID", true), this.ColorTextureReference.Reference, false, t => this.ColorTextureReference.Reference = t, new ToolTip(_locFile.Get("Display_ColorMapTextureId_Tip", "The identifier of the color map texture you want to use", true), 200f), () => this.ColorTextureReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_BumpMapTextureId", "Bump map texture ID", true), this.BumpTextureReference.Reference, false, t => this.BumpTextureReference.Reference = t, new ToolTip(_locFile.Get("Display_BumpMapTextureId_Tip", "The identifier of the bump map texture you want to use", true), 200f), () => this.BumpTextureReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_AmbientOcculsionMapTextureId", "Ambient occlusion map texture ID", true), this.AoReference.Reference, false, t => this.AoReference.Reference = t, new ToolTip(_locFile.Get("Display_AmbientOcculsionMapTextureId_Tip", "The identifier of the ambient occlusion map.", true), 200f), () => this.AoReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_PaintMapTextureId", "Paint map texture ID", true), this.PaintTextureReference.Reference, false, t => this.PaintTextureReference.Reference = t, new ToolTip(_locFile.Get("Display_PaintMapTextureId_Tip", "The identifier of the paint map texture you want to use", true), 200f), () => this.PaintTextureReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_HeightMapTextureId", "Height map texture ID", true), this.HeightReference.Reference, false, t => this.HeightReference.Reference = t, new ToolTip(_locFile.Get("Display_HeightMapTextureId_Tip", "The height map reference", true), 200f), () => this.HeightReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_DamageTextureId", "Damage texture ID", true), this.DamageTextureReference.Reference, false, t => this.DamageTextureReference.Reference = t, new ToolTip(_locFile.Get("Display_DamageTextureId_Tip", "The identifier of the damage texture map you want to use", true), 200f), () => this.DamageTextureReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MetallicTextureId", "Metallic texture ID", true), this.MetallicReference.Reference, false, t => this.MetallicReference.Reference = t, new ToolTip(_locFile.Get("Display_MetallicTextureId_Tip", "The identifier of the metallic texture map you want to use", true), 200f), () => this.MetallicReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_SmoothnessTextureId", "Smoothness texture ID", true), this.RoughnessReference.Reference, false, t => this.RoughnessReference.Reference = t, new ToolTip(_locFile.Get("Display_SmoothnessTextureId_Tip", "The identifier of the smoothness texture map you want to use", true), 200f), () => this.RoughnessReference.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_EmissionTextureId", "Emission texture ID", true), this.EmissionReference.Reference, false, t => this.EmissionReference.Reference = t, new ToolTip(_locFile.Get("Display_EmissionTextureId_Tip", "The identifier of the emission texture map you want to use", true), 200f), () => this.EmissionReference.ClearReference());
      // The button only opens a color popup; HighlightColor changes when the popup invokes its
      // callback.
      if (MapEditorGuiCommon.ColorEditButton(_locFile.Get("Button_HighlightColor", "Highlight Color", true), new ToolTip(_locFile.Get("Button_HighlightColor_Tip", "The highlight color (main color)", true), 200f), this.HighlightColor, false))
        GuiPopUp.Instance.Add(new PopupColor(_locFile.Get("Popup_HighlightColor", "Highlight color", true), this.HighlightColor, c => this.HighlightColor = c, false, null));
      // Each scalar editor steps by 0.01 per press, passes 0.1 to ReturnIfSuccess for typed text,
      // and supplies a clamp; for example a value of 1.00 plus one step is 1.01, which this clamp
      // returns as 1.00.
      MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_HeightScalar", "Height Scalar", true), this.HeightScalar, 2, t => t -= 0.01f, t => t += 0.01f, s => s.ReturnIfSuccess(0.1f), t => Mathf.Clamp(t, 0.01f, 1f), t => this.HeightScalar = t, new ToolTip(_locFile.Get("Option_HeightScalar_Tip", "Scale the height", true), 200f), false);
      MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_OcculsionScalar", "Occlusion Scalar", true), this.OcculsionScalar, 2, t => t -= 0.01f, t => t += 0.01f, s => s.ReturnIfSuccess(0.1f), t => Mathf.Clamp(t, 0.01f, 1f), t => this.OcculsionScalar = t, new ToolTip(_locFile.Get("Option_OcculsionScalar_Tip", "Scale the ambient occlusion", true), 200f), false);
      MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_NormalScalar", "Normal Scalar", true), this.BumpScalar, 2, t => t -= 0.01f, t => t += 0.01f, s => s.ReturnIfSuccess(0.1f), t => Mathf.Clamp(t, 0.01f, 1f), t => this.BumpScalar = t, new ToolTip(_locFile.Get("Option_NormalScalar_Tip", "Scale the bump / normal mapping occlusion", true), 200f), false);
      MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_TextureScale", "Texture Scale", true), this.TextureScale, 2, t => t -= 0.01f, t => t += 0.01f, s => s.ReturnIfSuccess(0.1f), t => Mathf.Clamp(t, 0.01f, 1f), t => this.TextureScale = t, new ToolTip(_locFile.Get("Option_TextureScale_Tip", "Scale the display of all textures", true), 200f), false);
      // Metallic and smoothness accept up to 2, unlike the four scalars above, whose upper limit
      // is 1.
      MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_MetallicScale", "Metallic Scale", true), this.MetallicScalar, 2, t => t -= 0.01f, t => t += 0.01f, s => s.ReturnIfSuccess(0.1f), t => Mathf.Clamp(t, 0.01f, 2f), t => this.MetallicScalar = t, new ToolTip(_locFile.Get("Option_MetallicScale_Tip", "Scale the metallic nature map", true), 200f), false);
      MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_SmoothnessScale", "Smoothness Scale", true), this.SmoothnessScalar, 2, t => t -= 0.01f, t => t += 0.01f, s => s.ReturnIfSuccess(0.1f), t => Mathf.Clamp(t, 0.01f, 2f), t => this.SmoothnessScalar = t, new ToolTip(_locFile.Get("Option_SmoothnessScale_Tip", "Scale smoothness map", true), 200f), false);
      // Each bool editor returns the possibly changed value, which is stored straight back.
      this.RemapUvsInChunkMesh = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_RemapUvsInChunk", "Remap UVs in chunk", true), this.RemapUvsInChunkMesh, new ToolTip(_locFile.Get("Toggle_RemapUvsInChunk_Tip", "For seemless tiling (usually structual) materials this can be set to true.", true), 200f));
      this.Instanced = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_Instanced", "Is instanced", true), this.Instanced, new ToolTip(_locFile.Get("Toggle_Instanced_Tip", "Materials with camo are instanced, toggle this true to make sure they load in first and are ready for when things start spawning.", true), 200f));
      // The first lambda marks the current shader in the dropdown; the second stores the picked
      // one.
      DDM_ShaderSelection.List(t => this.ShaderType == t, t => this.ShaderType = t);
      // Rebuilds Material from the current values; without a Flush, edits stay out of Material.
      if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_Flush", "Flush", true), new ToolTip(_locFile.Get("Button_Flush_Tip", "Apply these changes to the material", true), 200f)))
        this.Flush();
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_PreviewMeshReference", "Preview mesh reference", true), this.PreviewMeshReference.Reference, false, t => this.PreviewMeshReference.Reference = t, new ToolTip(_locFile.Get("Display_PreviewMeshReference_Tip", "Set a mesh reference to be used during the preview", true), 200f), () => this.PreviewMeshReference.ClearReference());
      // Returns early unless pressed, so a previewer is created only on a press and receives this
      // definition itself.
      if (!MapEditorGuiCommon.StandardButton(_locFile.Get("Button_Preview", "Preview", true), new ToolTip(_locFile.Get("Button_Preview_Tip", "Preview the mesh using the mesh preview provided", true), 200f)))
        return;
      new MaterialPreviewer().ActivateGui(this, GuiActivateType.drill);
    }

    /// <summary>
    /// Registers all ten references, the preview mesh included, after the base setup; any new
    /// reference property needs a matching call here to be linked.
    /// </summary>
    public override void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
    {
      base.PostLoadInitiate(linker);
      linker.AddReferenceToComponent(this.ColorTextureReference);
      linker.AddReferenceToComponent(this.BumpTextureReference);
      linker.AddReferenceToComponent(this.AoReference);
      linker.AddReferenceToComponent(this.PaintTextureReference);
      linker.AddReferenceToComponent(this.PreviewMeshReference);
      linker.AddReferenceToComponent(this.DamageTextureReference);
      linker.AddReferenceToComponent(this.HeightReference);
      linker.AddReferenceToComponent(this.MetallicReference);
      linker.AddReferenceToComponent(this.RoughnessReference);
      linker.AddReferenceToComponent(this.EmissionReference);
    }

    /// <summary>
    /// Builds Material from the resolved textures; which textures are read depends on the profile's
    /// simple-shader setting.
    /// </summary>
    public override void Flush()
    {
      // With simple shaders forced, only the color, normal and paint textures are resolved; the
      // damage, height, AO, metallic, smoothness and emission references are ignored.
      if (ProfileManager.Instance.GetModule<MAdvGraphics>().ForceSimpleShaders)
      {
        MaterialCreator materialCreator = new MaterialCreator()
        {
          Color = GetTexImporter(this.ColorTextureReference),
          Normal = GetTexImporter(this.BumpTextureReference),
          Paint = GetTexImporter(this.PaintTextureReference)
        };
        ShaderType shaderType = this.ShaderType;
        float textureScale = this.TextureScale;
        // The swap happens only in this branch: a definition left at the default matDef builds
        // with normalLit under simple shaders but with matDef otherwise.
        if (shaderType == ShaderType.matDef)
          shaderType = ShaderType.normalLit;
        // In unit tests the importers are still resolved but no material is generated, so Material
        // keeps its previous value.
        if (Get.IsUnitTesting)
          return;
        this.Material = materialCreator.GenerateMaterial(shaderType, this.RemapUvsInChunkMesh, this.HighlightColor, this.HeightScalar, this.OcculsionScalar, this.BumpScalar, textureScale, this.MetallicScalar, this.SmoothnessScalar);
      }
      else
      {
        // Full path: all nine texture references are resolved, with height feeding Parallax and
        // the roughness reference feeding Smoothness.
        MaterialCreator materialCreator = new MaterialCreator()
        {
          Color = GetTexImporter(this.ColorTextureReference),
          Normal = GetTexImporter(this.BumpTextureReference),
          Paint = GetTexImporter(this.PaintTextureReference),
          Damage = GetTexImporter(this.DamageTextureReference),
          Parallax = GetTexImporter(this.HeightReference),
          Ao = GetTexImporter(this.AoReference),
          Metallic = GetTexImporter(this.MetallicReference),
          Smoothness = GetTexImporter(this.RoughnessReference),
          Emission = GetTexImporter(this.EmissionReference)
        };
        if (Get.IsUnitTesting)
          return;
        this.Material = materialCreator.GenerateMaterial(this.ShaderType, this.RemapUvsInChunkMesh, this.HighlightColor, this.HeightScalar, this.OcculsionScalar, this.BumpScalar, this.TextureScale, this.MetallicScalar, this.SmoothnessScalar);
      }
    }

    /// <summary>
    /// Returns the loaded texture of the referenced TextureDefinition, or null when the reference
    /// is invalid, no texture definition has that ID, or its Texture is null; that slot of
    /// MaterialCreator then stays null.
    /// </summary>
    public static ITexImporter GetTexImporter(ReferenceToComponentId reference)
    {
      if (reference.IsValidReference)
      {
        bool found;
        // The result is only read when found is true, and its Texture is checked for null before
        // it is returned.
        TextureDefinition textureDefinition = Configured.i.Get<Containers.Textures>().Find(reference.Reference, out found);
        if (found && textureDefinition.Texture != null)
          return textureDefinition.Texture;
      }
      return null;
    }
  }
}
