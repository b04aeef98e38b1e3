using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandExecutionManager : IHiCommandExecutionManager
    {
        private readonly List<IHiCommandExecution> _executions = new List<IHiCommandExecution>();

        public void RegisterHiCommandExecution(IHiCommandExecution execution)
        {
            lock (_executions)
            {
                if (!_executions.Contains(execution))
                {
                    _executions.Add(execution);
                }
            }
        }

        public IHiCommandExecution GetExecution(IHiCommand hiCommand)
        {
            lock (_executions)
            {
                return _executions.FirstOrDefault(e => e.CanExecute(hiCommand));
            }
        }
    }
}
