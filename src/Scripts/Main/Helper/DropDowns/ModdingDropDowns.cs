/*
 * Builds the localized drop-down menus that the modding editors use to pick block, sound, shader,
 * texture-source, radar and resource settings. Each menu pairs a translated label and tooltip with
 * the typed value it stands for. A static constructor creates all of them once: it loads the
 * localisation file first, then builds each menu and fills it with SetItems. The menus are exposed
 * through static properties with private setters, so only this class assigns them, while all
 * callers share the same menu instances. The block geometry menus come ready-made from
 * GeometryDropDowns; every other menu is filled here.
 */
using SeltaVel.Core.Enumerations;
using SeltaVel.Effects.SoundSystem;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Layouts.DropDowns;
using UnityEngine;

namespace SeltaVel.Modding.Helper
{
    /// <summary>
    /// C# runs the static constructor before the first access to any static member, so reading any
    /// property or _locFile pays the full build cost at that moment. That cost includes the 100
    /// rotation menus. If the constructor throws, the runtime reports a
    /// TypeInitializationException, and every later access to the class fails the same way.
    /// </summary>
    public static class ModdingDropDowns
    {
        /// <summary>
        /// The constructor never sets this property, so it holds its type's default value until
        /// some code assigns it. Unlike the menu properties, its setter is public, so any caller
        /// can overwrite it at any time.
        /// </summary>
        public static BlockGeometry GeometryNowSelected { get; set; }

        /// <summary>
        /// Its items come entirely from GeometryDropDowns.CreateGeometryList; this class adds none.
        /// </summary>
        public static DropDownMenuAlt<BlockGeometry> DDM_BlockGeometry { get; private set; }

        /// <summary>
        /// Built by a separate call to the same factory, so its item list matches
        /// DDM_BlockGeometry, but it holds whatever that second call returned.
        /// </summary>
        public static DropDownMenuAlt<BlockGeometry> DDM_BlockGeometryForPresets { get; private set; }

        /// <summary>
        /// Ordered from no explosion up to huge, which is also the order the constructor adds the
        /// items.
        /// </summary>
        public static DropDownMenuAlt<enumBlockExplosion> DDM_ExplosionSize { get; private set; }

        /// <summary>
        /// Despite the YesNo type, this menu has three choices. The third,
        /// dependsOnBlockPlacementRules, defers the decision to the main construct's placement
        /// rules.
        /// </summary>
        public static DropDownMenuAlt<YesNo> DDM_YesNoDepends { get; private set; }

        /// <summary>
        /// Four entries: regular, rotating, movable and plate.
        /// </summary>
        public static DropDownMenuAlt<PartType> DDM_PartType { get; private set; }

        /// <summary>
        /// Items run from lowest to highest priority, as their tooltips say.
        /// </summary>
        public static DropDownMenuAlt<SoundPriority> DDM_SoundPriority { get; private set; }

        /// <summary>
        /// An array of 100 separate menus, each holding the same 16 orientations, one per index
        /// from 0 to 99. Index 100 or above throws IndexOutOfRangeException.
        /// </summary>
        public static DropDownMenuAlt<Quaternion>[] DDM_LocalRotations { get; private set; }

        /// <summary>
        /// Four shader choices: full block, simple block, glass block and glass.
        /// </summary>
        public static DropDownMenuAlt<ShaderType> DDM_ShaderSelection { get; private set; }

        /// <summary>
        /// Twelve entries, listed with the number shown in each label rising from 0.1 to 20, after
        /// the no-return entry.
        /// </summary>
        public static DropDownMenuAlt<RadarCrossSection> DDM_RadarCrossSection { get; private set; }

        /// <summary>
        /// Six units: unit, kilogram, metre, litre, cubic metre and square metre.
        /// </summary>
        public static DropDownMenuAlt<ResourceUnit> DDM_ResourceUnit { get; private set; }

        public static DropDownMenuAlt<ResourceType> DDM_ResourceType { get; private set; }

        public static DropDownMenuAlt<ResourceGroupType> DDM_ResourceGroupType { get; private set; }

