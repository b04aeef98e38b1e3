namespace Foundation.Core.BusinessLayer.DataStructures
{
    /// <summary>
    /// Which hearing aid(s) a write goes to.
    /// </summary>
    public enum ReceiverSide
    {
        Both,
        Left,
        Right,
        FirstClient = Left,
        SecondClient = Right
    }
}
