using System.Collections.Generic;
using System.Threading.Tasks;

namespace SeltaVel.Core.Threading
{
    /// <summary>
    /// Starts the tasks on the thread pool; waits for them unless told not to.
    /// </summary>
    public class TaskThreadPool
    {
        private readonly List<Task> _tasks;

        public TaskThreadPool(List<Task> tasks, bool completeNow = true)
        {
            _tasks = tasks;
            foreach (var task in tasks)
            {
                task.Start(TaskScheduler.Default);
            }

            if (completeNow)
            {
                Complete();
            }
        }

        public void Complete()
        {
            Task.WaitAll(_tasks.ToArray());
        }
    }
}
