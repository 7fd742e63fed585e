/*
 * Describes one problem found in a mod and formats it as rich text, red for errors and orange
 * otherwise. It enables or disables the mod by editing the shared ModDisabler.DisabledMods
 * collection, keyed by Guid.
 */
using System;


namespace SeltaVel.Modding
{
	public class ModProblem
	{
		public Guid Guid { get; set; }

		public string Name { get; }

		public string Path { get; }

		public string Description { get; }

		public bool IsError { get; }

		public ModProblem(string name, string path, string description, bool isError)
		{
			this.Name = name;
			// Trailing separators are dropped, so "Mods/Foo/" becomes "Mods/Foo"; a null path
			// throws here.
			this.Path = path.TrimEnd(new char[]
			{
				'\\',
				'/'
			});
			this.Description = description;
			this.IsError = isError;
		}

		public override string ToString()
		{
			return "'" + this.Name + "' <color=" + (this.IsError ? "red" : "orange") + "> " + this.Description + "</color>";
		}

		public bool IsEnabled()
		{
			return !ModDisabler.DisabledMods.Contains(this.Guid);
		}

		public void SetEnabled(bool enabled)
		{
			// Each branch acts only when the state actually changes, so repeated calls trigger no
			// extra WriteDisabledMods.
			if (enabled && !this.IsEnabled())
			{
				ModDisabler.DisabledMods.Remove(this.Guid);
				ModDisabler.WriteDisabledMods();
				return;
			}
			if (!enabled && this.IsEnabled())
			{
				ModDisabler.DisabledMods.Add(this.Guid);
				ModDisabler.WriteDisabledMods();
			}
		}
	}
}
