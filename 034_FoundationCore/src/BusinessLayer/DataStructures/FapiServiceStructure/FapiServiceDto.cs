using System;

namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    /// <summary>
    /// A FAPI service in a given contract version.
    /// </summary>
    public class FapiServiceDto
    {
        public FapiServiceDto(string name, int id, Version version)
        {
            Name = name;
            ServiceId = unchecked((uint)id);
            Version = version;
        }

        public string Name { get; }

        public uint ServiceId { get; }

        public Version Version { get; }
    }
}
