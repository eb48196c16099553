using System;
using System.Collections.Generic;

namespace ObvoTra.Common.Excecutors.AppDomainBasedStatic
{
    /// <summary>
    /// Runs Revit work for a modeless window: a domain whose window is modeless registers its queue,
    /// whose owner runs the tasks in a valid Revit context; with no queue registered the task runs now.
    /// </summary>
    public static class TaskExecutor
    {
        private static readonly Dictionary<string, Action<Action>> _executors = new Dictionary<string, Action<Action>>();

        public static void SetModellesTaskExecutor(Action<Action> enqueueTask, string domainName)
        {
            _executors[domainName] = enqueueTask;
        }

        public static void RemoveModellesTaskExecutor(string domainName)
        {
            _executors.Remove(domainName);
        }

        public static void ExecuteTaskModalOrModless(Action task, string domainName)
        {
            if (_executors.TryGetValue(domainName, out var enqueueTask))
            {
                enqueueTask(task);
            }
            else
            {
                task();
            }
        }

        public static void ExecuteTaskModalOrModlessWithExternalEvent(Action task, string domainName)
        {
            ExecuteTaskModalOrModless(task, domainName);
        }
    }
}
