/*
 * Base for the mod components shown here. It gives each one a ComponentId with a fresh Guid, a
 * scrapable description and the mod directory it lives in. It also supplies hooks for loading,
 * editing, file cleanup and flushing that subclasses override. After Newtonsoft deserialises a
 * component, OnDeserialise forwards to CalledOnDeserialise, and PostLoadInitiate registers the id
 * with the linker.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using SeltaVel.Core.Id;
using SeltaVel.Core.JsonPlus.Converters;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Modding.Managing;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
	public abstract class ModComponentAbstract : IModComponent
	{
		[OnDeserialized]
		public void OnDeserialise(StreamingContext context)
		{
			this.CalledOnDeserialise();
		}

		protected virtual void CalledOnDeserialise()
		{
		}

		public static ILocFile _locFile;

		static ModComponentAbstract()
		{
			_locFile = Loc.GetFile("Modding_Types_ModComponentAbstract");
		}

		public virtual void GuiAfterwardsOutOfBox()
		{
		}

		protected ModComponentAbstract()
		{
			// Each new instance gets its own Guid; for a loaded component, the id from the saved
			// JSON replaces it when present.
			this.ComponentId = new ComponentId(Guid.NewGuid(), "New Component");
			this.ModDirectoryWithSlash = "Unassigned Directory";
		}

		public virtual void GuiEditor()
		{
			this.ComponentId.Name = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Name", "Component name (not localised, not displayed, avoid changing this)", true), this.ComponentId.Name, new ToolTip(_locFile.Get("Input_Name_Tip", "Edit the name of this component. These names are not used in game. Changing this name will change the file name of your saved component which may disrupt version control software so avoid changing it.", true), 200f));
			this.Description.ScrapableEnglish = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Description", "Description", true), this.Description.ScrapableEnglish, new ToolTip(_locFile.Get("Input_Description_Tip", "Edit the description of this component", true), 200f));
		}

		/// <summary>
		/// Where to find any texture/obj/material for your mod
		/// </summary>
		[JsonIgnore]
		public string AssetsFolderWithSlash
		{
			get
			{
				// Each read also creates the folder if it is missing. Example: Mods/Ships/ gives
				// Mods/Ships/Assets/.
				string folder = Path.Combine(this.ModDirectoryWithSlash, "Assets/");
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		public virtual void Flush()
		{
		}

		public ComponentId ComponentId { get; set; }

		public virtual void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
		{
			// Subclass overrides call this first, then add their own references.
			linker.AddComponent(this.ComponentId);
		}

		public LocalStringScraped Description { get; set; } = new LocalStringScraped("New description");

		/// <summary>
		/// This is not serialised. It is the directory the mod is inside.
		/// </summary>
		[JsonIgnore]
		public string ModDirectoryWithSlash {get; set; }

		public virtual T DeepCopy<T>()
		{
			// A JSON round trip, so JsonIgnore members such as ModDirectoryWithSlash are not
			// copied, and the copy keeps the same ComponentId as the source rather than a new one.
			return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(this, JsonConverters.Converters), JsonConverters.Converters);
		}

		public virtual void TagUsedFiles(AssetDeleter deleter)
		{
		}

		public override string ToString()
		{
			return this.ComponentId.Name;
		}
	}
}
