/*
 * Marks a class as an AI manoeuvre. Unlike its base attribute, it is not inherited by subclasses
 * of the marked class.
 */
using System;


namespace SeltaVel.Core.Modding
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class AiManoeuvre : AiBaseAttribute
	{
		public AiManoeuvre(string tagAndKey, string identifier, string name, string description, RoutineUsage usage) : 
			base(tagAndKey, identifier, name, description, usage)
		{
		}
	}
}
