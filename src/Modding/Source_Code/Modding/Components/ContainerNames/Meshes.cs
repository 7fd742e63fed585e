/*
 * Holds mesh definitions, read from ".mesh" files in "Meshes". Flush runs the base flush first. It
 * then lets each definition add its work to one shared task list, appends initialisation tasks for
 * ButtonShape and CustomShellModel, and hands the whole list to a TaskThreadPool. The profiler's
 * FlushingMeshes timer is started and finished around all of it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SeltaVel.Core.Threading;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Profiling;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
	public class Meshes : AbstractContainer<MeshDefinition>
	{
		static Meshes()
		{
			_locFile = Loc.GetFile("Modding_Containers_Meshes");
		}

		public Meshes(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "Meshes";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".mesh";
			}
		}

		public override IModComponent AddNew()
		{
			MeshDefinition meshDefinition = new MeshDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(meshDefinition);
			return meshDefinition;
		}

		public override void Flush()
		{
			AbstractModule<ModdingProfiler>.Instance.FlushingMeshes.Start();
			// The base flush runs before any mesh adds its tasks.
			base.Flush();
			// Each MeshDefinition.Flush receives this list to add its tasks to. The two ForceInit
			// tasks are appended only after every mesh has been visited.
			List<Task> tasks = new List<Task>();
			foreach (MeshDefinition meshDefinition in base.Components)
			{
				meshDefinition.Flush(tasks);
			}
			tasks.Add(new Task(ButtonShape.ForceInit));
			tasks.Add(new Task(CustomShellModel.ForceInit));
			// The pool object is not kept. The profiler timer is finished as soon as this
			// constructor returns.
			new TaskThreadPool(tasks, false);
			AbstractModule<ModdingProfiler>.Instance.FlushingMeshes.Finish(-1f);
		}

		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_Meshes", "Meshes", true), new ToolTip(_locFile.Get("Section_Meshes_Tip", "View all meshes. Once these are created you can assign them to Items to give each item a unique appearance.", true), 200f));
			}

			public Meshes _this;
		}
	}
}
