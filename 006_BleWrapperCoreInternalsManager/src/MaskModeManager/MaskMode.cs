namespace BleWrapper.Core.Internals.Manager.MaskModeManager
{
    /// <summary>
    /// Mask mode of one hearing aid. Unknown means "not read yet".
    /// </summary>
    public enum MaskMode
    {
        Unknown = -1,
        Off = 0,
        Enabled = 1
    }
}
