/*
 * Manages build guide definitions, stored as ".buildguide" files under "Build Guides", and holds
 * one GuideCapture instance per container. Its Flush wraps the base flush in a profiler timer, and
 * it reports ParallelLeaveRunning as its flush parallelism. The section's localised UI label is
 * set by a callback on the main thread.
 */
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types.BuildGuides;
using SeltaVel.Profiling;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
    public class BuildGuides : AbstractContainer<BuildGuideDefinition>
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Containers_BuildGuides");

        /// <summary>
        /// Created with the container and publicly reassignable; nothing in this class reads it.
        /// </summary>
        public GuideCapture Capturer = new GuideCapture();

        public BuildGuides(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
        {
            GameEvents.Callbacks.DispatchToMainThread(new UiCallback
            {
                _this = this
            });
        }

        public override FlushParallelism CanFlushParallel =>
            FlushParallelism.ParallelLeaveRunning;

        protected override string DirName => "Build Guides";

        protected override string FileExtension => ".buildguide";

        /// <summary>
        /// The definition copies this mod's directory, then is registered before return.
        /// </summary>
        public override IModComponent AddNew()
        {
            BuildGuideDefinition component = new BuildGuideDefinition
            {
                ModDirectoryWithSlash = ModDirectoryWithSlash
            };
            AddComponent(component);
            return component;
        }

        public override void Flush()
        {
            // No try/finally, so a throwing base flush leaves the timer unfinished.
            ModdingProfiler.Instance.FlushingBuildGuides.Start();
            base.Flush();
            ModdingProfiler.Instance.FlushingBuildGuides.Finish(-1f);
        }

        private class UiCallback : ICallback
        {
            public BuildGuides _this;

            public void Do()
            {
                _this.UiContent = new Content(_locFile.Get("Section_BuildGuides", "Build Guides"),
                    new ToolTip(_locFile.Get("Section_BuildGuides_Tip", "Create new building guides")));
            }
        }
    }
}
