/*
 * Serialized Unity asset holding the layout rectangles and GUIStyles for the workshop screen,
 * reached through R_Modding.SO_ModdingWorkshopUi. The initialisers here are only defaults, a 100
 * by 100 rect at the origin and an empty GUIStyle. Unity replaces them with the values stored in
 * the asset when it is loaded.
 */
using UnityEngine;

namespace SeltaVel.Modding.Ui
{
    public class SO_ModdingWorkshopUi : ScriptableObject
    {
        public Rect R_TabSelect = new Rect(0f, 0f, 100f, 100f);

        public Rect R_CreateSelectPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_TreeViewPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_LoadButton = new Rect(0f, 0f, 100f, 100f);

        public Rect R_CreateUploadPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_UploadBar = new Rect(0f, 0f, 100f, 100f);

        public Rect R_ManagePanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_ReplacementPlanetPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_InstallContentPanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_SaveTreePanel = new Rect(0f, 0f, 100f, 100f);

        public Rect R_SaveNameBox = new Rect(0f, 0f, 100f, 100f);

        public Rect R_SaveButton = new Rect(0f, 0f, 100f, 100f);

        public Rect R_InstallLocationPanel = new Rect(0f, 0f, 100f, 100f);

        /// <summary>
        /// Panel and heading styles come first. The attribute and subscription styles each pair a
        /// normal variant with a locked or selected one.
        /// </summary>
        public GUIStyle STYLE_Panel = new GUIStyle();

        public GUIStyle STYLE_Heading = new GUIStyle();

        public GUIStyle STYLE_AttributeLocked = new GUIStyle();

        public GUIStyle STYLE_Attribute = new GUIStyle();

        public GUIStyle STYLE_Subscription = new GUIStyle();

        public GUIStyle STYLE_SubscriptionSelected = new GUIStyle();

        /// <summary>
        /// The help rects for create, manage and view all share the single STYLE_Help.
        /// </summary>
        public Rect R_HelpCreate = new Rect(0f, 0f, 100f, 100f);

        public GUIStyle STYLE_Help = new GUIStyle();

        public Rect R_HelpManage = new Rect(0f, 0f, 100f, 100f);

        public Rect R_HelpView = new Rect(0f, 0f, 100f, 100f);
    }
}
