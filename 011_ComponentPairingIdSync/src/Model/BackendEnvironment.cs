/*
 * Names the two backends; PairingIdWebService compares against ADB2CAuthorization's enum instead.
 */
namespace Component.PairingIdSync.Model
{
    public enum BackendEnvironment
    {
        Production,

        Staging
    }
}
