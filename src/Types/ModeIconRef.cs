/*
 * Starts every mode icon reference on a fixed default icon GUID.
 */
using System;

namespace SeltaVel.Modding.Types
{
    public class ModeIconRef : IconRef
    {
        public ModeIconRef()
        {
            this.IconGuid = new Guid("c706f459-3db5-4210-ba8a-6a1d840d862a");
        }
    }
}
