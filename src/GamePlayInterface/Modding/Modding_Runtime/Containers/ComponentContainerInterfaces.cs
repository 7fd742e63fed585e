using System;
using System.Collections.Generic;
using SeltaVel.Core.Collections;
using SeltaVel.Core.Id;
using SeltaVel.Ui.Consoles;

namespace SeltaVel.Modding.Containers
{
    public enum FlushParallelism
    {
        /// <summary>
        ///     Meshes, Textures etc. MainThread flushes take priority.
        /// </summary>
        MainThread,

        /// <summary>
        ///     Items, Resources etc. Parallel flushes need done but no need to be going at 'exactly the same time', and will not
        ///     take as much time away from the main thread.
        /// </summary>
        ParallelMustComplete,

        /// <summary>
        ///     Most background stuff. Likely to require a lot of computation (like AI routines), so we want to start these
        ///     earlier.
        /// </summary>
        ParallelLeaveRunning
    }


    public interface IComponentContainer
    {
        Content UiContent { get; }


        int ComponentCount { get; }


        void RemoveComponent(IModComponent selectedComponent);


        List<IModComponent> IComponents { get; }


        IModComponent AddNew();


        void CopyAComponent(IModComponent toCopy);


        bool HasACopy();


        void PasteTheComponent();


        string GetCopiedComponentName();


        void PostLoadInitiate(string directory, ConfigurationManagerComponentLinker linker);


        void SetComponents(IEnumerable<IModComponent> components);


        void RunReplacements(IDictionaryOfTypedTypes<IComponentContainer> types, ConfigurationManagerComponentLinker linker);


        void AddRuntimeIds();


        FlushingRun FlushingRun { get; }


        void Flush();


        FlushParallelism CanFlushParallel { get; }


        void Save();


        void Load(string directory);


        Guid ResolveOrGenGUID(string nameToSaveUnder);


        void AddExtraComponentGenerationOptions(IModification selectedMod);


        void TagUsedFiles(AssetDeleter deleter);


        void RemoveUnreferencedComponents();


        void OnGuiExtra(IModification selectedMod);
    }


    public interface IComponentFinder<T>
    {
        T Find(Guid searchGuid);
    }
}
