/*
 * Keeps the loaders for the two UI style assets, each read from Resources by its path under R_Ui.
 */
using SeltaVel.Core.ResourceAccess;

namespace SeltaVel.Ui.Resources
{
    public static class R_Ui
    {
        public static Loader<SO_TreeView> SO_TreeView = new Loader<SO_TreeView>(() => UnityEngine.Resources.Load<SO_TreeView>("R_Ui/SO_TreeView"));

        public static Loader<SO_MapEditor> SO_MapEditor = new Loader<SO_MapEditor>(() => UnityEngine.Resources.Load<SO_MapEditor>("R_Ui/SO_MapEditor"));
    }
}
