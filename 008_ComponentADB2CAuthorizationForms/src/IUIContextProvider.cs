/*
 * Supplies a platform UI object that callers pass to sign-in calls.
 */
namespace Component.ADB2CAuthorization.Forms
{
    public interface IUIContextProvider
    {
        object UIContext { get; }
    }
}
