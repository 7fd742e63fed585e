/*
 * Sets the contract for a configuration manager: building and loading configuration, adding a mod
 * by name or loading one from a directory, tear-down, and exposing the linker, virtual mods and a
 * ConcurrentBag of modifications that allows concurrent adds and reads.
 */
using System.Collections.Concurrent;
using SeltaVel.Core.Collections;
using SeltaVel.Core.Id;
using SeltaVel.Modding.Types;

namespace SeltaVel.Modding.Managing
{
    public interface IConfigurationManager
    {
        void BuildConfiguration();


        void Load();


        ConfigurationManagerComponentLinker Linker { get; }


        ConcurrentBag<IModification> Modifications { get; }


        Modification AddNewMod(string modName);


        Modification LoadMod(string modDirectory, bool core);


        DictionaryOfTypedTypes<IVirtualMod> VirtualMods { get; }


        void TearDown();
    }
}
