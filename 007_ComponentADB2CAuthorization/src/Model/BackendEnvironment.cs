/*
 * Production is 0, so a default-initialized value means Production.
 */
namespace Component.ADB2CAuthorization.Model
{
    public enum BackendEnvironment
    {
        Production = 0,
        Staging = 1
    }
}
