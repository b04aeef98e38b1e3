namespace Component.Contracts
{
    public interface ILocalizationService
    {
        /// <summary>
        /// The text for the given key in the current language.
        /// </summary>
        string GetLocalizedString(string key);
    }
}
