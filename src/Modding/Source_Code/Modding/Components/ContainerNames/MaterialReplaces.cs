/*
 * Holds material replacement definitions, read from ".materialreplace" files in "Material
 * Replacements"; each one names a material Guid to replace and a Guid to replace it with.
 * RunReplacements takes the Materials container from the shared type dictionary and asks it to
 * swap each pair through the linker, so a Materials container must be present in that dictionary
 * when it runs. UI text is set later by a main-thread callback.
 */
using System;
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
	public class MaterialReplaces : AbstractContainer<MaterialReplaceDefinition>
	{
		static MaterialReplaces()
		{
			_locFile = Loc.GetFile("Modding_Containers_MaterialReplaces");
		}

		public MaterialReplaces(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "Material Replacements";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".materialreplace";
			}
		}

		public override IModComponent AddNew()
		{
			MaterialReplaceDefinition materialReplaceDefinition = new MaterialReplaceDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(materialReplaceDefinition);
			return materialReplaceDefinition;
		}

		/// <summary>
		/// Pairs are passed to Materials.Replace in the order of Components. If two definitions
		/// target the same Guid, the later one's call runs last.
		/// </summary>
		public override void RunReplacements(IDictionaryOfTypedTypes<IComponentContainer> types, ConfigurationManagerComponentLinker linker)
		{
			Materials materials = types.Get<Materials>();
			foreach (MaterialReplaceDefinition component in base.Components)
			{
				// Both Guids are read through Reference.Guid on each definition.
				materials.Replace(linker, component.GuidToReplace.Reference.Guid, component.GuidToReplaceWith.Reference.Guid);
			}
		}

		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_MaterialReplacements", "Material Replacements", true), new ToolTip(_locFile.Get("Section_MaterialReplacements_Tip", "Tell a material to be replaced by another material.", true), 200f));
			}

			public MaterialReplaces _this;
		}
	}
}
