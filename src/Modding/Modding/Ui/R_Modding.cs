/*
 * Static Loader fields, each wrapping a lambda that calls Resources.Load on a path under R_Modding
 * for the modding GUI or workshop UI asset.
 */
using SeltaVel.Core.ResourceAccess;
using UnityEngine;

namespace SeltaVel.Modding.Ui
{
    public class R_Modding
    {
        public static Loader<SO_ModdingGui> SO_ModdingGui = new Loader<SO_ModdingGui>(() => Resources.Load<SO_ModdingGui>("R_Modding/SO_ModdingGui"));

        public static Loader<SO_ModdingWorkshopUi> SO_ModdingWorkshopUi = new Loader<SO_ModdingWorkshopUi>(() => Resources.Load<SO_ModdingWorkshopUi>("R_Modding/SO_ModdingWorkshopUi"));
    }
}
