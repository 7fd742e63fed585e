/*
 * Bit flags where None is zero and AllowSelection is the single set bit.
 */
using System;

namespace SeltaVel.Core.Modding
{
    [Flags]
    public enum RoutineUsage
    {
        None           = 0,
        AllowSelection = 1
    }
}
