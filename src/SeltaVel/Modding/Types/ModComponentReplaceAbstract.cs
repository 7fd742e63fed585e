/*
 * Abstract base for mod components that pair a component to replace with its replacement; both
 * references start empty, and after loading only the replacement is registered with the linker.
 */
using SeltaVel.Core.Id;
using SeltaVel.Modding.Managing;

namespace SeltaVel.Modding.Types
{
	public abstract class ModComponentReplaceAbstract : ModComponentAbstract
	{
		public override void GuiAfterwardsOutOfBox()
		{
		}

		protected ModComponentReplaceAbstract()
		{
			this.GuidToReplaceWith = new ReferenceToComponentId();
			this.GuidToReplace = new ReferenceToComponentId();
		}

		public override void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
		{
			base.PostLoadInitiate(linker);
			// Registers through the shared ConfigurationManager linker rather than the passed-in
			// one, and only for GuidToReplaceWith, not GuidToReplace.
			ConfigurationManager.Instance.Linker.AddReferenceToComponent(this.GuidToReplaceWith);
		}

		public ReferenceToComponentId GuidToReplace { get; set; }

		public ReferenceToComponentId GuidToReplaceWith { get; set; }
	}
}
