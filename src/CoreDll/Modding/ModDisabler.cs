/*
 * Tracks disabled mods as a list of GUIDs stored in disabled.json in the root mod directory.
 * DisabledMods loads that list once and caches it, CheckModEnabled reads a mod's header.header to
 * get its GUID and tests it against the list, and WriteDisabledMods saves the cached list back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Id;
using SeltaVel.Core.JsonPlus;
using SeltaVel.Core.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;


namespace SeltaVel.Modding
{
	public class ModDisabler
	{
        public static string DisablerPath
        {
            get
            {
                return Get.PermanentPaths.RootModDir().Append("disabled.json").ToString();
            }
        }

		public static List<Guid> DisabledMods
		{
			get
			{
				// Loaded only on first access; later changes to the file on disk are not seen.
				if (_disabledMods == null)
				{
					if (File.Exists(DisablerPath))
					{
						_disabledMods = JsonConvert.DeserializeObject<List<Guid>>(File.ReadAllText(DisablerPath));
					}
					else
					{
						_disabledMods = new List<Guid>();
					}
				}
				return _disabledMods;
			}
		}

		public static bool CheckModEnabled(string basedir, out Guid modGuid)
		{
            string path = basedir + "/header.header";
			if (File.Exists(path))
			{
                HeaderType headerType = Core.JsonPlus.Helper.Convert<HeaderType>(path, TypeNameHandling.None, PreserveReferencesHandling.None, null);
                modGuid = headerType.ComponentId.Guid;
				return !DisabledMods.Contains(headerType.ComponentId.Guid);
			}
			// A mod without a header file is treated as disabled and reports Guid.Empty.
			modGuid = Guid.Empty;
            AdvLogger.LogWarning("Header file did not exist for " + basedir + ". Ignoring the mod.", LogOptions.None);
			return false;
		}

		public static void WriteDisabledMods()
		{
            File.WriteAllText(DisablerPath, JsonConvert.SerializeObject(_disabledMods));
		}

        public class HeaderType
        {
            public ComponentId ComponentId;
        }

		private static List<Guid> _disabledMods = null;
	}
}
