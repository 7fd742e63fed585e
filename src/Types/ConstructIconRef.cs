/*
 * Icon reference whose parameterless constructor always sets the icon GUID to one fixed value.
 */
using System;
using SeltaVel.Core.Id;
using SeltaVel.Core.Types;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public class ConstructIconRef : IconRef
    {
        public ConstructIconRef()
        {
            IconGuid = new Guid("c706f459-3db5-4210-ba8a-6a1d840d862a");
        }
    }
}
