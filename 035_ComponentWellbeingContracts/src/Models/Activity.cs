namespace Component.Wellbeing.Contracts.Models
{
    /// <summary>
    /// The activities the wellbeing data layer (Component.Wellbeing.Data) computes. The screens read them as:
    /// Resting = moderate movement (mobility class 4), Activity = fast movement (mobility class 5 or 6),
    /// Intensity = hearing activity (every logged minute, i.e. time the hearing aids were worn),
    /// Steps = step counter, Interaction = social activity (level 0 to 4).
    /// </summary>
    public enum Activity
    {
        Resting,
        Activity,
        Intensity,
        Steps,
        Interaction
    }
}
