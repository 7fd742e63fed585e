/*
 * A class attribute that pairs a construct module's full and restricted interface types, plus an
 * OnClient flag that defaults to true. The constructor checks both types, so a mismatched pair
 * throws once the attribute is instantiated, for example when it is read through reflection.
 */
using System;


namespace SeltaVel.Modding
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ConstructModuleAttribute : Attribute
	{
		public bool OnClient = true;

		public ConstructModuleAttribute(Type fullInterface, Type restrictedInterface)
		{
			this.FullInterface = fullInterface;
			this.RestrictedInterface = restrictedInterface;
			// IsAssignableFrom accepts the interface itself or any type implementing it; a null
			// type returns false and so also throws.
			if (!typeof(IFullModuleInterface).IsAssignableFrom(this.FullInterface))
			{
				throw new Exception(string.Format("IFullModuleInterface not assignable from {0}", this.FullInterface));
			}
			if (!typeof(IRestrictedModuleInterface).IsAssignableFrom(this.RestrictedInterface))
			{
				throw new Exception(string.Format("IRestrictedModuleInterface not assignable from {0}", this.RestrictedInterface));
			}
		}

		/// <summary>
		/// Chaining runs the interface checks first, then replaces the default OnClient.
		/// </summary>
		public ConstructModuleAttribute(Type fullInterface, Type restrictedInterface, bool onClient) : this(fullInterface, restrictedInterface)
		{
			this.OnClient = onClient;
		}

		public Type FullInterface
		{
			get;
		}

		public Type RestrictedInterface
		{
			get;
		}
	}
}
