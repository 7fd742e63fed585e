/*
 * Describes a mod mesh: an .obj file in the mod's assets folder, with per-axis import scale, a
 * position offset and a default material reference used for previews. Flush builds an unstarted
 * Task that reads the file with ObjReader and stores the first converted mesh in SafeMesh, which
 * is not serialised. Callers such as the Reload button and ObjectDefinition.CreateObject run that
 * task list through TaskThreadPool. Before any load, SafeMesh is null until a main-thread callback
 * queued in the constructor sets a SafeMeshEmpty.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using SeltaVel.Core.AssetReadWrite.Obj;
using SeltaVel.Core.Help.Strings;
using SeltaVel.Core.Id;
using SeltaVel.Core.Threading;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Helper;
using SeltaVel.Modding.Ui;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Types
{
	public class MeshDefinition : ModComponentAbstract
	{
		public static ILocFile _locFile;

		static MeshDefinition()
		{
			_locFile = Loc.GetFile("Modding_Types_MeshDefinition");
		}

		public string FilenameOrUrl { get; set; }

		public ModSource Source { get; set; }

		[JsonIgnore]
		public ISafeMesh SafeMesh;

		public float XImportScaleFactor { get; set; } = 1f;

		public float YImportScaleFactor { get; set; } = 1f;

		public float ZImportScaleFactor { get; set; } = 1f;

		public MeshDefinition()
		{
			// Placeholder localised text; Flush queues a load only once this names a file that
			// exists in the assets folder.
			FilenameOrUrl = _locFile.Get("String_ObjFormat", "Filename or URL goes here. Must be .obj format.", true);
			Source = ModSource.File;
			DefaultMaterialForDisplayReference = new ReferenceToComponentId();
			// SafeMesh is set on the main thread by this callback, not here, so right after
			// construction it is still null until the callback runs.
			GameEvents.Callbacks.DispatchToMainThread(new EmptyMeshCallback
			{
				_this = this
			});
		}

		public ReferenceToComponentId DefaultMaterialForDisplayReference { get; set; }

		/// <summary>
		/// IgnoreAndPopulate omits a zero offset from the saved JSON and fills in zero when the key
		/// is absent; the offsets reach the mesh through ObjPosition in Flush.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
		public float XOffset { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
		public float YOffset { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
		public float ZOffset { get; set; }

		public override void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
		{
			base.PostLoadInitiate(linker);
			linker.AddReferenceToComponent(this.DefaultMaterialForDisplayReference);
		}

		public override void TagUsedFiles(AssetDeleter deleter)
		{
			deleter.DontDelete(this.FilenameOrUrl, "A referenced Mesh");
		}

		public override void GuiEditor()
		{
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MeshIdentifier", "Mesh Identifier", true), this.ComponentId, true, null, new ToolTip(_locFile.Get("Display_MeshIdentifier_Tip", "Copy this and paste it into an Item Definition to use this mesh on an item", true), 200f), null);
			base.GuiEditor();
			this.FilenameOrUrl = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_MeshFilename", "Mesh filename", true), this.FilenameOrUrl, new ToolTip(_locFile.Get("Input_MeshFilename_Tip", "The filename of the mesh. Should be <color=cyan>x.obj</color>. Ignore the path. The file should be in the assets folder of your mod.", true), 200f));
			// Reading AssetsFolderWithSlash creates the assets folder on disk if it is missing,
			// and this happens on every GUI pass.
			CaseSense.Check(this.AssetsFolderWithSlash, this.FilenameOrUrl);
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_DefaultMaterial", "Default material for display", true), this.DefaultMaterialForDisplayReference.Reference, true, delegate(ComponentId t)
			{
				this.DefaultMaterialForDisplayReference.Reference = t;
			}, new ToolTip(_locFile.Get("Display_DefaultMaterial_Tip", "Paste in a material reference and it will be used for displaying the preview.", true), 200f), delegate()
			{
				this.DefaultMaterialForDisplayReference.ClearReference();
			});
			// Scale edits reach SafeMesh only after the next Flush, such as the Reload button's,
			// because Flush reads them when it builds the ObjReader.
			this.XImportScaleFactor = MapEditorGuiCommon.EditAttribute(_locFile.Get("Attribute_XImportScaleFactor", "X (right left) import scale factor", true), this.XImportScaleFactor, (StringToNumConversion s) => s.ReturnIfSuccess(1f), new ToolTip(_locFile.Get("Attribute_XImportScaleFactor_Tip", "Change the x scale at import time", true), 200f));
			this.YImportScaleFactor = MapEditorGuiCommon.EditAttribute(_locFile.Get("Attribute_YImportScaleFactor", "Y (up down) import scale factor", true), this.YImportScaleFactor, (StringToNumConversion s) => s.ReturnIfSuccess(1f), new ToolTip(_locFile.Get("Attribute_YImportScaleFactor_Tip", "Change the y scale at import time", true), 200f));
			this.ZImportScaleFactor = MapEditorGuiCommon.EditAttribute(_locFile.Get("Attribute_ZImportScaleFactor", "Z (forwards back) import scale factor", true), this.ZImportScaleFactor, (StringToNumConversion s) => s.ReturnIfSuccess(1f), new ToolTip(_locFile.Get("Attribute_ZImportScaleFactor_Tip", "Change the z scale at import time", true), 200f));
			if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_Reload", "Reload", true), new ToolTip(_locFile.Get("Button_Reload_Tip", "Tell this mesh to reimport", true), 200f)))
			{
				List<Task> tasks = new List<Task>();
				this.Flush(tasks);
				new TaskThreadPool(tasks, true);
			}
			if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_PreviewThisMesh", "Preview this mesh", true), new ToolTip(_locFile.Get("Button_PreviewThisMesh_Tip", "View the mesh with it's default material. Causes the mesh to reimport and then display.", true), 200f)))
			{
				new MeshPreviewer().ActivateGui(this, GuiActivateType.NonModal);
			}
			if (SafeMesh.GetMesh() != null)
			{
				GUILayout.Box(_locFile.Format("Box_VertexCount", "Vertex count: {0}", new object[]
				{
					SafeMesh.GetMesh().vertexCount
				}));
			}
		}

		/// <summary>
		/// An overload, not an override of the parameterless Flush, so calling Flush() on a
		/// MeshDefinition does nothing. Example: folder Mods/Ships/Assets/ and file hull.obj give
		/// Mods/Ships/Assets/hull.obj; if that file is missing, no task is added and SafeMesh keeps
		/// its current value.
		/// </summary>
		public void Flush(List<Task> tasks)
		{
			string path = Path.Combine(this.AssetsFolderWithSlash, this.FilenameOrUrl);
			if (File.Exists(path))
			{
				// The reader is built on the calling thread, so the task uses the scale and offset
				// as they were at Flush time; scales 2,1,1 and offset 0,0.5,0 become ScaleFactor
				// (2,1,1) and ObjPosition (0,0.5,0).
				ObjReader objReader = new ObjReader
				{
					ComputeTangents = true,
					UseSuppliedNormals = true,
					ScaleFactor = new Vector3(this.XImportScaleFactor, this.YImportScaleFactor, this.ZImportScaleFactor),
					ObjPosition = new Vector3(this.XOffset, this.YOffset, this.ZOffset)
				};
				// new Task creates the task unstarted; the conversion runs only when the caller
				// starts the list.
				tasks.Add(new Task(delegate()
				{
					SafeMeshObjFile[] meshes = objReader.ConvertFile(path);
					// Only the first converted mesh is kept; an empty result leaves SafeMesh
					// unchanged.
					if (meshes.Length > 0)
					{
						SafeMeshObjFile safeMesh = meshes[0];
						this.SafeMesh = safeMesh;
						safeMesh._meshName = this.ComponentId.Name;
						if (safeMesh.RecalculateTheNormals)
						{
							// The recalculation is sent to the main thread instead of running
							// inside the task, since Unity mesh work belongs on the main thread.
							GameEvents.Callbacks.DispatchToMainThread(delegate
							{
								safeMesh.RecalcNormalsNow();
							});
						}
					}
				}));
			}
		}

		private class EmptyMeshCallback : ICallback
		{
			public MeshDefinition _this;

			public void Do()
			{
				this._this.SafeMesh = new SafeMeshEmpty();
			}
		}
	}
}
