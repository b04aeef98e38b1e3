namespace Component.Wellbeing.NormeVan.Helper
{
    /// <summary>
    /// The entries of the hidden wellbeing debug menu, in the order the menu shows them.
    /// </summary>
    public enum WellbeingDebugMenuEntries
    {
        MockDataImplementation,
        RealDataImplementation,
        WellbeingDebugPage,
        DeviceInteractionDebugPage,
        SwitchStepCounterVisibility
    }
}
