namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    /// <summary>
    /// One activity record of a fit packet.
    /// </summary>
    public class FitPacketPackageDto
    {
        public uint MobilityClass { get; set; }

        /// <summary>None when the aid counted no steps in that minute.</summary>
        public uint? StepCounter { get; set; }

        public uint OwnVoiceSeconds { get; set; }
    }
}
