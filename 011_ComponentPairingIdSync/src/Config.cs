using Microsoft.Extensions.DependencyInjection;


namespace Component.PairingIdSync {
    /// <summary>
    /// Holds the fixed paths and the server addresses; request URLs are a base address plus
    /// PairingIdUrl. The addresses below are the defaults; the program sets them from its backend
    /// setting.
    /// </summary>
    public static class Config
    {
        public const byte VibeBrandIdentifier = 15;
        //base urls
        public static string PairingIdUrl => "/vibeapi/v1/user/device/arcpairing";
        
        public static string StagingBaseUrl { get; set; } =
            "https://staging-api.example";
        
        public static string ProductionBaseUrl { get; set; } =
            "https://api.example";
        
        /// <summary>
        /// Popup view paths passed to the popup navigation service.
        /// </summary>
        public const string DialogAndPopupViewPath = "view/dialogue";
        
        public const string ActivityLoaderViewPath = "view/activityLoader";
        }
}
