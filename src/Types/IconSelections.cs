/*
 * Icon references whose IconGuid is set once by the constructor.
 */
using System;
using SeltaVel.Modding;

namespace SeltaVel.Modding.Types
{
    public class PlanetIconRef : IconRef
    {
        //Planet Icon
        public PlanetIconRef(Guid guid)
        {
            // The caller's id is stored as given; the parameterless overload below uses a fixed
            // default instead.
            IconGuid = guid;
        }

        //Planet Icon
        public PlanetIconRef()
        {
            IconGuid = new Guid("7af01686-8b0c-465f-9f78-f57c2d0fff46");
        }
    }

    public class RoleIconRef : IconRef
    {
        public RoleIconRef()
        {
            IconGuid = new Guid("45cc3ab4-2ae0-4103-bb57-101428306377");
        }
    }
}
