namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    /// <summary>
    /// Momentary state of a hearing aid.
    /// </summary>
    public class SnapshotDto
    {
        public uint ActiveProgram { get; set; }
    }
}
