/*
 * A class-level attribute that holds an AI routine's identifier, usage and localised name and
 * description. Name and Description call LocalString.ToString on every read instead of caching a
 * string.
 */
using System;
using SeltaVel.Localisation.Widgets;


namespace SeltaVel.Core.Modding
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class AiBaseAttribute : Attribute
	{
		public RoutineUsage Usage;

		public Guid Identifier;

		private readonly LocalString _description;

		private readonly LocalString _name;

		public Type TheType;

		public string Name
		{
			get
			{
				return this._name.ToString();
			}
		}

		public string Description
		{
			get
			{
                return this._description.ToString();
			}
		}

		public AiBaseAttribute(string tagAndKey, string identifier, string name, string description, RoutineUsage usage)
		{
			// new Guid throws for a null or badly formatted identifier.
			this.Identifier = new Guid(identifier);
			this._name = new LocalString(tagAndKey, name);
			// The description key is derived from the name key; for example "wander" becomes
			// "wander_desc".
			this._description = new LocalString(tagAndKey + "_desc", description);
			this.Usage = usage;
		}
	}
}
