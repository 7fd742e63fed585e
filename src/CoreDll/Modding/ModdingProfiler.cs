/*
 * A profiling module that, when added to a profile collection, creates nine profiles for stages of
 * mod loading, such as JSON loading, configuration building and flushing of textures, meshes,
 * audio, prefabs, build guides and UI elements. All of them sit under one "Modding" grouping.
 * Every property stays null until OnAdd has run, so callers must not read them earlier.
 */
using SeltaVel.Profiling;
using SeltaVel.Profiling.ProfileTypes;


namespace SeltaVel.Modding
{
	public class ModdingProfiler : AbstractModule<ModdingProfiler>
	{
		/// <summary>
		/// Only this and FlushingBuildGuides have public setters, so other code can replace them;
		/// the rest are set only in OnAdd.
		/// </summary>
		public IProfile UiElementFlush
		{
			get;
			set;
		}

		public IProfile FlushingBuildGuides
		{
			get;
			set;
		}

		public IProfile FlushingAudioClips
		{
			get;
			private set;
		}

		public IProfile FlushingTextures
		{
			get;
			private set;
		}

		public IProfile FlushingMeshes
		{
			get;
			private set;
		}

		public IProfile LoadModsJson
		{
			get;
			private set;
		}

		public IProfile CompleteInitialise
		{
			get;
			private set;
		}

		public IProfile BuildConfiguration
		{
			get;
			private set;
		}

		public IProfile FlushingPrefabs
		{
			get;
			private set;
		}

		public override void OnAdd(IProfileCollection collection)
		{
			// Every profile below is created with this same parent.
			Grouping parent = new Grouping(collection, "Modding");
			this.CompleteInitialise = new BasicProfileInDefault(collection, parent, "Complete initialise");
			this.LoadModsJson = new BasicProfileInDefault(collection, parent, "Loading Json mod files");
			this.BuildConfiguration = new BasicProfileInDefault(collection, parent, "Build configuration");
			this.FlushingTextures = new BasicProfileInDefault(collection, parent, "Flushing textures");
			this.FlushingMeshes = new BasicProfileInDefault(collection, parent, "Flushing meshes");
			this.FlushingAudioClips = new BasicProfileInDefault(collection, parent, "Flushing Audio");
			this.FlushingBuildGuides = new BasicProfileInDefault(collection, parent, "Flushing Build Guides");
			this.UiElementFlush = new BasicProfileInDefault(collection, parent, "Flushing UI Elements");
			this.FlushingPrefabs = new BasicProfileInDefault(collection, parent, "Flushing Prefabs");
		}
	}
}
