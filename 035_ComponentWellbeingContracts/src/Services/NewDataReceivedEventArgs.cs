using System;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.Contracts.Services
{
    public class NewDataReceivedEventArgs : EventArgs
    {
        public NewDataReceivedEventArgs(WellbeingData wellbeingData)
        {
            WellbeingData = wellbeingData;
        }

        public WellbeingData WellbeingData { get; }
    }
}
