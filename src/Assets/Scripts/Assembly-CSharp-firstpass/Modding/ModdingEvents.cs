/*
 * Declares static events for container registration and configuration builds, raised through
 * instance methods so any instance reaches all subscribers.
 */
using SeltaVel.Core.Collections;
using SeltaVel.Modding.Containers;

namespace SeltaVel.Modding {
  public class ModdingEvents {
    public delegate void DTypeAdding(IDictionaryOfTypedTypes<IComponentContainer> typeContainer, string directory);

    public delegate void DNewConfigurationBuilt(Configured configuration);

    /// <summary>
    /// The empty default handler lets the event be raised without a null check even when nothing
    /// has subscribed.
    /// </summary>
    public static event DTypeAdding AddYourModules = (dic, dir) => { };

    public void __AddYourModules(IDictionaryOfTypedTypes<IComponentContainer> dictionary, string directory) => AddYourModules(dictionary, directory);

    public static event DNewConfigurationBuilt NewConfigurationBuilt = configuration => { };

    public void __NewConfigurationBuilt(Configured configuration) => NewConfigurationBuilt(configuration);
  }
}
