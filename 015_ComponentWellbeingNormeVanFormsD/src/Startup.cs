/*
 * Provides an empty Init entry point for the Android part of the component.
 */
namespace Component.Wellbeing.NormeVan.Forms.Droid
{
    public static class Startup
    {
        public static void Init()
        {
        }
    }
}
