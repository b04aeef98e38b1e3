using System;
using OperatingSystem = Foundation.Core.BusinessLayer.Configuration.OperatingSystem;

namespace Foundation.Core.BusinessLayer.MetaInformation
{
    public interface IEnvironmentInfo
    {
        OperatingSystem OperationSystem { get; }

        Version Version { get; }
    }
}
