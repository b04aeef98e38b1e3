namespace Component.Wellbeing.NormeVan.Helper
{
    /// <summary>
    /// The wellbeing categories; each has a dashboard.
    /// </summary>
    public enum NormeVanCategory
    {
        PhysicalActivity,
        SocialActivity,
        HearingActivity,
        StepCounter
    }
}
