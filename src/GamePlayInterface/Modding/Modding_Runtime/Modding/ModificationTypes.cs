/*
 * Shared mod enums: Dirs, a bit-flag set of six directions with named combinations;
 * ModComponentType, one entry per kind of mod component; and ModSource, where a mod's files come
 * from.
 */
using System;

namespace SeltaVel.Modding.Types
{
    [Flags]
    public enum Dirs
    {
        None     = 0,
        Forward  = 1,
        Backward = 2,
        Left     = 4,
        Right    = 8,
        Up       = 16,
        Down     = 32,
        /// <summary>
        /// All sets every one of the six bits: 1+2+4+8+16+32 = 63.
        /// </summary>
        All      = Forward | Backward | Left | Right | Up | Down,
        /// <summary>
        /// NotBack is All without Backward: 63 - 2 = 61.
        /// </summary>
        NotBack  = Forward       | Left    | Right    | Up | Down,
        /// <summary>
        /// NoX leaves out Left and Right: 1+2+16+32 = 51.
        /// </summary>
        NoX      = Forward       | Backward | Up       | Down,
        Y        = Up            | Down,
        Z        = Forward       | Backward,
        /// <summary>
        /// Corner is Backward plus Down: 2 + 32 = 34.
        /// </summary>
        Corner   = Backward      | Down,
        TWay     = Forward       | Backward | Down,
        /// <summary>
        /// FWay holds the four directions other than Up and Down: 1+2+8+4 = 15.
        /// </summary>
        FWay     = Forward       | Backward | Right | Left
    }

    /// <summary>
    /// Values are implicit and numbered from zero in declared order, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum ModComponentType
    {
        ModItself,
        Item,
        ItemReplace,
        ItemDuplicateAndChange,
        Mesh,
        MeshReplace,
        Texture,
        TextureReplace,
        Material,
        MaterialReplace,
        HelpPage,
        ItemGroup,
        InventoryTab,
        CharacterItem,
        AudioClip,
        AudioClipReplace,
        Objects,
        AudioClipCollection,
        BuildGuides,
        InfoSigns,
        Prefabs,
        TipOfTheDay,
        Planet,
        Faction,
        Area,
        AreaPlanetSubscriptions,
        Weather,
        WeatherAreaSubscriptions,
        Design,
        Corporation,
        GenericFleet,
        SpecialFleet,
        Rooms,
        Resource,
        FactionPlanetSubscriptions,
        AiRoutine,
        PhysicsMaterials,
        ResourceGroup,
        Research,
        ResearchLockSubscriptions,
        UiElements,
        Names,
        NameSubscriptions,
        Sectors,
        SubConstructs
    }

    public enum ModSource
    {
        /// <summary>
        ///     Files can be directly manipulated
        /// </summary>
        File,

        /// <summary>
        ///     can only be read
        /// </summary>
        Url,

        /// <summary>
        ///     atm not parsed
        /// </summary>
        Resources
    }
}
