/*
 * The phase passed to TestTearDown.RegisterForSingletonTeardown; Destroy is its only member.
 */
namespace SeltaVel.Core
{
    public enum TeardownPhase
    {
        Destroy
    }
}
