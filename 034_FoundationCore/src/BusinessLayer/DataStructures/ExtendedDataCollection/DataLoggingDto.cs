using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    /// <summary>
    /// Usage counters the hearing aid logs.
    /// </summary>
    public class DataLoggingDto
    {
        public const int ProgramCount = 6;

        public uint OperationTimeMinutes { get; set; }

        public uint StreamingTimeMinutes { get; set; }

        public uint VolumeChanges { get; set; }

        /// <summary>
        /// Minutes spent in each program slot.
        /// </summary>
        public IList<uint> ProgramUsageMinutes { get; set; } = Enumerable.Repeat(0u, ProgramCount).ToList();
    }
}
