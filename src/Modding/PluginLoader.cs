/*
 * Finds, checks and starts game plugins, doing the whole load the first time Instance is read. The
 * constructor registers types from the game's own assemblies, collects plugin metadata from the
 * root and core mod directories, keeps only plugins whose dependencies resolve, loads each plugin
 * DLL and builds its GamePlugin types, calls OnLoad on each, then AfterAllPluginsLoaded on
 * post-load plugins. A plugin that fails at any stage is reported through ModProblems and removed
 * from the list, so later stages skip it. The filled type registry is published to Get.ClassTypes
 * and cleared again on teardown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger;

namespace SeltaVel.Modding
{
    public class PluginLoader
    {
        /// <summary>
        /// The first read runs the entire plugin load synchronously inside the constructor.
        /// </summary>
        public static PluginLoader Instance
        {
            get
            {
                if (_instance == null) _instance = new PluginLoader();
                return _instance;
            }
        }

        private PluginLoader()
        {
            LoadPlugins();

            // Published only after LoadPlugins, so it holds types from plugin assemblies as well
            // as from the game's.
            Get.ClassTypes.AllTypes = Classes.AllTypes;

            // After the Destroy teardown phase the singleton is gone, and the next Instance read
            // loads every plugin again.
            Core.TestTearDown.RegisterForSingletonTeardown(Core.TeardownPhase.Destroy, TearDown);
        }
        
        private void TearDown()
        {
            _instance = null;
            Get.ClassTypes.AllTypes.Clear();
        }

        /// <summary>
        /// Becomes true when LoadPlugins finishes, also when no plugin was found or every plugin
        /// failed.
        /// </summary>
        public bool AreAllPluginsLoaded => m_AreAllPluginsLoaded;

        /// <summary>
        /// Name of the plugin whose OnLoad or AfterAllPluginsLoaded is running; empty between calls
        /// and after a failure.
        /// </summary>
        public string PluginCurrentlyLoading => m_PluginCurrentlyLoading;

        public ClassHolder Classes { get; } = new ClassHolder();


        private void LoadPlugins()
        {
            AdvLogger.LogInfo("Plugin loader initializing. " + Get.Game.VersionString + " - " + DateTime.Now.ToString("G") + "...");
            
            // Game types are registered before any plugin assembly is loaded.
            ImportCurrentAssemblies();

            List<PluginMeta> unvalidatedPlugins = new List<PluginMeta>();

            // Root mods are scanned before core mods; both feed one list, and that order is kept
            // for plugins without dependencies.
            FindPlugins(Get.PermanentPaths.RootModDir().ToString(), unvalidatedPlugins);
            FindPlugins(Get.PermanentPaths.CoreModDir().ToString(), unvalidatedPlugins);
            
            List<PluginMeta> validPlugins = new List<PluginMeta>();

            CheckDependencies(unvalidatedPlugins, validPlugins);

            // With no valid plugins the assembly and init stages are skipped, but loading still
            // counts as done.
            if (validPlugins.Count > 0)
            {
                LoadAssemblies(validPlugins);

                LoadAllValidPlugins(validPlugins);

                AfterLoadAllValidPlugins(validPlugins);
            }

            m_AreAllPluginsLoaded = true;

            AdvLogger.LogInfo("Done with plugins.");
        }

        private void ImportCurrentAssemblies()
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

            // Only assemblies already loaded into the AppDomain under one of these exact names are
            // registered; the result of PreloadTypes is not checked for them.
            foreach (Assembly assembly in assemblies)
            {
                string name = assembly.GetName().Name;

                if (name == "Game" || name == "Ftd" || name == "FtdTest" || name == "Core" || name == "Ai" ||
                    name == "Assembly-CSharp-firstpass" || name == "Assembly-CSharp")
                {
                    Classes.PreloadTypes(assembly);
                }
            }
        }

        private void FindPlugins(string rootDir, List<PluginMeta> metaList)
        {
            if (Directory.Exists(rootDir))
            {
                AdvLogger.LogInfo("Checking " + rootDir + " for plugins...");

                string[] modDirs = Directory.GetDirectories(rootDir);

                foreach (string directory in modDirs)
                {
                    Guid modGuid;
                    
                    // Each subdirectory is one candidate mod; the GUID returned here is stored on
                    // its metadata for later problem reports.
                    if (!ModDisabler.CheckModEnabled(directory, out modGuid))
                    {
                        AdvLogger.LogInfo("Mod in " + directory + " is disabled, skipping plugin load.");
                        continue;
                    }


                    // A directory that fails the metadata check is skipped without a log entry
                    // here.
                    if (MetaFileChecker.FullCheck(directory, out PluginMeta meta))
                    {
                        meta.GuidOfMod = modGuid;

                        metaList.Add(meta);
                    }
                }
            }
            else
            {
                AdvLogger.LogInfo(rootDir + " did not exist and as such contains no plugins plugins...");
            }
        }

        private void CheckDependencies(List<PluginMeta> unvalidatedList, List<PluginMeta> validList)
        {
            // Leaves validList holding resolved plugins in the order they resolved and
            // unvalidatedList holding the failures, which are then reported.
            if (unvalidatedList.Count == 0) return;

            //disabled
            unvalidatedList.RemoveAll(t => t.disabled);

            if (unvalidatedList.Count == 0) return;

            //no deps to check
            validList.AddRange(unvalidatedList.Where(t => t.depends == null || t.depends.Length == 0));

            unvalidatedList.RemoveAll(t => t.depends == null || t.depends.Length == 0);

            if (unvalidatedList.Count == 0) return;

            //unresolved deps
            bool foundAtLeastOne = true;

            // Repeats passes until one adds nothing. Example with C having no deps, list [A needs
            // B, B needs C]: C is valid already; pass one skips A, accepts B; pass two accepts A;
            // pass three adds nothing and stops. A dependency cycle never resolves.
            while (foundAtLeastOne)
            {
                foundAtLeastOne = false;

                int i, length;

                for (i = 0, length = unvalidatedList.Count; i < length; i++)
                {
                    PluginMeta meta = unvalidatedList[i];

                    bool depsMet = true;

                    foreach (string dep in meta.depends)
                    {
                        // Dependencies are matched by exact name against plugins already accepted.
                        if (!validList.Any(t => t.name == dep))
                        {
                            depsMet = false;
                            break;
                        }
                    }

                    if (depsMet)
                    {
                        AdvLogger.LogInfo("Dependencies met for plugin '" + meta.name + "'");

                        unvalidatedList.Remove(meta);
                        // Removing shifts the next item into index i, so stepping back keeps it
                        // from being skipped and keeps the loop within the shortened list.
                        i--;
                        length--;

                        validList.Add(meta);

                        foundAtLeastOne = true;
                    }
                }
            }

            // Whatever is left has a missing, disabled or circular dependency.
            foreach (PluginMeta meta in unvalidatedList)
            {
                AdvLogger.Log(LogPriority.Warning, "Dependencies not met for plugin '" + meta.name + "'");

                ModProblems.AddModProblem(meta, "Dependencies not met");
            }
        }

        /// <summary>
        /// Keeps the order from dependency checking, so each plugin still follows the plugins it
        /// depends on.
        /// </summary>
        private void LoadAssemblies(List<PluginMeta> validPlugins)
        {
            int i, length;

            for (i = 0, length = validPlugins.Count; i < length; i++)
            {
                PluginMeta metaOfPlugin = validPlugins[i];

                var assemblyPath = Path.GetFullPath(Path.Combine(metaOfPlugin.dir, metaOfPlugin.filename));

                try
                {
                    Assembly pluginAssembly = Assembly.LoadFile(assemblyPath);

                    // True means an id problem: the plugin is dropped without building any of its
                    // types.
                    bool hasIdProblems = Classes.PreloadTypes(pluginAssembly);

                    if (!hasIdProblems)
                    {
                        Type[] types = pluginAssembly.GetTypes();

                        foreach (Type type in types)
                        {
                            // Builds every non-abstract GamePlugin type that has a public
                            // parameterless constructor; a DLL may yield several plugins or none,
                            // and none is not treated as an error.
                            if (typeof(GamePlugin).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(new Type[] { }) != null)
                            {
                                GamePlugin plugin =
                                    (GamePlugin)type.GetConstructor(new Type[] { }).Invoke(null);

                                if (plugin != null)
                                {
                                    metaOfPlugin.CustomPlugins.Add(plugin);

                                    AdvLogger.LogInfo("Plugin '" + plugin.name + "' loaded");
                                }
                            }
                        }
                    }
                    else
                    {
                        var problem = ModProblems.AddModProblem(metaOfPlugin, "Fatal error while loading mod. Please delete mod until it has been updated to ensure normal play (or disable mod loading).");
                        problem.Guid = metaOfPlugin.GuidOfMod;
                        
                        // Same removal and index step-back as in CheckDependencies, so the next
                        // plugin is not skipped.
                        validPlugins.Remove(metaOfPlugin);
                        i--;
                        length--;
                    }
                }
                catch (FileNotFoundException e)
                {
                    AdvLogger.LogException("Plugin DLL not found while loading plugin '" + metaOfPlugin.filename + "'", e);

                    var problem = ModProblems.AddModProblem(metaOfPlugin, "Fatal error while loading mod (DLL not found). Please delete mod until it has been updated to ensure normal play (or disable mod loading).");
                    problem.Guid = metaOfPlugin.GuidOfMod;
                    
                    validPlugins.Remove(metaOfPlugin);
                    i--;
                    length--;
                }
                catch (Exception e)
                {
                    AdvLogger.LogException("Exception while loading plugin '" + metaOfPlugin.filename + "'", e, LogOptions.AlsoDisplayAsPopup);

                    var problem = ModProblems.AddModProblem(metaOfPlugin, "Fatal error while loading mod. Please delete mod until it has been updated to ensure normal play (or disable mod loading).");
                    problem.Guid = metaOfPlugin.GuidOfMod;
                    
                    validPlugins.Remove(metaOfPlugin);
                    i--;
                    length--;
                }
            }
        }
        
        /// <summary>
        /// Calls OnLoad in list order, which puts each plugin after the ones it depends on.
        /// </summary>
        private void LoadAllValidPlugins(List<PluginMeta> validPlugins)
        {
            int i, length;

            for (i = 0, length = validPlugins.Count; i < length; i++)
            {
                PluginMeta meta = validPlugins[i];

                foreach (GamePlugin plugin in meta.CustomPlugins.Where(t => t != null))
                {
                    try
                    {
                        m_PluginCurrentlyLoading = plugin.name;

                        // Any exception here stops this mod's remaining plugins; ones of the same
                        // mod whose OnLoad already ran are not undone.
                        plugin.OnLoad();

                        m_PluginCurrentlyLoading = string.Empty;
                    }
                    catch (Exception e)
                    {
                        m_PluginCurrentlyLoading = string.Empty;

                        AdvLogger.LogException(
                            "Exception while initializing plugin " + plugin.name + " of " + meta.filename,
                                e,
                            LogOptions.AlsoDisplayAsPopup);

                        ModProblems.AddModProblem(meta, "Fatal error while initializing");

                        i--;
                        length--;

                        // Removes the whole mod, not just the failing plugin, so the post-load
                        // stage skips it.
                        validPlugins.Remove(meta);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only plugins that are GamePlugin_PostLoad take part; a false return and an exception
        /// both drop the mod, but only the exception is logged with its details.
        /// </summary>
        private void AfterLoadAllValidPlugins(List<PluginMeta> validPlugins)
        {
            int i, length;

            for (i = 0, length = validPlugins.Count; i < length; i++)
            {
                PluginMeta meta = validPlugins[i];

                foreach (GamePlugin plugin in meta.CustomPlugins.Where(t => t != null))
                {
                    if (plugin is GamePlugin_PostLoad postLoadPlugin)
                    {
                        try
                        {
                            m_PluginCurrentlyLoading = plugin.name;

                            if (!postLoadPlugin.AfterAllPluginsLoaded())
                            {
                                AdvLogger.Log(LogPriority.Error,
                                    "Error while post-initializing plugin '" + meta.filename + "'",
                                    LogOptions.AlsoDisplayAsPopup);

                                ModProblems.AddModProblem(meta, "Error while post-initializing");

                                // Same removal and index step-back as the earlier stages; break
                                // stops checking this mod's remaining plugins.
                                validPlugins.Remove(meta);

                                i--;
                                length--;
                                m_PluginCurrentlyLoading = string.Empty;
                                break;
                            }

                            m_PluginCurrentlyLoading = string.Empty;
                        }
                        catch (Exception e)
                        {
                            m_PluginCurrentlyLoading = string.Empty;

                            AdvLogger.LogException(
                                "Exception while post-initializing plugin " + postLoadPlugin.name + " of " + meta.filename, e,
                                LogOptions.AlsoDisplayAsPopup);

                            ModProblems.AddModProblem(meta, "Fatal error while post-initializing");

                            validPlugins.Remove(meta);

                            i--;
                            length--;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reset by TearDown so the next Instance read builds a new loader.
        /// </summary>
        private static PluginLoader _instance = null;

        private bool m_AreAllPluginsLoaded = false;

        private string m_PluginCurrentlyLoading = string.Empty;
    }
}
