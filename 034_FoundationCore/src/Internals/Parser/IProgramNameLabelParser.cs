using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace Foundation.Core.Internals.Parser
{
    public interface IProgramNameLabelParser
    {
        ProgramNameLabel FromBrandedPlatform(Platform platform, byte programNameCoding, Brand brand);
    }
}
