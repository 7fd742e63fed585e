using SeltaVel.Ui.Consoles.Interfaces;

namespace SeltaVel.Modding.Ui.Elements
{
    /// <summary>
    /// Where the UI looks up the textures of mod-defined UI elements.
    /// </summary>
    public static class UiDef
    {
        public static IGuidToTexSource Finder { get; set; }
    }
}
