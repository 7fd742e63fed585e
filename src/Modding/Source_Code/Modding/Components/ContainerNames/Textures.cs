/*
 * Holds texture definitions, read from ".texture" files in "Textures". Flushing is declared as
 * main-thread only. Flush builds every instanced definition before any non-instanced one, rebuilds
 * the lookup dictionary, and does all of this inside the profiler's FlushingTextures timer.
 * FindHashTag searches the loaded definitions by a normalised hash tag.
 */
using System;
using System.Linq;
using SeltaVel.Core.Logger;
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
	public class Textures : AbstractContainer<TextureDefinition>
	{
		static Textures()
		{
			_locFile = Loc.GetFile("Modding_Containers_Textures");
		}

		public Textures(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "Textures";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".texture";
			}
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

		public override void Flush()
		{
			AbstractModule<ModdingProfiler>.Instance.FlushingTextures.Start();
			// When Components is null, only a warning is logged. The dictionary is still rebuilt
			// and the timer still finished.
			if (base.Components != null)
			{
				// Two passes over the same list: every instanced texture is flushed before any
				// non-instanced one. Keep this order if the loops change.
				foreach (TextureDefinition textureDefinition in base.Components)
				{
					if (textureDefinition.Instanced)
					{
						textureDefinition.Flush();
					}
				}
				foreach (TextureDefinition textureDefinition in base.Components)
				{
					if (!textureDefinition.Instanced)
					{
						textureDefinition.Flush();
					}
				}
			}
			else
			{
				AdvLogger.LogWarning("Components == null in " + base.GetType().Name + "!", LogOptions.None);
			}
			base.MakeTheDictionary();
			AbstractModule<ModdingProfiler>.Instance.FlushingTextures.Finish(-1f);
		}

		public override IModComponent AddNew()
		{
			TextureDefinition textureDefinition = new TextureDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(textureDefinition);
			return textureDefinition;
		}

		/// <summary>
		/// Removes every '#' and every space before matching, so "# rust y" becomes "rusty".
		/// Returns the first definition in list order whose HashTagMatches accepts the result, or
		/// null when none does. A null hashTag throws at the first Replace.
		/// </summary>
		public TextureDefinition FindHashTag(string hashTag)
		{
			hashTag = hashTag.Replace("#", "");
			hashTag = hashTag.Replace(" ", "");
			return base.Components.FirstOrDefault((TextureDefinition t) => t.HashTagMatches(hashTag));
		}

		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_Textures", "Textures", true), new ToolTip(_locFile.Get("Section_Textures_Tip", "Define a texture which you can then use in a material", true), 200f));
			}

			public Textures _this;
		}
	}
}
