using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace Foundation.Core.Internals.Parser
{
    /// <summary>
    /// Labels a program by its name coding; no table of program names ships with the app.
    /// </summary>
    public class ProgramNameLabelParser : IProgramNameLabelParser
    {
        public ProgramNameLabel FromBrandedPlatform(Platform platform, byte programNameCoding, Brand brand)
        {
            return new ProgramNameLabel(programNameCoding, $"Program {programNameCoding}");
        }
    }
}