        /// <summary>
        /// Chooses where a texture is loaded from: a file next to the assets, or Unity's built-in
        /// Resources folder.
        /// </summary>
        public static DropDownMenuAlt<ModSource> DDM_ModSourceTextures { get; private set; }

        /// <summary>
        /// Chooses between artwork shipped with the game and artwork fetched from a web address.
        /// </summary>
        public static DropDownMenuAlt<ImageSource> DDM_ArtSource { get; private set; }

        public static DropDownMenuAlt<HoleType> DDM_HoleType { get; private set; }

        /// <summary>
        /// Runs once, before first use. Every label and tooltip is read from the localisation file
        /// here, so the menu text reflects whichever language was loaded at that moment. Nothing in
        /// this class fetches it again later.
        /// </summary>
        static ModdingDropDowns()
        {
            // This must stay the first step, because every item below calls _locFile.Get or
            // _locFile.Format. The field starts out null, so calling either before this assignment
            // would throw NullReferenceException.
            _locFile = Loc.GetFile("Modding_DropDowns");

            // Every menu built directly in this file passes TextAnchor.MiddleCenter, Unity's value
            // for centred text.
            DDM_PartType = new DropDownMenuAlt<PartType>(TextAnchor.MiddleCenter);
            // SetItems receives the items in this order: Default maps to regularBlock, and the
            // rest map to the enum member they name.
            DDM_PartType.SetItems(
                new DropDownMenuAltItem<PartType>
                {
                    Name = _locFile.Get("DropDown_Default", "Default", true),
                    ObjectForAction = PartType.regularBlock,
                    ToolTip = ""
                },
                new DropDownMenuAltItem<PartType>
                {
                    Name = _locFile.Get("DropDown_Rotating", "Rotating", true),
                    ObjectForAction = PartType.rotatingBlock,
                    ToolTip = ""
                },
                new DropDownMenuAltItem<PartType>
                {
                    Name = _locFile.Get("DropDown_Movable", "Movable", true),
                    ObjectForAction = PartType.movableBlock,
                    ToolTip = ""
                },
                new DropDownMenuAltItem<PartType>
                {
                    Name = _locFile.Get("DropDown_Plate", "Plate", true),
                    ObjectForAction = PartType.plate,
                    ToolTip = ""
                }
            );

            // The geometry items are built inside GeometryDropDowns. Editing that method changes
            // both geometry menus at once.
            DDM_BlockGeometry = GeometryDropDowns.CreateGeometryList();
            // A second, separate call, so this property does not simply alias the reference stored
            // in DDM_BlockGeometry.
            DDM_BlockGeometryForPresets = GeometryDropDowns.CreateGeometryList();
            DDM_ExplosionSize = new DropDownMenuAlt<enumBlockExplosion>(TextAnchor.MiddleCenter);
            // Each item reads its name and tooltip from its own key, with the English text as the
            // fallback argument. Only the huge entry's tooltip mentions a current use.
            DDM_ExplosionSize.SetItems
            (
                new DropDownMenuAltItem<enumBlockExplosion>
                {
                    Name = _locFile.Get("DropDown_NoExplosion", "No explosion", true),
                    ToolTip = _locFile.Get("DropDown_NoExplosion_Tip", "No explosion", true),
                    ObjectForAction = enumBlockExplosion.none
                },
                new DropDownMenuAltItem<enumBlockExplosion>
                {
                    Name = _locFile.Get("DropDown_TinyExplosion", "Tiny explosion", true),
                    ToolTip = _locFile.Get("DropDown_TinyExplosion_Tip", "Tiny explosion on block death.", true),
                    ObjectForAction = enumBlockExplosion.tiny
                },
                new DropDownMenuAltItem<enumBlockExplosion>
                {
                    Name = _locFile.Get("DropDown_SmallExplosion", "Small explosion", true),
                    ToolTip = _locFile.Get("DropDown_SmallExplosion_Tip", "Small explosion on block death.", true),
                    ObjectForAction = enumBlockExplosion.small
                },
                new DropDownMenuAltItem<enumBlockExplosion>
                {
                    Name = _locFile.Get("DropDown_MediumExplosion", "Medium explosion", true),
                    ToolTip = _locFile.Get("DropDown_MediumExplosion_Tip", "Medium explosion on block death.", true),
                    ObjectForAction = enumBlockExplosion.medium
                },
                new DropDownMenuAltItem<enumBlockExplosion>
                {
                    Name = _locFile.Get("DropDown_LargeExplosion", "Large explosion", true),
                    ToolTip = _locFile.Get("DropDown_LargeExplosion_Tip", "Large explosion on block death.", true),
                    ObjectForAction = enumBlockExplosion.large
                },
                new DropDownMenuAltItem<enumBlockExplosion>
                {
                    Name = _locFile.Get("DropDown_HugeExplosion", "Huge explosion", true),
                    ToolTip = _locFile.Get("DropDown_HugeExplosion_Tip", "Huge explosion on block death. Currently used for ammo barrels.", true),
                    ObjectForAction = enumBlockExplosion.huge
                }
             );

            // Offers only two hole materials, metal and wood.
            DDM_HoleType = new DropDownMenuAlt<HoleType>(TextAnchor.MiddleCenter);
            // These items set no localized tooltip, unlike most other menus here.
            DDM_HoleType.SetItems
            (
                new DropDownMenuAltItem<HoleType>
                {
                    Name = _locFile.Get("DropDown_Metal", "Metal", true),
                    ToolTip = "",
                    ObjectForAction = HoleType.metal
                },
                new DropDownMenuAltItem<HoleType>
                {
                    Name = _locFile.Get("DropDown_Wood", "Wood", true),
                    ToolTip = "",
                    ObjectForAction = HoleType.wood
                }
             );

            DDM_YesNoDepends = new DropDownMenuAlt<YesNo>(TextAnchor.MiddleCenter);
            // Three items whose labels describe placement on subconstructs such as turrets and
            // spinners: always, never, or only if the main construct type allows it.
            DDM_YesNoDepends.SetItems
            (
             new DropDownMenuAltItem<YesNo>
             {
                 Name = _locFile.Get("DropDown_PlaceableOnAllSubconstructs", "Placeable on all subconstructs", true),
                 ToolTip = _locFile.Get("DropDown_PlaceableOnAllSubconstructs_Tip", "Placeable on all turrets and spinners", true),
                 ObjectForAction = YesNo.yes
             },
                new DropDownMenuAltItem<YesNo>
                {
                    Name = _locFile.Get("DropDown_PlaceableOnNoSubconstructs", "Placeable on NO subconstructs", true),
                    ToolTip = _locFile.Get("DropDown_PlaceableOnNoSubconstructs_Tip", "Not Placeable on any turrets and spinners", true),
                    ObjectForAction = YesNo.no
                },
                new DropDownMenuAltItem<YesNo>
                {
                    Name = _locFile.Get("DropDown_PlaceableOnAllSubconstructsIfCorrect", "Placeable on all subconstructs if correct mainconstruct type", true),
                    ToolTip = _locFile.Get("DropDown_PlaceableOnAllSubconstructsIfCorrect_Tip", "Placeable on all turrets and spinners if allowed on the mainconstruct type.", true),
                    ObjectForAction = YesNo.dependsOnBlockPlacementRules
                }
            );

            DDM_SoundPriority = new DropDownMenuAlt<SoundPriority>(TextAnchor.MiddleCenter);
            // Items are added from Lowest to MustHear, matching their tooltips from lowest to
            // highest priority.
            DDM_SoundPriority.SetItems
            (
                new DropDownMenuAltItem<SoundPriority>
                {
                    Name = _locFile.Get("DropDown_Lowest", "Lowest", true),
                    ToolTip = _locFile.Get("DropDown_Lowest_Tip", "Lowest priority sound effect", true),
                    ObjectForAction = SoundPriority.Lowest
                },
                new DropDownMenuAltItem<SoundPriority>
                {
                    Name = _locFile.Get("DropDown_NiceToHave", "Nice to have", true),
                    ToolTip = _locFile.Get("DropDown_NiceToHave_Tip", "Second lowest priority sound effect", true),
                    ObjectForAction = SoundPriority.NiceToHave
                },
                new DropDownMenuAltItem<SoundPriority>
                {
                    Name = _locFile.Get("DropDown_ShouldHear", "Should hear", true),
                    ToolTip = _locFile.Get("DropDown_ShouldHear_Tip", "Second highest priority sound effect", true),
                    ObjectForAction = SoundPriority.ShouldHear
                },
                new DropDownMenuAltItem<SoundPriority>
                {
                    Name = _locFile.Get("DropDown_MustHear", "Must hear", true),
                    ToolTip = _locFile.Get("DropDown_MustHear_Tip", "Highest priority sound effect", true),
                    ObjectForAction = SoundPriority.MustHear
                }
            );

            // Each of the 100 slots gets its own menu object rather than one shared instance, so
            // every index can be read or driven on its own.
            DDM_LocalRotations = new DropDownMenuAlt<Quaternion>[100];

            // Each pass makes 32 localisation lookups (16 names and 16 tooltips), so the loop
            // performs 3200 lookups in total, all during type initialisation.
            for (int i = 0; i < 100; i += 1)
            {
                DDM_LocalRotations[i] = new DropDownMenuAlt<Quaternion>(TextAnchor.MiddleCenter);
                // Sixteen orientations follow. Unity's Quaternion.Euler rotates about z, then x,
                // then y. For example, Euler(0, 90, 0) turns forward (0,0,1) about y into (1,0,0),
                // which is right. Euler(-90, 0, 0) turns forward into up and up into backwards,
                // matching "Up (backwards)". The LookRotation entries keep the given forward
                // direction and set up to Vector3.down, which rolls that facing 180 degrees about
                // its forward axis.
                DDM_LocalRotations[i].SetItems
                (
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_Forwards", "Forwards", true),
                        ToolTip = _locFile.Get("DropDown_Forwards_Tip", "Forwards is forwards and up is up", true),
                        ObjectForAction = Quaternion.Euler(0, 0, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_Backwards", "Backwards", true),
                        ToolTip = _locFile.Get("DropDown_Backwards_Tip", "Forwards is backwards and up is up", true),
                        ObjectForAction = Quaternion.Euler(0, 180, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_Right2", "Right", true),
                        ToolTip = _locFile.Get("DropDown_Right2_Tip", "Forward is right and up is up", true),
                        ObjectForAction = Quaternion.Euler(0, 90, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_Left2", "Left", true),
                        ToolTip = _locFile.Get("DropDown_Left2_Tip", "Forward is left and up is up", true),
                        ObjectForAction = Quaternion.Euler(0, -90, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_ForwardsDown", "Forwards (Down)", true),
                        ToolTip = _locFile.Get("DropDown_ForwardsDown_Tip", "Forwards is forwards and up is down", true),
                        ObjectForAction = Quaternion.LookRotation(Vector3.forward, (Vector3.down))
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_BackwardsDown", "Backwards (Down)", true),
                        ToolTip = _locFile.Get("DropDown_BackwardsDown_Tip", "Forwards is backwards and up is down", true),
                        ObjectForAction = Quaternion.LookRotation(Vector3.back, (Vector3.down))
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_RightDown", "Right (Down)", true),
                        ToolTip = _locFile.Get("DropDown_RightDown_Tip", "Forward is right and up is down", true),
                        ObjectForAction = Quaternion.LookRotation(Vector3.right, (Vector3.down))
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_LeftDown", "Left (Down)", true),
                        ToolTip = _locFile.Get("DropDown_LeftDown_Tip", "Forward is left and up is down", true),
                        ObjectForAction = Quaternion.LookRotation(Vector3.left, (Vector3.down))
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_UpBackwards", "Up (backwards)", true),
                        ToolTip = _locFile.Get("DropDown_UpBackwards_Tip", "Forward is up and up is backwards", true),
                        ObjectForAction = Quaternion.Euler(-90, 0, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_UpForwards", "Up (forwards)", true),
                        ToolTip = _locFile.Get("DropDown_UpForwards_Tip", "Forward is up and up is forwards", true),
                        ObjectForAction = Quaternion.Euler(-90, 180, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_UpRight", "Up (right)", true),
                        ToolTip = _locFile.Get("DropDown_UpRight_Tip", "Forward is up and up is right", true),
                        ObjectForAction = Quaternion.Euler(-90, 90, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_UpLeft", "Up (left)", true),
                        ToolTip = _locFile.Get("DropDown_UpLeft_Tip", "Forward is up and up is left", true),
                        ObjectForAction = Quaternion.Euler(-90, -90, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_DownForwards", "Down (forwards)", true),
                        ToolTip = _locFile.Get("DropDown_DownForwards_Tip", "Forward is down and up is forwards", true),
                        ObjectForAction = Quaternion.Euler(90, 0, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_DownBack", "Down (back)", true),
                        ToolTip = _locFile.Get("DropDown_DownBack_Tip", "Forward is down and up is forwards", true),
                        ObjectForAction = Quaternion.Euler(90, 180, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_DownRight", "Down (right)", true),
                        ToolTip = _locFile.Get("DropDown_DownRight_Tip", "Forward is down and up is right", true),
                        ObjectForAction = Quaternion.Euler(90, 90, 0)
                    },
                    new DropDownMenuAltItem<Quaternion>
                    {
                        Name = _locFile.Get("DropDown_DownLeft", "Down (left)", true),
                        ToolTip = _locFile.Get("DropDown_DownLeft_Tip", "Forward is down and up is left", true),
                        ObjectForAction = Quaternion.Euler(90, -90, 0)
                    }
                );
            }

            DDM_ShaderSelection = new DropDownMenuAlt<ShaderType>(TextAnchor.MiddleCenter);
            // Two opaque block shaders are followed by two transparent ones. GlassBlock is for
            // blocks and Glass for secondary objects, as their tooltips say.
            DDM_ShaderSelection.SetItems
            (
                new DropDownMenuAltItem<ShaderType>
                {
                    Name = _locFile.Get("DropDown_FullBlock", "Full block", true),
                    ToolTip = _locFile.Get("DropDown_FullBlock_Tip", "color, normal, AO, parallax, roughness, metallic", true),
                    ObjectForAction = ShaderType.FullBlock
                },
                new DropDownMenuAltItem<ShaderType>
                {
                    Name = _locFile.Get("DropDown_SimpleBlock", "Simple block", true),
                    ToolTip =  _locFile.Get("DropDown_SimpleBlock_Tip", "Doesn't use full PBR- just color and normal maps.", true),
                    ObjectForAction = ShaderType.SimpleBlock
                },
                new DropDownMenuAltItem<ShaderType>
                {
                    Name = _locFile.Get("DropDown_GlassBlockShader", "Glass block shader", true),
                    ToolTip = _locFile.Get("DropDown_GlassBlockShader_Tip", "Transparent for glass blocks", true),
                    ObjectForAction = ShaderType.GlassBlock
                },
                new DropDownMenuAltItem<ShaderType>
                {
                    Name = _locFile.Get("DropDown_GlassShader", "Glass shader", true),
                    ToolTip = _locFile.Get("DropDown_GlassShader_Tip", "Transparent for glass secondary objects (not blocks)", true),
                    ObjectForAction = ShaderType.Glass
                }
            );

            DDM_ModSourceTextures = new DropDownMenuAlt<ModSource>(TextAnchor.MiddleCenter);
            // File means a path relative to the assets folders. Resources means an asset packed
            // into the game build.
            DDM_ModSourceTextures.SetItems
            (
                new DropDownMenuAltItem<ModSource>
                {
                    Name = _locFile.Get("DropDown_File", "File", true),
                    ToolTip = _locFile.Get("DropDown_File_Tip", "A file location, relative to the assets folders. Basically just the name and extension of the file", true),
                    ObjectForAction = ModSource.File
                },
                new DropDownMenuAltItem<ModSource>
                {
                    Name = _locFile.Get("DropDown_UnityInternalResourcesFolder", "Unity internal Resources folder", true),
                    ToolTip = _locFile.Get("DropDown_UnityInternalResourcesFolder_Tip", "The file is inside the unity resources and was packaged up with the game. Generally for developer use only.", true),
                    ObjectForAction = ModSource.Resources
                }
            );

            DDM_ArtSource = new DropDownMenuAlt<ImageSource>(TextAnchor.MiddleCenter);
            // Maps the two label choices onto ImageSource.LocalGameResource and
            // ImageSource.WebSource.
            DDM_ArtSource.SetItems
            (
                new DropDownMenuAltItem<ImageSource>
                {
                    Name = _locFile.Get("DropDown_BuiltInArtwork", "Built in artwork", true),
                    ToolTip = _locFile.Get("DropDown_BuiltInArtwork_Tip", "Images that ship with the game", true),
                    ObjectForAction = ImageSource.LocalGameResource
                },
                new DropDownMenuAltItem<ImageSource>
                {
                    Name = _locFile.Get("DropDown_WebsiteSource", "Website source", true),
                    ToolTip = _locFile.Get("DropDown_WebsiteSource_Tip", "Provide the web address of the artwork", true),
                    ObjectForAction = ImageSource.WebSource
                }
            );

            DDM_RadarCrossSection = new DropDownMenuAlt<RadarCrossSection>(TextAnchor.MiddleCenter);
            // Apart from the first entry, the names use _locFile.Format. The float after the
            // default text fills the {0} placeholder in the label, for example 0.1f in "Radar
            // proof material ({0})". The number is only label text here: nothing in this code
            // links it to the enum value, so changing one does not change the other.
            DDM_RadarCrossSection.SetItems
            (
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Get("DropDown_NoRadarReturn", "No radar return", true),
                    ToolTip = _locFile.Get("DropDown_NoRadarReturn_Tip", "This block adds nothing to the detectability by radar of this vehicle", true),
                    ObjectForAction = RadarCrossSection.NoRadarReturn
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_RadarProofMaterial", "Radar proof material ({0})", 0.1f),
                    ToolTip = _locFile.Get("DropDown_RadarProofMaterial_Tip", "This block has only a few faces which are all machined to perfect flatness and is made of a material that is designed to have the lowest possible radar return", true),
                    ObjectForAction = RadarCrossSection.RadarProofMaterial
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_ReducedRadarMaterial", "Reduced radar material ({0})", 0.2f),
                    ToolTip = _locFile.Get("DropDown_ReducedRadarMaterial_Tip", "This block has only a few faces which are all machined to perfect flatness and is made of a material that is designed to have the a low radar return", true),
                    ObjectForAction = RadarCrossSection.ReducedRadarMaterial
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_StandardRadarMaterial", "Standard radar material ({0})", 0.3f),
                    ToolTip = _locFile.Get("DropDown_StandardRadarMaterial_Tip", "This block has only a few faces which are all machined to a good flatness and is made of a material that has a regular radar return", true),
                    ObjectForAction = RadarCrossSection.StandardRadarMaterial
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_HighRadarMaterial", "High radar material ({0})", 0.5f),
                    ToolTip = _locFile.Get("DropDown_HighRadarMaterial_Tip", "This block has only a few faces which are all machined to a poor flatness and is made of a material that has a high radar return due to large numbers of rivets, plates, groves or bevels.", true),
                    ObjectForAction = RadarCrossSection.HighRadarMaterial
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_SuperhighRadarMaterial", "Superhigh radar material ({0})", 0.8f),
                    ToolTip = _locFile.Get("DropDown_SuperhighRadarMaterial_Tip", "This block has only a few faces which are all machined to a terrible flatness and is made of a material that has a huge radar return due to large numbers of rivets, plates, groves or bevels.", true),
                    ObjectForAction = RadarCrossSection.SuperhighRadarMaterial
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_FlatishObject", "Flatish object (cubiod?) ({0})", 1f),
                    ToolTip = _locFile.Get("DropDown_FlatishObject_Tip", "This component is roughly cuboid or some other simple geometrical shape. It's radar return is lower than most complex objects.", true),
                    ObjectForAction = RadarCrossSection.FlatishObject
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_SlightlyIrregularObject", "Slightly irregular object (still a bit cuboid!) ({0})", 1.5f),
                    ToolTip = _locFile.Get("DropDown_SlightlyIrregularObject_Tip", "This component is roughly cuboid or some other simple geometrical shape- but it has some complicated bevels and extra parts. It's radar return is lower than most complex objects but worse an a lot of simple objects.", true),
                    ObjectForAction = RadarCrossSection.SlightlyIrregular
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_IrregularObject", "Irregular object ({0})", 3f),
                    ToolTip = _locFile.Get("DropDown_IrregularObject_Tip", "This component is irregular but still made of flatish faces. It's radar return is lower than more complex objects.", true),
                    ObjectForAction = RadarCrossSection.Irregular
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_SlightlyCurvedObject", "Slightly curved object ({0})", 5f),
                    ToolTip = _locFile.Get("DropDown_SlightlyCurvedObject_Tip", "This component is slightly curved. It definitely returns strong radar signals in a large number of directions but it's curved surface area is relatively low.", true),
                    ObjectForAction = RadarCrossSection.SlightlyCurved
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_CurvedObject", "Curved object ({0})", 10f),
                    ToolTip = _locFile.Get("DropDown_CurvedObject_Tip", "This component is curved. It definitely returns strong radar signals in a large number of directions.", true),
                    ObjectForAction = RadarCrossSection.Curved
                },
                new DropDownMenuAltItem<RadarCrossSection>()
                {
                    Name = _locFile.Format("DropDown_TerribleObject", "Terrible object ({0})", 20f),
                    ToolTip = _locFile.Get("DropDown_TerribleObject_Tip", "This component is full of curves, bevels, corner cubes and other highly radar reflective surfaces.", true),
                    ObjectForAction = RadarCrossSection.Terrible
                }
            );

             // The name keys DropDown_Ammo and DropDown_Fuel are also used in
             // DDM_ResourceGroupType, so editing those translations changes the labels in both
             // menus. The tooltips here use the separate keys DropDown_Ammo_Tip2 and
             // DropDown_Fuel_Tip2, so tooltips can differ between the two menus.
             DDM_ResourceType = new DropDownMenuAlt<ResourceType>(TextAnchor.MiddleCenter);
            // Four categories, from raw through processed to the ammunition and fuel end products.
            DDM_ResourceType.SetItems
            (
                new DropDownMenuAltItem<ResourceType>
                {
                    Name = _locFile.Get("DropDown_Raw", "Raw", true),
                    ToolTip = _locFile.Get("DropDown_Raw_Tip", "Raw resource which can be foraged / scavenged / mined / etc", true),
                    ObjectForAction = ResourceType.Raw
                },
                new DropDownMenuAltItem<ResourceType>
                {
                    Name = _locFile.Get("DropDown_Processed", "Processed", true),
                    ToolTip = _locFile.Get("DropDown_Processed_Tip", "A processed resource like copper ingots or wooden planks. Not quite usable nor findable", true),
                    ObjectForAction = ResourceType.Processed
                },
                new DropDownMenuAltItem<ResourceType>
                {
                    Name = _locFile.Get("DropDown_Ammo", "Ammo", true), 
                    ToolTip = _locFile.Get("DropDown_Ammo_Tip2", "Ammo end product", true),
                    ObjectForAction = ResourceType.Ammunition
                },
                new DropDownMenuAltItem<ResourceType>
                {
                    Name = _locFile.Get("DropDown_Fuel", "Fuel", true), 
                    ToolTip = _locFile.Get("DropDown_Fuel_Tip2", "A fuel source (void stone, for example)", true),
                    ObjectForAction = ResourceType.Fuel
                }
            );

            // Shares its Ammo and Fuel name keys with DDM_ResourceType but reads different tooltip
            // keys. Misc comes first as the unassigned group.
            DDM_ResourceGroupType = new DropDownMenuAlt<ResourceGroupType>(TextAnchor.MiddleCenter);
            DDM_ResourceGroupType.SetItems
            (
                new DropDownMenuAltItem<ResourceGroupType>
                {
                    Name = _locFile.Get("DropDown_Misc", "Misc", true), 
                    ToolTip = _locFile.Get("DropDown_Misc_Tip", "Unassigned type..", true),
                    ObjectForAction = ResourceGroupType.Misc
                },
                new DropDownMenuAltItem<ResourceGroupType>
                {
                    Name = _locFile.Get("DropDown_Ammo", "Ammo", true), 
                    ToolTip = _locFile.Get("DropDown_Ammo_Tip", "Ammo type", true),
                    ObjectForAction = ResourceGroupType.Ammo
                },
                new DropDownMenuAltItem<ResourceGroupType>
                {
                    Name = _locFile.Get("DropDown_Fuel", "Fuel", true), 
                    ToolTip = _locFile.Get("DropDown_Fuel_Tip", "Fuel type", true),
                    ObjectForAction = ResourceGroupType.Fuel
                }
            );

             DDM_ResourceUnit = new DropDownMenuAlt<ResourceUnit>(TextAnchor.MiddleCenter);
            // The tooltips give worked examples of each unit: one cannon as a unit, 1.5 kg of pig
            // iron per kg of cast iron, and one litre of water per beer. The square-metre tooltip
            // says the code assumes a 100 mm thickness.
            DDM_ResourceUnit.SetItems
            (
                new DropDownMenuAltItem<ResourceUnit>
                {
                    Name = _locFile.Get("DropDown_Unit", "Unit", true), 
                    ToolTip = _locFile.Get("DropDown_Unit_Tip", "e.g. 1 cannon, 1 chair.", true),
                    ObjectForAction = ResourceUnit.unit
                },
                new DropDownMenuAltItem<ResourceUnit>
                {
                    Name = _locFile.Get("DropDown_Kg", "Kg", true), 
                    ToolTip = _locFile.Get("DropDown_Kg_Tip", "a kilogram. e.g.  1 Kg of cast iron requires 1.5Kg of pig iron.", true),
                    ObjectForAction = ResourceUnit.Kg
                }, 
                new DropDownMenuAltItem<ResourceUnit>
                {
                    Name = _locFile.Get("DropDown_Meter", "Meter", true), 
                    ToolTip = _locFile.Get("DropDown_Meter_Tip", "Unit of length. e.g. 1 metre of electric cable requires 1 meter of copper cable.", true),
                    ObjectForAction = ResourceUnit.metre
                }, 
                new DropDownMenuAltItem<ResourceUnit>
                {
                    Name = _locFile.Get("DropDown_Litre", "Litre", true), 
                    ToolTip = _locFile.Get("DropDown_Litre_Tip", "Unit of volume. A beer needs 1 litre of water", true),
                    ObjectForAction = ResourceUnit.litre
                }, 
                new DropDownMenuAltItem<ResourceUnit>
                {
                    Name = _locFile.Get("DropDown_CubicMeters", "Cubic meters", true), 
                    ToolTip = _locFile.Get("DropDown_CubicMeters_Tip", "Another unit of volume. Used for structural materials and plate", true),
                    ObjectForAction = ResourceUnit.cubicMetre
                }, 
                new DropDownMenuAltItem<ResourceUnit>
                {
                    Name = _locFile.Get("DropDown_MeterSquared", "Meter squared", true), 
                    ToolTip = _locFile.Get("DropDown_MeterSquared_Tip", "an area. Useful for control surfaces or other things generally of a given thickness (code assumes 100mm)", true),
                    ObjectForAction = ResourceUnit.metreSquared
                }
            );
        }

        /// <summary>
        /// Public and not read-only, so other code can replace it. A new file affects only lookups
        /// made afterwards; labels already copied into the menu items during construction keep
        /// their old text.
        /// </summary>
        public static ILocFile _locFile;
    }
}
