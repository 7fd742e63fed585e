/*
 * Holds a mod's components of one type T in a list, with a Guid-keyed dictionary built lazily for
 * lookups, and moves them to and from a folder of JSON files. Load reads every file with the
 * subclass's extension, adds each through AddComponent and sorts the list by name.
 * PostLoadInitiate then hands the mod directory and linker to each component, and Flush flushes
 * them and rebuilds the dictionary. Save writes every component to a temporary file before it
 * deletes the old files and renames the new ones into place. Copy and paste go through one static
 * slot, and runtime ids are list positions stamped by AddRuntimeIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Collections;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Help;
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Containers
{
    /// <summary>
    /// Subclasses supply DirName, FileExtension and AddNew; storage, lookup, copy and paste are
    /// shared here.
    /// </summary>
    public abstract class AbstractContainer<T> : IComponentContainer where T : IModComponent
    {
        protected AbstractContainer(string directoryWithTrailingSlash)
        {
            this.Components = new List<T>();
            this.ModDirectoryWithSlash = directoryWithTrailingSlash;
            // Gives every container a placeholder title and tip through UiCallback; a subclass can
            // queue its own title afterwards.
            this.CreateUiContent(_locFile.Get("Section_Unnamed", "Unnamed"),
                _locFile.Get("Section_Unnamed_Tip", "Undescribed"));
        }

        public static ILocFile _locFile = Loc.GetFile("Modding_Containers_AbstractContainer");

        protected abstract string DirName { get; }

        protected abstract string FileExtension { get; }

        public abstract IModComponent AddNew();


        public Content UiContent { get; protected set; }


        public List<T> Components { get; set; }

        public void TagUsedFiles(AssetDeleter deleter)
        {
            foreach (var t in this.Components) t.TagUsedFiles(deleter);
        }

        public void RemoveUnreferencedComponents()
        {
            // Picks the components whose ComponentId reports zero references. Each one gets its
            // own confirmation popup, and it is removed only inside the popup callback when the
            // answer is yes.
            var unreferenced = from t in Components
                where t.ComponentId.NumberOfReferencesToThis == 0
                select t;
            foreach (var component in unreferenced)
            {
                GuiPopUp.Instance.Add(new PopupConfirmation(
                    _locFile.Format("Popup_Remove", "Remove {0}?", component.ComponentId.Name),
                    _locFile.Format("Popup_Remove_Tip",
                        "Are you sure you want to remove {0} because it has no references to it?", component.ComponentId.ToString()),
                    delegate(bool b)
                    {
                        if (b) RemoveComponent(component);
                    }, _locFile.Get("Popup_Remove_RemoveIt", "Remove it"),
                    _locFile.Get("Popup_Remove_LeaveIt", "Leave it")));
            }
        }


        public virtual void OnGuiExtra(IModification selectedMod)
        {
        }

        public void AddComponent(T component)
        {
            // The duplicate check runs only once the dictionary exists, after Flush or a first
            // Find. Before that, as during Load, a duplicate Guid goes into the list, and
            // MakeTheDictionary reports it later.
            if (this.DictionaryOfComponents != null)
            {
                if (this.DictionaryOfComponents.ContainsKey(component.ComponentId.Guid))
                {
                    AdvLogger.LogError(string.Format("Key for {0} already exists- returning without adding",
                            component.ComponentId),
                        LogOptions.FeedbackLink);
                    // A rejected duplicate goes into neither the dictionary nor the list, so the
                    // two stay in step.
                    return;
                }

                this.DictionaryOfComponents.Add(component.ComponentId.Guid, component);
            }

            this.Components.Add(component);
        }


        public virtual FlushingRun FlushingRun => FlushingRun.Zero;

        public virtual FlushParallelism CanFlushParallel =>
            FlushParallelism.ParallelMustComplete;


        /// <summary>
        /// Null until MakeTheDictionary runs. Find builds it on demand, and AddComponent and
        /// RemoveComponent keep it in step only while it exists.
        /// </summary>
        public Dictionary<Guid, T> DictionaryOfComponents = null;


        /// <summary>
        /// A static field in a generic class is one slot per closed type. Every container with the
        /// same T shares it, so a copy made in one container can be pasted into another of that
        /// type.
        /// </summary>
        public static T CopiedComponent;

        protected virtual string AltDirName { get; } = "";

        public void CopyAComponent(IModComponent toCopy)
        {
            // ModDirectoryWithSlash is carried over by hand after DeepCopy, as it is in
            // PasteTheComponent and Replace.
            CopiedComponent = toCopy.DeepCopy<T>();
            CopiedComponent.ModDirectoryWithSlash = toCopy.ModDirectoryWithSlash;
        }

        public bool HasACopy()
        {
            return CopiedComponent != null;
        }

        public string GetCopiedComponentName()
        {
            if (CopiedComponent == null)
            {
                return null;
            }

            return CopiedComponent.ComponentId.Name;
        }

        public virtual void PasteTheComponent()
        {
            if (this.HasACopy())
            {
                // Each paste deep-copies the slot again and gives the result a new Guid. Pasting
                // twice therefore yields two separate components that don't clash in the
                // dictionary.
                var t = CopiedComponent.DeepCopy<T>();
                t.ModDirectoryWithSlash = CopiedComponent.ModDirectoryWithSlash;
                t.ComponentId.Guid = Guid.NewGuid();
                this.AddComponent(t);
            }
        }


        protected void CreateUiContent(string name, string toolTip)
        {
            new UiCallback(this).Enqueue(name, toolTip);
        }

        public int ComponentCount => this.Components.Count;

        public List<IModComponent> IComponents =>
            (from t in this.Components
                select t as IModComponent).ToList();

        public void RemoveComponent(IModComponent selectedComponent)
        {
            // The cast throws InvalidCastException if the argument is not a T. List.Remove ignores
            // a component that isn't in the list.
            this.Components.Remove((T) selectedComponent);

            if (this.DictionaryOfComponents != null)
                this.DictionaryOfComponents.Remove(selectedComponent.ComponentId.Guid);
        }

        public void AddRuntimeIds()
        {
            // A runtime id equals the list index at the moment of this call. After Load's sort or
            // a removal, the ids no longer match positions until this runs again, and
            // FindUsingTheRuntimeId reads by position.
            for (var i = 0; i < this.Components.Count; i++) this.Components[i].ComponentId.RuntimeId = i;
        }

        public virtual void PostLoadInitiate(string modDirectory, ConfigurationManagerComponentLinker linker)
        {
            this.ModDirectoryWithSlash = modDirectory;
            this.Components.ForEach(delegate(T t)
            {
                // Each component receives the directory just before its own PostLoadInitiate runs.
                t.ModDirectoryWithSlash = modDirectory;
                t.PostLoadInitiate(linker);
            });
        }

        public void SetComponents(IEnumerable<IModComponent> components)
        {
            // Cast throws if any element is not a T. The dictionary is left as it was, so Find
            // answers from the old entries until Flush rebuilds it.
            this.Components = components.Cast<T>().ToList<T>();
        }

        public virtual void RunReplacements(IDictionaryOfTypedTypes<IComponentContainer> types,
            ConfigurationManagerComponentLinker linker)
        {
        }

        public virtual void Flush()
        {
            // Components are flushed before the dictionary is rebuilt; a null list is only logged.
            if (this.Components != null)
                this.Components.ForEach(t => t.Flush());
            else
                AdvLogger.LogWarning("Components == null in " + GetType().Name + "!", LogOptions.FeedbackLink);

            MakeTheDictionary();
        }

        public string ModDirectoryWithSlash { get; set; }

        #region find

        protected void MakeTheDictionary()
        {
            // Always starts from an empty dictionary. When two components share a Guid, the first
            // in list order is kept and each later one is logged, but all of them stay in the
            // list.
            this.DictionaryOfComponents = new Dictionary<Guid, T>();
            for (var i = 0; i < this.ComponentCount; i++)
                if (this.DictionaryOfComponents.ContainsKey(this.Components[i].ComponentId.Guid))
                {
                    var value = this.DictionaryOfComponents[this.Components[i].ComponentId.Guid];
                    AdvLogger.LogError(
                        _locFile.Format("Error_ComponentAlreadyAdded",
                            "Component {0}({1}) has already been added... it's {2}.", this.Components[i].ComponentId.Name,
                            this.Components[i].ComponentId.Guid, value.ComponentId.Name),
                        LogOptions._AlertDevInGame);
                }
                else
                {
                    this.DictionaryOfComponents.Add(this.Components[i].ComponentId.Guid, this.Components[i]);
                }
        }

        public T Find(Guid searchGuid, out bool found)
        {
            // Every Guid-based lookup builds the dictionary on first use.
            if (this.DictionaryOfComponents == null) MakeTheDictionary();
            var result = default(T);
            found = this.DictionaryOfComponents.TryGetValue(searchGuid, out result);
            return result;
        }

        public T Find(Guid searchGuid)
        {
            if (this.DictionaryOfComponents == null) MakeTheDictionary();
            T ret;
            this.DictionaryOfComponents.TryGetValue(searchGuid, out ret);
            return ret;
        }

        public bool Find(Guid searchGuid, out T thing)
        {
            if (this.DictionaryOfComponents == null) MakeTheDictionary();

            return this.DictionaryOfComponents.TryGetValue(searchGuid, out thing);
        }

        public bool Find(ReferenceToComponentId reference, out T thing)
        {
            return Find(reference.Reference.Guid, out thing);
        }

        public bool Find(ComponentId component, out T thing)
        {
            return Find(component.Guid, out thing);
        }


        public ComponentId FindComponentId(Guid searchGuid)
        {
            bool found;
            var t = Find(searchGuid, out found);
            if (found) return t.ComponentId;
            // A missing Guid yields a new default ComponentId rather than null.
            return new ComponentId();
        }

        public T Find(string itemName, out bool found)
        {
            // Matching lowers both sides, so "Rain" finds "rain". With several matches the first
            // in list order wins. This lookup walks the list and does not use the dictionary.
            var anyNamed =
                this.Components.Any(t => t != null && t.ComponentId != null && t.ComponentId.Name.ToLower() == itemName.ToLower()
            );
            if (anyNamed)
            {
                found = true;
                return this.Components.FirstOrDefault(t => t.ComponentId.Name.ToLower() == itemName.ToLower());
            }

            found = false;
            return default(T);
        }

        public int FindTheRuntimeIdOrMinus1(Guid guid)
        {
            bool found;
            var t = Find(guid, out found);
            if (found) return t.ComponentId.RuntimeId;
            return -1;
        }

        public int FindTheRuntimeId(Guid guid, out bool found)
        {
            bool componentFound;
            var t = Find(guid, out componentFound);
            if (componentFound)
            {
                found = true;
                return t.ComponentId.RuntimeId;
            }

            found = false;
            return -1;
        }

        public bool TryGetValue(string itemName, out T subject)
        {
            subject = Find(itemName, out var found);
            return found;
        }

        public T Find(ReferenceToComponentId referenceToComponent, out bool found)
        {
            return Find(referenceToComponent.Reference.Guid, out found);
        }

        public T Find(ComponentId searchComponent, out bool found)
        {
            return Find(searchComponent.Guid, out found);
        }

        public T FindUsingTheRuntimeId(int runtimeId, out bool found)
        {
            // Valid ids run from 0 to ComponentCount-1; outside that range, found is false and
            // default(T) is returned.
            if (runtimeId >= 0 && runtimeId < this.ComponentCount)
            {
                found = true;
                return this.Components[runtimeId];
            }

            found = false;
            return default(T);
        }

        public T FindUsingTheRuntimeId(int runtimeId)
        {
            if (this.ComponentCount == 0)
            {
                return default(T);
            }
            // Unlike the overload above, an out-of-range id is clamped. With 5 components, -3
            // reads index 0 and 9 reads index 4; only an empty list gives default(T).
            runtimeId = Mathf.Clamp(runtimeId, 0, this.ComponentCount - 1);
            return this.Components[runtimeId];
        }

        #endregion


        /// <summary>
        /// Puts a deep copy of the component at guidToReplaceWith in place of the one at guid. It
        /// returns default(T) when guidToReplaceWith is unknown.
        /// </summary>
        public T Replace(ConfigurationManagerComponentLinker linker, Guid guid, Guid guidToReplaceWith)
        {
            var replaced = Find(guid, out bool found);
            if (found)
            {
                var replacement = Find(guidToReplaceWith, out found);
                if (found)
                {
                    RemoveComponent(replaced);
                    var copy = replacement.DeepCopy<T>();
                    copy.ModDirectoryWithSlash = replacement.ModDirectoryWithSlash;
                    // The copy takes over the replaced component's ComponentId object, so anything
                    // holding that id now reaches the copy.
                    copy.ComponentId = replaced.ComponentId;
                    AddComponent(copy);
                    // PostLoadInitiate runs after AddComponent, so the copy can already be found
                    // at that point.
                    copy.PostLoadInitiate(linker);
                    return copy;
                }
            }
            else
            {
                var replacement = Find(guidToReplaceWith, out found);
                if (found)
                {
                    var copy = replacement.DeepCopy<T>();
                    copy.ModDirectoryWithSlash = replacement.ModDirectoryWithSlash;
                    // When nothing had guid yet, the copy is filed under guid instead, so later
                    // lookups by that Guid succeed.
                    copy.ComponentId.Guid = guid;
                    AddComponent(copy);
                    copy.PostLoadInitiate(linker);
                    return copy;
                }
            }

            return default(T);
        }

        public Guid ResolveOrGenGUID(string nameToSaveUnder)
        {
            // Returns a new random Guid on every call; nameToSaveUnder does not affect the result.
            return Guid.NewGuid();
        }

        public virtual void AddExtraComponentGenerationOptions(IModification selectedMod)
        {
        }

        public void Save()
        {
            // Nothing is touched when the container is empty and the folder is absent. An empty
            // container with an existing folder ends up deleting every file with FileExtension in
            // that folder.
            if (this.Components.Count > 0 || System.IO.Directory.Exists(System.IO.Path.Combine(ModDirectoryWithSlash, DirName)))
            {
                var path = System.IO.Path.Combine(ModDirectoryWithSlash, DirName);
                if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
                // Clears any .tmp files already in the folder before the new ones are written.
                var files = System.IO.Directory.GetFiles(path);
                foreach (var file in files)
                    if (file.EndsWith(".tmp"))
                        System.IO.File.Delete(file);

                var renames = new Dictionary<string, string>();
                foreach (var t in this.Components)
                {
                    // A file name is the component name cut to 40 characters plus the first 7
                    // characters of the Guid string. A component "Rain" whose Guid starts
                    // 1a2b3c4d- with extension .audiocollection gives
                    // Rain_1a2b3c4.audiocollection, before CleanStringFilename adjusts it.
                    var shortGuid = t.ComponentId.Guid.ToString();
                    shortGuid = shortGuid.Substring(0, 7);
                    var name = t.ComponentId.Name;
                    if (name.Length > 40) name = name.Substring(0, 40);
                    var fileName = string.Format("{0}_{1}{2}", name, shortGuid, FileExtension);
                    fileName = Strings.CleanStringFilename(fileName);
                    var filePath = System.IO.Path.Combine(path, fileName);
                    // Everything is written to .tmp first, so the old files are deleted only after
                    // every component has been serialised.
                    Core.JsonPlus.Helper.Write(filePath + ".tmp", t, TypeNameHandling.Auto, Formatting.Indented,
                        PreserveReferencesHandling.None, DefaultValueHandling.Include);
                    renames[filePath + ".tmp"] = filePath;
                }

                var oldFiles = System.IO.Directory.GetFiles(path);
                // Deleting every file with the extension also removes the files of components that
                // were renamed or removed, since file names depend on component names.
                foreach (var file in oldFiles)
                    if (file.EndsWith(FileExtension))
                        System.IO.File.Delete(file);

                foreach (var keyValuePair in renames) RenameFile(keyValuePair.Key, keyValuePair.Value);
            }
        }

        private void RenameFile(string from, string to)
        {
            // Moves the file by copying its text and then deleting the source.
            System.IO.File.WriteAllText(to, System.IO.File.ReadAllText(from));
            System.IO.File.Delete(from);
        }

        public void Load(string modDirectory)
        {
            var path = System.IO.Path.Combine(modDirectory, DirName);
            // AltDirName is used only when DirName's folder is missing and AltDirName is neither
            // empty nor whitespace.
            if (!System.IO.Directory.Exists(path) && !string.IsNullOrEmpty(AltDirName) &&
                !string.IsNullOrWhiteSpace(AltDirName))
                path = System.IO.Path.Combine(modDirectory, AltDirName);

            if (System.IO.Directory.Exists(path))
            {
                // Each file is read independently. A bad file is logged and skipped when
                // Get.IsInGame; otherwise the exception propagates and stops the load.
                var files = System.IO.Directory.GetFiles(path, "*" + FileExtension);
                foreach (var file in files)
                    try
                    {
                        var t = Core.JsonPlus.Helper.Convert<T>(file, TypeNameHandling.Auto,
                            PreserveReferencesHandling.None,
                            null);
                        AddComponent(t);
                    }
                    catch (Exception ex)
                    {
                        if (Get.IsInGame)
                            AdvLogger.LogException("Unhandled exception JSON deserializing '" + file + "'", ex,
                                LogOptions.FeedbackLink);
                        else
                            throw;
                    }
            }

            // The sort runs even when no folder was found, and it reorders the whole list, so
            // runtime ids set before it no longer match positions.
            this.Components = (from a in this.Components
                orderby a.ComponentId.Name
                select a).ToList<T>();
        }


        /// <summary>
        /// Stores the display name and tip on the container when the callback is applied; the
        /// constructor queues it with the placeholder title.
        /// </summary>
        private class UiCallback : CallbackWithObjects<AbstractContainer<T>, string, string>
        {
            public UiCallback(AbstractContainer<T> obj) : base(obj)
            {
            }

            protected override void ApplyTo(AbstractContainer<T> obj, string displayName, string toolTip)
            {
                obj.UiContent = new Content(displayName, new ToolTip(toolTip));
            }
        }
    }
}
