/*
 * Marks a class as an additional AI routine, passing every argument unchanged to the base
 * attribute.
 */
namespace SeltaVel.Core.Modding
{
	public sealed class AiAdditional : AiBaseAttribute
	{
		public AiAdditional(string tagAndKey, string identifier, string name, string description, RoutineUsage usage) : 
			base(tagAndKey, identifier, name, description, usage)
		{
		}
	}
}
