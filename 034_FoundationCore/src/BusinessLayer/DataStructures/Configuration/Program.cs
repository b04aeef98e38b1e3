using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// One hearing program of a fitted hearing aid.
    /// </summary>
    public class Program
    {
        public ProgramId Id { get; set; }

        public bool IsVolumeControlAvailable { get; set; }

        public bool IsTinnitusVolumeControlAvailable { get; set; }

        public bool IsSoundControlAvailable { get; set; }

        public byte SoundControlShape { get; set; }

        public ProgramNameLabel ProgramNameLabel { get; set; }

        public bool IsSelectable { get; set; }

        public bool CrosEnabled { get; set; }

        public bool CrosVcAvailable { get; set; }
    }
}
