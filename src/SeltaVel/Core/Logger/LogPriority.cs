/*
 * The level AdvLogger writes in brackets before each message, as in "[Warning] text".
 */
namespace SeltaVel.Core.Logger
{
    public enum LogPriority
    {
        Event,
        Info,
        Warning,
        Error
    }
}
