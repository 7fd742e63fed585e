/*
 * Validates a mod folder's plugin.json before the mod is loaded. FullCheck confirms the file
 * exists, uses AssertKeysExist to require every mandatory key, deserialises the file into
 * PluginMeta and tidies it, then compares the declared game version with the running game's. Each
 * failure is logged and usually recorded in ModProblems, and FullCheck returns true only when the
 * mod passes every step.
 */
using System;
using System.IO;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace SeltaVel.Modding
{
	public static class MetaFileChecker
	{
		public static bool IntenseLogging = false;

		/// <summary>
		/// Logs every missing key rather than stopping at the first one; a JSON parse failure
		/// throws out to the caller.
		/// </summary>
		public static bool AssertKeysExist(string filename)
		{
			string[] keys = new string[]
			{
				"name",
				"version",
				"depends",
				"conflicts",
				"filename",
				"gameversion"
			};
			bool result = true;
			string json = File.ReadAllText(filename);
			JObject jobject = JObject.Parse(json);
			foreach (string key in keys)
			{
				if (jobject[key] == null)
				{
					AdvLogger.LogError(string.Format("{0} is missing key {1}!", filename, key), LogOptions.PauseGame | LogOptions.LogToFile);
					result = false;
				}
			}
			if (!result)
			{
				// Derives the mod's folder name from the path, e.g. "mods/Foo/plugin.json": last
				// separator at 8, previous at 4, Substring(5, 3) gives "Foo".
				int startIndex = filename.LastIndexOfAny(new char[]
				{
					'\\',
					'/'
				});
				int startIndex2 = filename.LastIndexOfAny(new char[]
				{
					'\\',
					'/'
				}, startIndex - 1);
				string name = filename.Substring(startIndex2 + 1, startIndex - startIndex2 - 1);
				ModProblems.AddModProblem(name, Path.GetDirectoryName(filename), "Missing key in 'plugin.json'", true);
			}
			return result;
		}

		public static bool FullCheck(string moddir, out PluginMeta meta)
		{
			meta = null;
			string path = Path.Combine(moddir, "plugin.json");
			// Trailing separators are trimmed first, otherwise GetFileName would return an empty
			// name for "mods/Foo/".
			string folderName = Path.GetFileName(moddir.TrimEnd(new char[]
			{
				'\\',
				'/'
			}));
			if (!File.Exists(path))
			{
				if (IntenseLogging) AdvLogger.LogInfo(moddir + " is missing plugin.json.", LogOptions.None);
				return false;
			}
			try
			{
				// This try only guards the key check, so a malformed file is reported here before
				// deserialisation is attempted.
				if (!AssertKeysExist(path))
				{
					return false;
				}
			}
			catch (Exception e)
			{
                ModProblems.AddModProblem(folderName, moddir, "Fatal error loading checking fields of 'plugin.json' file. The JSON syntax must be incorrect.", false);
				AdvLogger.LogException("Exception while parsing json file '" + path, e, LogOptions.PauseGame | LogOptions.LogToFile | LogOptions.ShowInGui);
				return false;
			}
			try
			{
				meta = JsonConvert.DeserializeObject<PluginMeta>(File.ReadAllText(path));
				// meta is set before TidyUp, so if TidyUp throws, the out value is still non-null
				// while the method returns false.
				meta.TidyUp(moddir);
			}
			catch (Exception e)
			{
                ModProblems.AddModProblem(folderName, moddir, "Fatal error loading 'plugin.json' file. The JSON syntax must be incorrect.", false);
				AdvLogger.LogException("Exception while parsing json file '" + path + "'", e, LogOptions.PauseGame | LogOptions.LogToFile | LogOptions.ShowInGui);
				return false;
			}
			bool result = false;
			// An exact string match is accepted without parsing either version.
			if (meta.gameversion != Get.Game.VersionString)
			{
				Version asVersionObject = Get.Game.GetAsVersionObject();
				Version asLastCompatibleVersionObject = Get.Game.GetAsLastCompatibleVersionObject();
				Version pluginGameVersion = VersionConversion.ConvertToVersion(meta.gameversion);
				if (pluginGameVersion == new Version(6, 6, 6, 0))
				{
					result = true;
				}
				else if (pluginGameVersion < asLastCompatibleVersionObject)
				{
					AdvLogger.LogWarning("'" + moddir + "' is obsolete, it is designed to work with game version '" + meta.gameversion + "' and may not work with game version '" + Get.Game.VersionString + "'", LogOptions.PauseGame | LogOptions.LogToFile | LogOptions.ShowInGui);
					ModProblems.AddModProblem(meta, "Obsolete ('" + meta.gameversion + "')", true);
				}
				else if (pluginGameVersion > asVersionObject)
				{
					// Too-recent mods are also rejected as errors, though this warning uses no log
					// options, so it neither pauses nor shows in the GUI.
					AdvLogger.LogWarning("'" + moddir + "' is too recent, it is designed to work with game version '" + meta.gameversion + "' and may not work with game version '" + Get.Game.VersionString + "'", LogOptions.None);
					ModProblems.AddModProblem(meta, "Too recent ('" + meta.gameversion + "')", true);
				}
				else
				{
					// Any version from the last compatible up to the current one passes, e.g.
					// range 1.2 to 1.5 accepts 1.3.
					result = true;
				}
			}
			else
			{
				result = true;
			}
			return result;
		}
	}
}
