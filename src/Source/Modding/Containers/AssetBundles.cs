/*
 * Manages the asset bundle definitions of one mod, stored as ".assetBundle" files under an "Asset
 * Bundles" directory. The constructor hands the section's localised title and tooltip to a
 * callback run on the main thread, so UiContent is set later than construction. AddNew creates a
 * definition bound to this mod's directory and registers it, and the container reports
 * ParallelLeaveRunning as its flush parallelism.
 */
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Profiling;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
    public class AssetBundles : AbstractContainer<AssetBundleDefinition>
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Containers_AssetBundles");

        /// <summary>
        /// UiContent stays unset until the dispatched callback runs, so code reading it straight
        /// after construction must allow for that.
        /// </summary>
        public AssetBundles(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
        {
            GameEvents.Callbacks.DispatchToMainThread(new UiCallback
            {
                _this = this
            });
        }

        public override FlushParallelism CanFlushParallel =>
            FlushParallelism.ParallelLeaveRunning;


        protected override string DirName => "Asset Bundles";

        protected override string FileExtension => ".assetBundle";

        /// <summary>
        /// The new definition copies this container's ModDirectoryWithSlash so it belongs to the
        /// same mod; it is registered before being returned.
        /// </summary>
        public override IModComponent AddNew()
        {
            AssetBundleDefinition component = new AssetBundleDefinition
            {
                ModDirectoryWithSlash = ModDirectoryWithSlash
            };
            AddComponent(component);
            return component;
        }

        /// <summary>
        /// Do takes no arguments, so the target container travels in this field.
        /// </summary>
        private class UiCallback : ICallback
        {
            public AssetBundles _this;

            public void Do()
            {
                _this.UiContent = new Content(_locFile.Get("Section_AssetBundles", "Asset bundles"),
                    new ToolTip(
                        _locFile.Get("Section_AssetBundles_Tip",
                            "Create asset bundles. These should be made in Unity 2017.4.25.")));
            }
        }
    }
}
