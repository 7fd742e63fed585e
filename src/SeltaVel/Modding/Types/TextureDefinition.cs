/*
 * Describes a mod texture: a file in the mod's assets folder or a Resources path. Flags set
 * whether to load it, whether to defer loading until needed and whether it is instanced, plus an
 * optional hashtag for lookup. Flush picks the ITexImporter that Texture holds from those
 * settings. The editor shows the current texture and lets the user change the settings and flush
 * again.
 */
using System.IO;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Id;
using SeltaVel.Core.ResourceAccess.Async.Textures;
using SeltaVel.Core.Threading;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Helper;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Types
{
	public class TextureDefinition : ModComponentAbstract
	{
		public static ILocFile _locFile;

		static TextureDefinition()
		{
			_locFile = Loc.GetFile("Modding_Types_TextureDefinition");
		}

		public string FilenameOrUrl { get; set; }

		public ModSource Source { get; set; }

		/// <summary>
		/// Set to false if for some reason the images should not be loaded.
		/// </summary>
		public bool LoadIt { get; set; }

		public bool WaitUntilRequired { get; set; }

		/// <summary>
		/// Not serialised, and null until the first Flush, which is why the editor reads it with
		/// the null-conditional operator.
		/// </summary>
		[JsonIgnore]
		public ITexImporter Texture { get; private set; }

		public bool Instanced { get; set; }

		public string HashTag { get; set; } = "";

		public TextureDefinition()
		{
			this.FilenameOrUrl = _locFile.Get("String_Filename", "Filename or URL goes here", true);
			this.Source = ModSource.File;
			// LoadIt starts true; WaitUntilRequired and Instanced start false.
			this.LoadIt = true;
		}

		public override void TagUsedFiles(AssetDeleter deleter)
		{
			deleter.DontDelete(this.FilenameOrUrl, "An texture");
		}

		/// <summary>
		/// Checks run in order: unit testing, then LoadIt, then ModBootSettings.LoadTextures, then
		/// Source. Example: Source File, WaitUntilRequired true and hull.png present in the assets
		/// folder give a TexImportExternalDelayed; the same settings with no such file give a
		/// TexImportFake.
		/// </summary>
		public override void Flush()
		{
			if (Get.IsUnitTesting)
			{
				this.Texture = new TexImportUnitTest();
				return;
			}
			if (!this.LoadIt)
			{
				this.Texture = new TexImportFake();
				return;
			}
			// With texture loading on but a Source that is neither File nor Resources, Texture is
			// left unchanged.
			if (ModBootSettings.LoadTextures)
			{
				if (this.Source == ModSource.File)
				{
					string path = Path.Combine(this.AssetsFolderWithSlash, this.FilenameOrUrl);
					if (File.Exists(path))
					{
						// The previous importer is destroyed before it is replaced by one for the
						// new path.
						ITexImporter texture = this.Texture;
						if (texture != null)
						{
							texture.Destroy();
						}
						if (!this.WaitUntilRequired)
						{
							this.Texture = new TexImportExternal(path);
						}
						else
						{
							this.Texture = new TexImportExternalDelayed(path);
						}
						return;
					}
					this.Texture = new TexImportFake();
					return;
				}
				else if (this.Source == ModSource.Resources)
				{
					// FilenameOrUrl is passed unchanged as the resource path, and Instanced is
					// passed only to the non-delayed importer.
					if (!this.WaitUntilRequired)
					{
						this.Texture = new TexImportResourcesAsync(this.FilenameOrUrl, this.Instanced);
					}
					else
					{
						this.Texture = new TexImportResourcesDelayed(this.FilenameOrUrl);
					}
					return;
				}
			}
			else
			{
				this.Texture = new TexImportFake();
			}
		}

		public override void GuiEditor()
		{
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_Identifier", "Identifier", true), this.ComponentId, true, null, new ToolTip(_locFile.Get("Display_Identifier_Tip", "The unique identifier for this texture. Copy and paste it into a material to create a working material.", true), 200f), null);
			base.GuiEditor();
			this.FilenameOrUrl = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Filename&Extension", "Filename&Extension or Url", true), this.FilenameOrUrl, new ToolTip(_locFile.Get("Input_Filename&Extension_Tip", "Set the filename (if in filename mode) or URL (if in url mode) of the texture. Literally just the filename and extension- no path information needed", true), 200f));
			ModdingDropDowns.DDM_ModSourceTextures.List((ModSource t) => t == this.Source, delegate(ModSource t)
			{
				this.Source = t;
			});
			if (this.Texture?.GetTexture() != null)
			{
				GUILayout.Box(new GUIContent(_locFile.Get("Box_Texture", "Texture", true), this.Texture.GetTexture()), R_Ui.SO_MapEditor.Get().STYLE_Texture);
			}
			this.LoadIt = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_IsRequired", "Is required and will be loaded", true), this.LoadIt, new ToolTip(_locFile.Get("Toggle_IsRequired_Tip", "Untick if you don't want to bother loading it", true), 200f));
			this.WaitUntilRequired = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_Wait", "Wait until needed?", true), this.WaitUntilRequired, new ToolTip(_locFile.Get("Toggle_Wait_Tip", "Tick if you want to load the texture at the point it is required, not on initialisation of the game.", true), 200f));
			this.HashTag = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Hashtag", "HashTag", true), this.HashTag, new ToolTip(_locFile.Get("Input_Hashtag_Tip", "Put a hashtag here so that the projector and poster holder can use the image easily. No need to include the hash. An example would be MapOfNeter for a chart table.", true), 200f));
			this.Instanced = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_Instanced", "Is instanced", true), this.Instanced, new ToolTip(_locFile.Get("Toggle_Instanced_Tip", "Materials with camo are instanced, toggle this true to make sure they load in first and are ready for when things start spawning.", true), 200f));
			// Flush reruns the whole selection, so changes to source or flags take effect only
			// after pressing this or after another Flush.
			if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_Flush", "Flush", true), new ToolTip(_locFile.Get("Button_Flush_Tip", "Reload the image from the path it is currently at", true), 200f)))
			{
				this.Flush();
			}
		}

		public bool HashTagMatches(string hashTag)
		{
			// An empty HashTag never matches. Matching ignores case using invariant rules, so
			// MapOfNeter matches mapofneter, and a null argument never matches a set tag.
			return !string.IsNullOrEmpty(this.HashTag) && string.Equals(hashTag, this.HashTag, System.StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
