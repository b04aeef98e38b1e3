using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    /// <summary>
    /// A FAPI input of a service with the values read from one hearing aid, to be written to
    /// another.
    /// </summary>
    public class FapiMigrationDto
    {
        public FapiServiceDto Service { get; set; }

        public FapiEntityDto Entity { get; set; }

        public IList<long> Values { get; set; } = new List<long>();
    }
}
