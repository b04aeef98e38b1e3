namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    /// <summary>
    /// Momentary state of a hearing aid.
    /// </summary>
    public class SnapshotDto
    {
        public uint ActiveProgram { get; set; }

        public uint VolumePosition { get; set; }

        public uint BatteryLevel { get; set; }

        public uint OperationTimeMinutes { get; set; }
    }
}
