/*
 * Tracks which mod, component container and component the editor has selected, and keeps the three
 * consistent. Changing the mod or the container resets the component to the new mod's header or to
 * nothing.
 */
using SeltaVel.Modding.Containers;

namespace SeltaVel.Modding.Ui
{
	public class GuiSelections
	{
		private IModification _mod = null;

		private IComponentContainer _container = null;

		public IModComponent Component = null;

		public IModification Mod
		{
			get
			{
				return _mod;
			}
			set
			{
				if (_mod != value)
				{
					_mod = value;
					if (_mod == null)
					{
						_container = null;
						Component = null;
					}
					else if (_container != null)
					{
						// Re-selects the container of the same runtime type in the new mod, so the
						// user stays on the same kind of container.
						_container = _mod.TypeDictionary.Get(_container.GetType());
						Component = null;
					}
					else
					{
						Component = _mod.Header;
					}
				}
			}
		}

		public IComponentContainer Container
		{
			get
			{
				return _container;
			}
			set
			{
				if (_container != value)
				{
					_container = value;
					if (_container == null)
					{
						// With no container chosen, the selection falls back to the mod's header,
						// or null if no mod is set.
						Component = Mod?.Header;
					}
					else
					{
						Component = null;
					}
				}
			}
		}
	}
}
