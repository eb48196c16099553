using System;
using ObvoTra.Common.Excecutors.Interfaces;

namespace ObvoTra.Common.Excecutors.Implementations
{
    /// <summary>
    /// Runs the task at once, for a window shown modally from a command, which is already in the host's API context.
    /// </summary>
    public class ExternalEventExecutor : IExecutor<Action>
    {
        public void ExecuteWithExternalEvent(Action task)
        {
            task();
        }
    }
}
