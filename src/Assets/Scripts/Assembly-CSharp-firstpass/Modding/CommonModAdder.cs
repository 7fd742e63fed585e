/*
 * Subscribes a handler to the module-adding event that registers the standard containers, so every
 * registry configured after Kick receives sixteen containers rooted at its directory. Registries
 * configured before Kick get none of these.
 */
using SeltaVel.Core.Collections;
using SeltaVel.Modding.Containers;

namespace SeltaVel.Modding {
  public static class CommonModAdder {
    private static bool _kicked = false;

    public static void Kick() {
      // Without this guard a second call would subscribe AddNow again, and each container type
      // would be added twice per event.
      if (_kicked) return;

      _kicked = true;
      ModdingEvents.AddYourModules += AddNow;
    }

    public static void AddNow(IDictionaryOfTypedTypes<IComponentContainer> dictionary, string directory) {
      dictionary.Add(new Textures(directory));

      // The replacement containers have no cached property on AssetHolder and are reached through
      // Get<T>.
      dictionary.Add(new TextureReplaces(directory));

      dictionary.Add(new Objects(directory));

      dictionary.Add(new Meshes(directory));

      dictionary.Add(new MeshReplaces(directory));

      dictionary.Add(new Materials(directory));

      dictionary.Add(new MaterialReplaces(directory));

      dictionary.Add(new HelpPages(directory));

      dictionary.Add(new ItemGroups(directory));

      dictionary.Add(new AudioClips(directory));

      dictionary.Add(new AudioClipReplaces(directory));

      dictionary.Add(new AudioCollections(directory));

      dictionary.Add(new TipsOfTheDay(directory));

      dictionary.Add(new UiElements(directory));

      dictionary.Add(new BuildGuides(directory));

      dictionary.Add(new AssetBundles(directory));
    }
  }
}
