/*
 * Defines a placeable object by pairing a mesh reference with a material reference and a
 * localisable display name. After load, both references are registered with the linker.
 * CreateObject instantiates an empty mesh-filter-and-renderer prefab copy and looks both ids up in
 * the configured mesh and material lists. It then fills in whichever are found, flushing the mesh
 * first if it has no Unity mesh yet.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SeltaVel.Core.Id;
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Core.Threading;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Types
{
	public class ObjectDefinition : ModComponentAbstract
	{
		public ObjectDefinition()
		{
			this.MeshReference = new ReferenceToComponentId();
			this.MaterialReference = new ReferenceToComponentId();
		}

		public static ILocFile _locFile;

		static ObjectDefinition()
		{
			_locFile = Loc.GetFile("Modding_Types_ObjectDefinition");
		}

		protected override void CalledOnDeserialise()
		{
			base.CalledOnDeserialise();
			// A display name not worth scraping falls back to the component name.
			if (!this.DisplayName.WorthScraping)
			{
				this.DisplayName.ScrapableEnglish = this.ComponentId.Name;
			}
		}

		public LocalStringScraped DisplayName { get; set; } = new LocalStringScraped("");

		public ReferenceToComponentId MeshReference { get; set; }

		public ReferenceToComponentId MaterialReference { get; set; }

		public override void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
		{
			base.PostLoadInitiate(linker);
			linker.AddReferenceToComponent(this.MeshReference);
			linker.AddReferenceToComponent(this.MaterialReference);
		}

		public override void GuiEditor()
		{
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_Identifier", "Identifier", true), this.ComponentId, true, null, new ToolTip(_locFile.Get("Display_Identifier_Tip", "The unique identifier for this object", true), 200f), null);
			base.GuiEditor();
			this.DisplayName.ScrapableEnglish = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_DisplayName", "Display Name", true), this.DisplayName.ScrapableEnglish, new ToolTip(_locFile.Get("Input_DisplayName_Tip", "The name as seen in game.", true), 200f));
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MeshReferenceId", "Mesh reference ID", true), this.MeshReference.Reference, true, delegate(ComponentId t)
			{
				this.MeshReference.Reference = t;
			}, new ToolTip(_locFile.Get("Display_MeshReferenceId_Tip", "The mesh reference", true), 200f), delegate()
			{
				this.MeshReference.ClearReference();
			});
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MaterialReferenceId", "Material reference ID", true), this.MaterialReference.Reference, true, delegate(ComponentId t)
			{
				this.MaterialReference.Reference = t;
			}, new ToolTip(_locFile.Get("Display_MaterialReferenceId_Tip", "The material reference", true), 200f), delegate()
			{
				this.MaterialReference.ClearReference();
			});
		}

		public GameObject CreateObject(List<Mesh> meshListToPaint)
		{
			GameObject gameObject = R_Core.EmptyMeshFilterWithRenderer.InstantiateACopy(Vector3.zero, Quaternion.identity, Vector3.zero, Quaternion.identity);
			MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
			MeshRenderer meshRenderer = gameObject.GetComponent<MeshRenderer>();
			bool found;
			// found is false when no mesh definition matches, and the filter's mesh is then left
			// untouched.
			MeshDefinition meshDefinition = Configured.i.Meshes.Find(this.MeshReference.Reference, out found);
			if (found)
			{
				// A definition with no loaded Unity mesh is flushed here and its tasks handed to
				// TaskThreadPool before sharedMesh is read.
				if (meshDefinition.SafeMesh.GetMesh() == null)
				{
					List<Task> tasks = new List<Task>();
					meshDefinition.Flush(tasks);
					new TaskThreadPool(tasks, true);
				}
				meshFilter.sharedMesh = meshDefinition.SafeMesh.GetMesh();
			}
			// found is reused for the material lookup; a missing material leaves the renderer's
			// material as it was.
			MaterialDefinition materialDefinition = Configured.i.Materials.Find(this.MaterialReference.Reference, out found);
			if (found)
			{
				meshRenderer.sharedMaterial = materialDefinition.Material;
			}
			if (meshListToPaint != null)
			{
				// Reading MeshFilter.mesh gives the filter its own copy of the shared mesh, so
				// meshes listed for painting can be changed without altering the MeshDefinition's
				// mesh.
				meshListToPaint.Add(meshFilter.mesh);
			}
			return gameObject;
		}
	}
}
