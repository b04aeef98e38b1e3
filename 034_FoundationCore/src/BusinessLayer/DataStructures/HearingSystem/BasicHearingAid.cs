using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    public class BasicHearingAid : IBasicHearingAid
    {
        public BasicHearingAid(IConfiguration configuration, Side side)
        {
            Configuration = (Configuration.Configuration)configuration;
            Side = side;
        }

        public Side Side { get; }

        public Configuration.Configuration Configuration { get; }
    }
}
