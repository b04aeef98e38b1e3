using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    /// <summary>
    /// A fit packet read from the hearing aid: its number, the minute of the latest record, and
    /// its records (always <see cref="PackagesPerFitPacket"/> of them).
    /// </summary>
    public class FitPacketDto
    {
        public const int PackagesPerFitPacket = 10;

        public uint PackageNumber { get; set; }

        public uint DataLoggingLatestFitMinute { get; set; }

        public IEnumerable<FitPacketPackageDto> FitPackages { get; set; } =
            Enumerable.Range(0, PackagesPerFitPacket).Select(_ => new FitPacketPackageDto()).ToList();
    }
}
