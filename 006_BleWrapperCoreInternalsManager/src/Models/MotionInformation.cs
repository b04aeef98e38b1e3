namespace BleWrapper.Core.Models
{
    /// <summary>
    /// Activity of the wearer as detected by the phone; written to the hearing aids as one byte.
    /// The default value means "no activity known".
    /// </summary>
    public enum MotionInformation : byte
    {
        Unknown = 0,
        Still = 1,
        Walking = 2,
        Running = 3,
        InVehicle = 4,
        OnBicycle = 5
    }
}
