using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    public interface IBasicHearingAid
    {
        Side Side { get; }

        Configuration.Configuration Configuration { get; }
    }
}
