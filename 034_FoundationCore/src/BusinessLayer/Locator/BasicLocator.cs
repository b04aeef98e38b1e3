namespace Foundation.Core.BusinessLayer.Locator
{
    /// <summary>
    /// The locator of the running program. The program's start sets it once the container is
    /// built, before anything navigates.
    /// </summary>
    public static class BasicLocator
    {
        public static IBasicLocator CurrentBasic { get; set; }
    }
}
