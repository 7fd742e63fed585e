/*
 * Holds texture replacement definitions, read from ".texturereplace" files in "Texture
 * Replacements"; each one pairs a texture Guid to replace with a replacement Guid. RunReplacements
 * takes the Textures container from the shared type dictionary and passes each usable pair to its
 * Replace through the linker, so a Textures container must be present there. The section title and
 * tooltip are set later by a main-thread callback.
 */
using System;
using System.Linq;
using SeltaVel.Core.Collections;
using SeltaVel.Core.Id;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
	public class TextureReplaces : AbstractContainer<TextureReplaceDefinition>
	{
		static TextureReplaces()
		{
			_locFile = Loc.GetFile("Modding_Containers_TextureReplaces");
		}

		public TextureReplaces(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
		{
			GameEvents.Callbacks.DispatchToMainThread(new UiCallback
			{
				_this = this
			});
		}

		protected override string DirName
		{
			get
			{
				return "Texture Replacements";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".texturereplace";
			}
		}

		public override IModComponent AddNew()
		{
			TextureReplaceDefinition textureReplaceDefinition = new TextureReplaceDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(textureReplaceDefinition);
			return textureReplaceDefinition;
		}

		/// <summary>
		/// Only definitions whose GuidToReplaceWith is a valid reference are applied; GuidToReplace
		/// is not filtered. For example, with three definitions where one replacement reference is
		/// invalid, Replace is called twice, in list order. The material and mesh replacement
		/// containers apply every entry.
		/// </summary>
		public override void RunReplacements(IDictionaryOfTypedTypes<IComponentContainer> types, ConfigurationManagerComponentLinker linker)
		{
			Textures textures = types.Get<Textures>();
			foreach (TextureReplaceDefinition textureReplaceDefinition in from t in base.Components
			where t.GuidToReplaceWith.IsValidReference
			select t)
			{
				textures.Replace(linker, textureReplaceDefinition.GuidToReplace.Reference.Guid, textureReplaceDefinition.GuidToReplaceWith.Reference.Guid);
			}
		}

		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_TextureReplacements", "Texture replacements", true), new ToolTip(_locFile.Get("Section_TextureReplacements_Tip", "Tell a texture to be replaced by another texture.", true), 200f));
			}

			public TextureReplaces _this;
		}
	}
}
