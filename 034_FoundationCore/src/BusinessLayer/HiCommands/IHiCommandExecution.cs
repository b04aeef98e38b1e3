using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>A way to run HiCommands on a hearing aid (e.g. the FAPI channel).</summary>
    public interface IHiCommandExecution
    {
        bool CanExecute(IHiCommand hiCommand);

        Task<HiCommandExecutionResult> ExecuteAsync(IHiCommand hiCommand, IBasicHearingAid hearingAid, CancellationToken cancellationToken);
    }

    public class HiCommandExecutionResult
    {
        public bool Successful { get; set; }

        public object Value { get; set; }

        public string Details { get; set; }

        /// <summary>The command did not reach the hearing aid (e.g. not connected).</summary>
        public bool NotIssued { get; set; }

        public static HiCommandExecutionResult Success(object value) => new HiCommandExecutionResult { Successful = true, Value = value };

        public static HiCommandExecutionResult Failure(string details, object value = null) =>
            new HiCommandExecutionResult { Details = details, Value = value };

        public static HiCommandExecutionResult Issue(string details) => new HiCommandExecutionResult { Details = details, NotIssued = true };
    }

    public interface IHiCommandExecutionManager
    {
        void RegisterHiCommandExecution(IHiCommandExecution execution);

        /// <summary>The first registered execution that can run the command, or null.</summary>
        IHiCommandExecution GetExecution(IHiCommand hiCommand);
    }
}
