namespace FapiAccessLayer.Enums
{
    /// <summary>
    /// Values are implicit (Noanalysis 0 through HCPandTaltalin 2), so reordering members changes
    /// their numbers.
    /// </summary>
    public enum DataAnalysisUsageLevel_9_1
    {
        Noanalysis,

        Taltalinonly,

        HCPandTaltalin,
    }
}
