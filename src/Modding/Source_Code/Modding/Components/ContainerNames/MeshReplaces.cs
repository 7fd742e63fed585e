/*
 * Holds mesh replacement definitions, read from ".meshreplace" files in "Mesh Replacements"; each
 * one pairs a mesh Guid to replace with a Guid to replace it with. RunReplacements takes the
 * Meshes container from the shared type dictionary and passes each pair to its Replace through the
 * linker, so a Meshes container must be present there. As in the sibling containers, the localised
 * section title and tooltip are assigned later by a main-thread callback.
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
	public class MeshReplaces : AbstractContainer<MeshReplaceDefinition>
	{
		static MeshReplaces()
		{
			_locFile = Loc.GetFile("Modding_Containers_MeshReplaces");
		}

		public MeshReplaces(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "Mesh Replacements";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".meshreplace";
			}
		}

		public override IModComponent AddNew()
		{
			MeshReplaceDefinition meshReplaceDefinition = new MeshReplaceDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(meshReplaceDefinition);
			return meshReplaceDefinition;
		}

		/// <summary>
		/// Every definition is applied, in the order of Components. If two definitions target the
		/// same Guid, the later one's call runs last.
		/// </summary>
		public override void RunReplacements(IDictionaryOfTypedTypes<IComponentContainer> types, ConfigurationManagerComponentLinker linker)
		{
			Meshes meshes = types.Get<Meshes>();
			foreach (MeshReplaceDefinition component in base.Components)
			{
				meshes.Replace(linker, component.GuidToReplace.Reference.Guid, component.GuidToReplaceWith.Reference.Guid);
			}
		}

		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_MeshReplacements", "Mesh replacements", true), new ToolTip(_locFile.Get("Section_MeshReplacements_Tip", "Tell a mesh to be replaced by another mesh.", true), 200f));
			}

			public MeshReplaces _this;
		}
	}
}
