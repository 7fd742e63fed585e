/*
 * Holds a mod's component containers in a registry keyed by container type. ConfigureDirectory
 * fills the registry by raising the static module-adding event, so every subscribed handler adds
 * its containers for the given directory. Properties cache the common containers on first read.
 * ConfigureDirectory must run before any property is read, because a cached field is never
 * refreshed once it holds a container.
 */
using SeltaVel.Core.Collections;
using SeltaVel.Modding.Containers;

namespace SeltaVel.Modding {
  public abstract class AssetHolder {
    private Meshes _meshes;
    private Textures _textures;
    private Materials _materials;
    private AssetBundles _assetBundles;
    private AudioClips _audioClips;
    private AudioCollections _audioCollections;
    private ItemGroups _itemGroups;
    private Objects _objects;
    private UiElements _uiElements;
    private TipsOfTheDay _tipsOfTheDay;
    private HelpPages _helpPages;
    private BuildGuides _buildGuides;
    public DictionaryOfTypedTypes<IComponentContainer> TypeDictionary { get; } = new DictionaryOfTypedTypes<IComponentContainer>();

    protected AssetHolder() { }

    public void ConfigureDirectory(string directory) {
      // The instance exists only to raise the static event, so the containers added are whatever
      // the current subscribers supply.
      new ModdingEvents().__AddYourModules(TypeDictionary, directory);
    }

    public T Get<T>() where T : IComponentContainer => TypeDictionary.Get<T>();

    /// <summary>
    /// Get is called only while the field is null, so later registry changes for this type go
    /// unseen.
    /// </summary>
    public Meshes Meshes => _meshes ?? (_meshes = Get<Meshes>());

    public Textures Textures => _textures ?? (_textures = Get<Textures>());

    public Materials Materials => _materials ?? (_materials = Get<Materials>());

    public AssetBundles AssetBundles => _assetBundles ?? (_assetBundles = Get<AssetBundles>());

    public AudioClips AudioClips => _audioClips ?? (_audioClips = Get<AudioClips>());

    public AudioCollections AudioCollections => _audioCollections ?? (_audioCollections = Get<AudioCollections>());

    public ItemGroups ItemGroups => _itemGroups ?? (_itemGroups = Get<ItemGroups>());

    public Objects Objects => _objects ?? (_objects = Get<Objects>());

    public UiElements UiElements => _uiElements ?? (_uiElements = Get<UiElements>());

    public TipsOfTheDay TipsOfTheDay => _tipsOfTheDay ?? (_tipsOfTheDay = Get<TipsOfTheDay>());

    public HelpPages HelpPages => _helpPages ?? (_helpPages = Get<HelpPages>());

    public BuildGuides BuildGuides => _buildGuides ?? (_buildGuides = Get<BuildGuides>());
  }
}
