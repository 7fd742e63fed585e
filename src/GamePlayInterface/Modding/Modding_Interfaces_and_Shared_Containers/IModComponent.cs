/*
 * Contract for one mod component: its id, description and mod directory, editor GUI hooks,
 * flushing, post-load linking, a generic deep copy, and tagging of the files it uses.
 */
using SeltaVel.Core.Id;
using SeltaVel.Localisation.Widgets;

namespace SeltaVel.Modding
{
	public interface IModComponent
	{
		void GuiAfterwardsOutOfBox();


		ComponentId ComponentId { get; set; }


		LocalStringScraped Description { get; }


		string ModDirectoryWithSlash { get; set; }


		void GuiEditor();


		void Flush();


		void PostLoadInitiate(ConfigurationManagerComponentLinker linker);


		T DeepCopy<T>();


		void TagUsedFiles(AssetDeleter deleter);
	}
}
