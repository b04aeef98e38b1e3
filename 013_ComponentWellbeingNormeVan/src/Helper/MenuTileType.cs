namespace Component.Wellbeing.NormeVan.Helper
{
    /// <summary>
    /// The tiles of the wellbeing main menu.
    /// </summary>
    public enum MenuTileType
    {
        Movement,
        HearingActivity,
        SocialActivity,
        StepCounter
    }
}
