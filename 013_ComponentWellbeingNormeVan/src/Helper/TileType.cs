namespace Component.Wellbeing.NormeVan.Helper
{
    /// <summary>
    /// The tiles of the dashboards.
    /// </summary>
    public enum TileType
    {
        HearingActivity,
        ModerateMovement,
        FastMovement,
        SocialActivity,
        StepCounter
    }
}
