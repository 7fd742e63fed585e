/*
 * Icon reference whose GUID is whatever the caller passes to the constructor.
 */
using System;
using SeltaVel.Core.Id;
using SeltaVel.Core.Serialisation;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public class CitizenIconRef : IconRef
    {
        public CitizenIconRef(Guid guid)
        {
            IconGuid = guid;
        }
    }
}
