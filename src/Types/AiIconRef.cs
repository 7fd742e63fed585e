/*
 * Icon reference built from a numeric id: the constructor passes the id to the base class, then
 * sets IconGuid.Us to one fixed GUID.
 */
using System;
using SeltaVel.Core.Id;
using SeltaVel.Core.Serialisation;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public class AiIconRef : IconRefSynced
    {
        public AiIconRef(uint id) : base(id)
        {
            IconGuid.Us = new Guid("0b2beab7-7bb1-47fc-86f7-79325403a18a");
        }
    }
}
