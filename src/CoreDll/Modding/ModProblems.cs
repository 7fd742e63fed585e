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
				return ModProblems.AllModProblems.Count;
			}
		}

		public static bool IsPathError(string pathToCheck)
		{
			ModProblem modProblem;
			return ModProblems.AllModProblems.TryGetValue(pathToCheck.TrimEnd(new char[]
			{
				'\\',
				'/'
			}), out modProblem) && modProblem.IsError;
		}

		public static ModProblem AddModProblem(string name, string path, string description, bool isError)
		{
			ModProblem modProblem = new ModProblem(name, path, description, isError);
			ModProblem modProblem2;
			if (ModProblems.AllModProblems.TryGetValue(modProblem.Path, out modProblem2) && (modProblem2.IsError || !modProblem.IsError))
			{
				return modProblem2;
			}
			ModProblems.AllModProblems[modProblem.Path] = modProblem;
			if (isError)
			{
				int errorsCount = ModProblems.ErrorsCount;
				ModProblems.ErrorsCount = errorsCount + 1;
			}
			return modProblem;
		}

		public static ModProblem AddModProblem(PluginMeta pluginMeta, string description, bool isError = true)
		{
			return ModProblems.AddModProblem(pluginMeta.name, pluginMeta.dir, description, isError);
		}

		public static int ErrorsCount { get; private set; } = 0;

		public static readonly Dictionary<string, ModProblem> AllModProblems = new Dictionary<string, ModProblem>();
	}
}
