using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations.Base
{
    /// <summary>A HiCommand whose value belongs to one hearing program.</summary>
    public interface IHiCommandWithProgram : IHiCommand
    {
        Program Program { get; }
    }
}
