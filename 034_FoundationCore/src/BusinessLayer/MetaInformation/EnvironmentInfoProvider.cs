namespace Foundation.Core.BusinessLayer.MetaInformation
{
    public class EnvironmentInfoProvider : IEnvironmentInfoProvider
    {
        public IEnvironmentInfo EnvironmentInformation { get; set; }
    }
}
