/*
 * Contract for a whole mod: a header, component containers keyed by type, saving, post-load
 * linking and deletion of unused assets.
 */
using SeltaVel.Core.Collections;
using SeltaVel.Core.Id;
using SeltaVel.Modding.Containers;

namespace SeltaVel.Modding
{
    public interface IModification
    {
        DictionaryOfTypedTypes<IComponentContainer> TypeDictionary { get; }


        void DeleteUnusedAssets();

        ModificationHeader Header { get; }

        void Save();

        void PostLoadInitiate(ConfigurationManagerComponentLinker linker);
    }
}
