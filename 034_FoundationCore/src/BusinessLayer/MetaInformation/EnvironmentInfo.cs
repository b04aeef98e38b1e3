using System;
using OperatingSystem = Foundation.Core.BusinessLayer.Configuration.OperatingSystem;

namespace Foundation.Core.BusinessLayer.MetaInformation
{
    public class EnvironmentInfo : IEnvironmentInfo
    {
        public OperatingSystem OperationSystem { get; set; }

        public Version Version { get; set; }
    }
}
