/*
 * An icon reference whose constructor fixes IconGuid to one specific id.
 */
using System;

namespace SeltaVel.Modding.Types
{
    public class WeaponIconRef : IconRef
    {
        public WeaponIconRef()
        {
            IconGuid = new Guid("45cc3ab4-2ae0-4103-bb57-101428306377");
        }
    }
}
