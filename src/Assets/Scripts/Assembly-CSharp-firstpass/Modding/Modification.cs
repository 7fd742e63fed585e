/*
 * Represents a mod as a header plus registered containers. One constructor starts a new mod
 * without loading, and the other rebuilds an existing mod from its header, loading every container
 * before post-load initialisation. Both call ConfigureDirectory first, since Load,
 * PostLoadInitiate and Save only iterate the registry and would do nothing on an empty one. Saving
 * writes the header file, then each container.
 */
using SeltaVel.Core.Id;
using SeltaVel.Core.JsonPlus;
using SeltaVel.Modding.Containers;
using System.IO;
using Formatting = Newtonsoft.Json.Formatting;
using PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling;
using TypeNameHandling = Newtonsoft.Json.TypeNameHandling;

namespace SeltaVel.Modding {
  public class Modification : AssetHolder, IModification {
    public ModificationHeader Header { get; set; }

    public Modification(string name, string directoryWithTrailingSlash, ConfigurationManagerComponentLinker linker) {
      ConfigureDirectory(directoryWithTrailingSlash);
      Header = new ModificationHeader(name, directoryWithTrailingSlash);
      PostLoadInitiate(linker);
    }

    public Modification(ModificationHeader header, ConfigurationManagerComponentLinker linker) {
      ConfigureDirectory(header.ModDirectoryWithSlash);
      Header = header;
      Load();
      PostLoadInitiate(linker);
    }

    public void PostLoadInitiate(ConfigurationManagerComponentLinker linker) {
      foreach (IComponentContainer componentContainer in TypeDictionary.Values)
        componentContainer.PostLoadInitiate(Header.ModDirectoryWithSlash, linker);
    }

    public void Save() {
      string directoryWithSlash = Header.ModDirectoryWithSlash;
      string fullPath = Path.Combine(directoryWithSlash, "header.header");
      // The directory must exist before the header file is written into it.
      if (!Directory.Exists(directoryWithSlash))
        Directory.CreateDirectory(directoryWithSlash);

      Core.JsonPlus.Helper.Write(fullPath, Header, TypeNameHandling.Auto, Formatting.Indented);

      foreach (IComponentContainer componentContainer in TypeDictionary.Values)
        componentContainer.Save();
    }

    public void Load() {
      foreach (IComponentContainer componentContainer in TypeDictionary.Values)
        componentContainer.Load(Header.ModDirectoryWithSlash);
    }

    public void DeleteUnusedAssets() {
      // Only top-level files are listed, and a missing assets folder makes GetFiles throw.
      string[] files = Directory.GetFiles(Header.AssetsFolderWithSlash);
      AssetDeleter deleter = new AssetDeleter(files);

      // Containers mark the files they reference, and the deleter then removes every listed file
      // left unmarked.
      foreach (IComponentContainer componentContainer in TypeDictionary.Values)
        componentContainer.TagUsedFiles(deleter);

      deleter.DeleteUnsaved();
    }
  }
}
