/*
 * Bit flags, each a distinct power of two, so they combine with | to ask for extra handling of a
 * log call; AdvLogger writes the same line whatever is set.
 */
using System;

namespace SeltaVel.Core.Logger
{
    [Flags]
    public enum LogOptions
    {
        None = 0,
        PauseGame = 1,
        LogToFile = 2,
        ShowInGui = 4,
        AlsoDisplayAsPopup = 8,
        IncludeStackTrace = 16,
        NoStackTrace = 32,
        FeedbackLink = 64,
        _AlertDevInGame = 128,
        AllowDuplicates = 256,
        LogImmediately = 512
    }
}
