/*
 * Scans an assembly's loadable types and sorts them into lookup tables keyed by short type name or
 * by attribute instance. PreloadTypes records each type in AllTypes, and also in Blocks or
 * CharacterItems when it implements IBlockAssembly or IItemAssembly. It runs the static
 * constructor of those assembly types and then calls IntegrateModule, which reads the type's own
 * attributes to fill the construct-module dictionaries and the three AI lists. Entries keyed by
 * name are overwritten, so when two types share a short name the one loaded later wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using SeltaVel.Core.CSharp;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Modding;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;


namespace SeltaVel.Modding
{
	public class ClassHolder
	{
        /// <summary>
        /// Keyed by Type.Name without the namespace; the constructor numbers here and below are
        /// only initial capacities.
        /// </summary>
        public Dictionary<string, Type> AllTypes = new Dictionary<string, Type>(10000);

        public Dictionary<string, Type> Blocks = new Dictionary<string, Type>(1000);

        public Dictionary<string, Type> CharacterItems = new Dictionary<string, Type>(100);

		public List<AiBehaviour> AiBehaviours = new List<AiBehaviour>(100);

		public List<AiManoeuvre> AiManoeuvres = new List<AiManoeuvre>(100);

		public List<AiAdditional> AiAdditionals = new List<AiAdditional>(100);

		public readonly Dictionary<ConstructModuleAttribute, Type> MainConstructModules = new Dictionary<ConstructModuleAttribute, Type>();

		public readonly Dictionary<string, Type> MainConstructModulesByString = new Dictionary<string, Type>();

		public readonly Dictionary<ConstructModuleAttribute, Type> AllConstructModules = new Dictionary<ConstructModuleAttribute, Type>();

		public readonly Dictionary<string, Type> AllConstructModulesByString = new Dictionary<string, Type>();

        public static ILocFile _locFile;

		/// <summary>
		/// When true, IntegrateModule logs each construct module it registers.
		/// </summary>
		public static bool IntenseLoging;

		static ClassHolder()
		{
			IntenseLoging = false;
			// Supplies the localised error text used in IntegrateModule.
			_locFile = Loc.GetFile("Modding_ClassHolder");
		}

		/// <summary>
		/// Returns true when the assembly reported type-loading problems, and in that case none of
		/// its types are registered at all.
		/// </summary>
		internal bool PreloadTypes(Assembly asm)
		{
            AdvLogger.LogInfo("Loading types from " + asm.FullName + "...", LogOptions.None);
			bool hadProblems;
			IEnumerable<Type> loadableTypes = asm.GetLoadableTypes(out hadProblems);
			if (!hadProblems)
			{
                foreach (Type type in loadableTypes)
				{
					bool isAssembly = false;
					// IBlockAssembly is tested first, so a type implementing both interfaces goes
					// only into Blocks.
					if (typeof(IBlockAssembly).IsAssignableFrom(type))
					{
                        Blocks[type.Name] = type;
						isAssembly = true;
					}
					else if (typeof(IItemAssembly).IsAssignableFrom(type))
					{
                        CharacterItems[type.Name] = type;
						isAssembly = true;
					}
                    AllTypes[type.Name] = type;
					if (isAssembly)
					{
						// Forces the static constructor to run now instead of on first use, but
						// only for block and item assembly types.
						RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					}
					this.IntegrateModule(type);
				}
			}
			return hadProblems;
		}

		private void IntegrateModule(Type theType)
		{
			// Only attributes declared on this type are read (inherit false), which matches the
			// non-inherited AI attributes.
			object[] customAttributes = theType.GetCustomAttributes(false);
			foreach (object attribute in customAttributes)
			{
				ConstructModuleAttribute constructModuleAttribute;
				AiBehaviour aiBehaviour;
				AiManoeuvre aiManoeuvre;
				AiAdditional aiAdditional;
				if ((constructModuleAttribute = (attribute as ConstructModuleAttribute)) != null)
				{
					if (theType.IsAbstract)
					{
						AdvLogger.LogError(_locFile.Format("Error_TypeHasA", "The type '{0}' has a {1} but is abstract so we cannot use it.", theType.FullName, "ConstructModuleAttribute"), LogOptions.PauseGame | LogOptions.LogToFile);
						// The break leaves the whole attribute loop, so any later attributes on
						// the same abstract type are ignored as well.
						break;
					}
					// IMain is tested before IAll, so a type implementing both is registered only
					// as a main construct module.
					if (typeof(IMain).IsAssignableFrom(theType))
					{
						if (IntenseLoging) AdvLogger.LogInfo("MainConstruct module '" + theType.Name + "' loaded", LogOptions.None);
                        MainConstructModules[constructModuleAttribute] = theType;
						MainConstructModulesByString[theType.Name] = theType;
					}
					else if (typeof(IAll).IsAssignableFrom(theType))
					{
						if (IntenseLoging) AdvLogger.LogInfo("AllConstruct module '" + theType.Name + "' loaded", LogOptions.None);
                        AllConstructModules[constructModuleAttribute] = theType;
						AllConstructModulesByString[theType.Name] = theType;
					}
					else
					{
						// The type is still kept in AllTypes; it is just not added to any module
						// table.
						AdvLogger.LogWarning(_locFile.Format("Error_TypeOfModuleInterface", "The type '{0}' has a {1} but does not inherit from either type of module interface ({2} or {3})", theType.FullName, "ConstructModuleAttribute", "IMain", "IAll"), LogOptions.PauseGame | LogOptions.LogToFile);
					}
				}
				else if ((aiBehaviour = (attribute as AiBehaviour)) != null)
				{
					if (theType.IsAbstract)
					{
						// Abstract AI types are skipped silently, unlike construct modules, which
						// log an error first.
						break;
					}
                    AiBehaviours.Add(aiBehaviour);
					// Links the attribute object back to the type it was found on, so the list
					// entry alone identifies the class.
					aiBehaviour.TheType = theType;
				}
				else if ((aiManoeuvre = (attribute as AiManoeuvre)) != null)
				{
					if (theType.IsAbstract)
					{
						break;
					}
                    AiManoeuvres.Add(aiManoeuvre);
					aiManoeuvre.TheType = theType;
				}
				else if ((aiAdditional = (attribute as AiAdditional)) != null)
				{
					if (theType.IsAbstract)
					{
						break;
					}
					this.AiAdditionals.Add(aiAdditional);
					aiAdditional.TheType = theType;
				}
			}
		}
	}
}
