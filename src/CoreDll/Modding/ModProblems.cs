/*
 * Collects mod problems, keeping one per path, where an error can replace a warning but nothing
 * replaces an error. ErrorsCount counts the errors stored.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core.Logger;


namespace SeltaVel.Modding
{
	public static class ModProblems
	{
		public static int Count
		{
			get
			{
				return AllModProblems.Count;
			}
		}

		public static bool IsPathError(string pathToCheck)
		{
			ModProblem modProblem;
			// Trailing separators are trimmed so "mods/Foo/" and "mods/Foo" find the same entry.
			return AllModProblems.TryGetValue(pathToCheck.TrimEnd(new char[]
			{
				'\\',
				'/'
			}), out modProblem) && modProblem.IsError;
		}

		public static ModProblem AddModProblem(string name, string path, string description, bool isError)
		{
			ModProblem modProblem = new ModProblem(name, path, description, isError);
			ModProblem existing;
			// The existing entry is kept when it is already an error or the new one is only a
			// warning.
			if (AllModProblems.TryGetValue(modProblem.Path, out existing) && (existing.IsError || !modProblem.IsError))
			{
				return existing;
			}
			AllModProblems[modProblem.Path] = modProblem;
			if (isError)
			{
				// Also counts an error that replaces a warning; the count never decreases.
				ErrorsCount++;
			}
			return modProblem;
		}

		public static ModProblem AddModProblem(PluginMeta pluginMeta, string description, bool isError = true)
		{
			return AddModProblem(pluginMeta.name, pluginMeta.dir, description, isError);
		}

		public static int ErrorsCount { get; private set; } = 0;

		public static readonly Dictionary<string, ModProblem> AllModProblems = new Dictionary<string, ModProblem>();
	}
}
