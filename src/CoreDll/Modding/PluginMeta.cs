/*
 * Mod metadata read from JSON. The constructor supplies defaults for any field the JSON omits, and
 * TidyUp afterwards records the mod directory and normalises the dependency and conflict lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;


namespace SeltaVel.Modding
{
	public class PluginMeta
	{
        public string name;
        public string version;
        public string gameversion;
        public string[] depends;
        public string[] conflicts;
        public string filename;
		public bool disabled = false;

        /// <summary>
        /// Excluded from JSON, so it always starts empty and is filled in code.
        /// </summary>
        [JsonIgnore] 
        public List<GamePlugin> CustomPlugins = new List<GamePlugin>();

            
		public PluginMeta()
		{
			this.name = "Unnamed mod name";
			this.version = "0.0.0";
			this.gameversion = "0.0.0";
			this.depends = new string[0];
			this.conflicts = new string[0];
			this.filename = "moddll.dll";
		}

		[JsonIgnore]
        public string dir { get; private set; }

		[JsonIgnore]
        public Guid GuidOfMod { get; set; }
        
        public void TidyUp(string moddir)
		{
            dir = moddir;
            // An explicit JSON null overrides the constructor's empty array, so it is restored
            // before filtering.
            depends = depends ?? new string[0];
            conflicts = conflicts ?? new string[0];

            // Blank entries are removed; for example ["core", "", " "] becomes ["core"].
            depends = depends.Where((string t) => !string.IsNullOrWhiteSpace(t)).ToArray();
            conflicts = conflicts.Where((string t) => !string.IsNullOrWhiteSpace(t)).ToArray();
		}
	}
}
