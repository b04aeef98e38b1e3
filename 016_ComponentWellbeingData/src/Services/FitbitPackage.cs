using System;
using SQLite;

namespace Component.Wellbeing.Data.Services
{
    /// <summary>
    /// One minute of activity logged by a hearing aid, as stored in table FitbitPackage. A packet read
    /// from the hearing aid (PackageNumber, OperationTimeCounter) holds several of them, told apart by Order.
    /// </summary>
    [Table("FitbitPackage")]
    public class FitbitPackage
    {
        public int Id { get; set; }

        [Column("guid")]
        public Guid Guid { get; set; } = Guid.NewGuid();

        /// <summary>
        /// When the packet was read from the hearing aid.
        /// </summary>
        public DateTime FetchTime { get; set; }

        public uint PackageNumber { get; set; }

        public uint OperationTimeCounter { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// The minute the package covers lies between these two estimated times.
        /// </summary>
        public DateTime EstimatedTimestampMin { get; set; }

        public DateTime EstimatedTimestampMax { get; set; }

        /// <summary>
        /// The movement class the hearing aid detected in that minute (4 = moderate, 5 and 6 = fast movement).
        /// </summary>
        public uint MobilityClass { get; set; }

        /// <summary>
        /// The hearing aid's cumulative step counter, if it counts steps.
        /// </summary>
        public uint? StepCounter { get; set; }

        /// <summary>
        /// Seconds of that minute in which the wearer's own voice was detected.
        /// </summary>
        public uint OwnVoiceSeconds { get; set; }
    }
}
