/*
 * Holds the game's configured asset containers (the inherited TypeDictionary) as a static current
 * instance and wires them together at startup. Connect first gives every container its runtime
 * ids, then flushes the containers in six runs, 0 to 5, according to each one's FlushingRun value,
 * and finally builds the tips-of-the-day collection. In run 0 containers may flush on background
 * tasks while main-thread ones flush meanwhile; later runs flush one by one on the calling thread.
 * GenerateGameObject builds a renderable object from a mesh and a material looked up by GUID.
 */
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Core.Threading;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Modding.Containers;
using SeltaVel.Modding.Types;
using SeltaVel.Profiling;
using SeltaVel.Ui.Special.Tips;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace SeltaVel.Modding {
  public class Configured : AssetHolder {
    /// <summary>
    /// Each new Configured overwrites this in its constructor, so the most recently built
    /// configuration wins; TearDown resets it to null.
    /// </summary>
    public static Configured i { get; private set; }

    public Configured() {
      ConfigureDirectory("");
      i = this;

      // Runs after i is assigned, so anything that reads Configured.i during this call already
      // sees the new instance.
      new ModdingEvents().__NewConfigurationBuilt(this);
    }

    private void TearDown() {
      i = null;
    }

    public void RunReplacements(ConfigurationManagerComponentLinker linker) {
      foreach (IComponentContainer componentContainer in TypeDictionary.Values)
        componentContainer.RunReplacements(TypeDictionary, linker);
    }

    public void Connect() {
      AdvLogger.LogEvent("Connecting mods...");
      BootProfiler.Add("Add Runtime Ids", true);

      foreach (IComponentContainer componentContainer in TypeDictionary.Values)
        componentContainer.AddRuntimeIds();

      // Runs 0 to 5 inclusive; a container whose FlushingRun casts to a value outside that range
      // is never flushed here.
      for (int index = 0; index <= 5; ++index) {
        BootProfiler.Next($"flush {index}", true);

        if (index == 0) {
          BootProfiler.Add("Create flush tasks", true);

          List<Task> mustCompleteTasks = new List<Task>();
          List<Task> leaveRunningTasks = new List<Task>();

          foreach (IComponentContainer componentContainer in TypeDictionary.Values) {
            if ((int)componentContainer.FlushingRun == index) {
              // Only run 0 looks at CanFlushParallel; the two parallel kinds go to separate task
              // lists, and MainThread ones are picked up in the loop further down.
              if (componentContainer.CanFlushParallel == FlushParallelism.ParallelMustComplete)
                mustCompleteTasks.Add(new Task(componentContainer.Flush));
              else if (componentContainer.CanFlushParallel == FlushParallelism.ParallelLeaveRunning)
                leaveRunningTasks.Add(new Task(componentContainer.Flush));
            }
          }

          BootProfiler.Next("Create thread pool", true);
          TaskThreadPool mustCompletePool = new TaskThreadPool(mustCompleteTasks, false);
          // Complete is only called on the must-complete pool, so Connect does not wait for these
          // leave-running flushes to finish.
          new TaskThreadPool(leaveRunningTasks, false);
          BootProfiler.Next("Main thread flush", true);

          foreach (IComponentContainer componentContainer in TypeDictionary.Values) {
            if ((int)componentContainer.FlushingRun == index && componentContainer.CanFlushParallel == FlushParallelism.MainThread) {
              BootProfiler.Add(string.Format("{0}", componentContainer.GetType()), true);
              componentContainer.Flush();
              BootProfiler.StopLast();
            }
          }

          BootProfiler.Next("Complete thread pool", true);
          // Waits for the must-complete tasks only after the main-thread flushes have finished, so
          // both kinds overlap in time.
          mustCompletePool.Complete();
          BootProfiler.StopLast();
        }
        else {
          // In runs 1 to 5 every matching container is flushed in turn on this thread, whatever
          // its CanFlushParallel value.
          foreach (var componentContainer in TypeDictionary.Values) {
            if ((int)componentContainer.FlushingRun == index)
              componentContainer.Flush();
          }
        }
      }

      BootProfiler.Next("tips", true);
      // Flattens the tips of every TipsOfTheDay component into one list.
      new TipsOfTheDayCollection(i.TipsOfTheDay.Components.SelectMany(t => t.Tips.Tips).ToList());
      BootProfiler.StopLast();
    }

    public GameObject GenerateGameObject(Guid meshGuid, Guid materialGuid) {
      GameObject gameObject = R_Core.EmptyMeshFilterWithRenderer.InstantiateACopy(null);
      bool found;

      // A GUID that is not found leaves the object with whatever material or mesh the instantiated
      // template already had.
      MaterialDefinition materialDefinition = TypeDictionary.Get<Materials>().Find(materialGuid, out found);

      if (found)
        gameObject.GetComponent<MeshRenderer>().sharedMaterial = materialDefinition.Material;

      MeshDefinition meshDefinition = TypeDictionary.Get<Meshes>().Find(meshGuid, out found);

      if (found)
        gameObject.GetComponent<MeshFilter>().mesh = meshDefinition.SafeMesh.GetMesh();

      return gameObject;
    }
  }
}
