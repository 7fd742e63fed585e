/*
 * Holds UI element definitions, read from ".uielements" files in "Ui Elements", and serves them as
 * texture sources through IGuidToTexSource. Flushing is main-thread only. Flush runs the base
 * flush and then rebuilds UiElementList from Components inside the profiler's UiElementFlush
 * timer. GetRandom picks one definition that matches a predicate, while GetTex and Find look a
 * definition up by Guid and differ in what they return on a miss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Collections;
using SeltaVel.Core.Id;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Profiling;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Interfaces;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Modding.Containers
{
	public class UiElements : AbstractContainer<UiElementDefinition>, IGuidToTexSource
	{
		static UiElements()
		{
			_locFile = Loc.GetFile("Modding_Containers_UIElements");
		}

		public UiElements(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "Ui Elements";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".uielements";
			}
		}

		public override IModComponent AddNew()
		{
			UiElementDefinition uiElementDefinition = new UiElementDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(uiElementDefinition);
			return uiElementDefinition;
		}

		/// <summary>
		/// Filters Components, copies the matches into a list, and picks one with
		/// UnityEngine.Random.Range(int, int), whose upper bound is exclusive, so three matches
		/// give an index from 0 to 2. With no matches, Range(0, 0) returns 0 and indexing the empty
		/// list throws ArgumentOutOfRangeException.
		/// </summary>
		public UiElementDefinition GetRandom(Func<UiElementDefinition, bool> fnSearchCritieria)
		{
			IEnumerable<UiElementDefinition> matching = from t in base.Components
			where fnSearchCritieria.Invoke(t)
			select t;
			List<UiElementDefinition> candidates = matching.ToList<UiElementDefinition>();
			return candidates[UnityEngine.Random.Range(0, candidates.Count)];
		}

		/// <summary>
		/// Returns null when the Guid is not found, rather than whatever the base Find put in its
		/// out value.
		/// </summary>
		public UiElementDefinition GetTex(Guid guid)
		{
			bool found;
			UiElementDefinition result = base.Find(guid, out found);
			if (found)
			{
				return result;
			}
			return null;
		}

		public override void Flush()
		{
			AbstractModule<ModdingProfiler>.Instance.UiElementFlush.Start();
			base.Flush();
			// Replaces UiElementList with a new list on each flush, so code holding the previous
			// list keeps the old contents.
			this.UiElementList = base.Components.Cast<IUiElement>().ToList<IUiElement>();
			AbstractModule<ModdingProfiler>.Instance.UiElementFlush.Finish(-1f);
		}

		/// <summary>
		/// MainThread marks this container as one whose flush runs on the main thread.
		/// </summary>
		public override FlushParallelism CanFlushParallel
		{
			get
			{
				return FlushParallelism.MainThread;
			}
		}

		/// <summary>
		/// On a miss, texSource is set to the first component as a fallback, or null if there are
		/// none, and false is returned. Callers must check the return value rather than test
		/// texSource for null.
		/// </summary>
		public bool Find(Guid guid, out ITexSource texSource)
		{
			UiElementDefinition element;
			if (base.Find(guid, out element))
			{
				texSource = element;
				return true;
			}
			texSource = base.Components.FirstOrDefault<UiElementDefinition>();
			return false;
		}

		public static ILocFile _locFile;

		/// <summary>
		/// Empty until the first Flush fills it.
		/// </summary>
		public List<IUiElement> UiElementList = new List<IUiElement>();

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_UIElements", "UI Elements", true), new ToolTip(_locFile.Get("Section_UIElements_Tip", "Define UI elements which can be used for buttons", true), 200f));
			}

			public UiElements _this;
		}
	}
}
