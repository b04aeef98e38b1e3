namespace Component.Wellbeing.NormeVan.Helper
{
    /// <summary>
    /// The texts of the error popup.
    /// </summary>
    public enum NormeVanPopupTranslationKeys
    {
        PopupHeaderTitle,
        PopupDescription,
        PopupAdditionalDescription
    }
}
