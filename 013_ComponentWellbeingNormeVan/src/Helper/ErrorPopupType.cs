namespace Component.Wellbeing.NormeVan.Helper
{
    /// <summary>
    /// The errors the error banner and popup show.
    /// </summary>
    public enum ErrorPopupType
    {
        BluetoothError,
        OvdError
    }
}
