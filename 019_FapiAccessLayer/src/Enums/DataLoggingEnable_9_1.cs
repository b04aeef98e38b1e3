/*
 * Two-state switch where off is 0, so it is the default value, and on is 1.
 */
namespace FapiAccessLayer.Enums
{
    public enum DataLoggingEnable_9_1
    {
        off,

        on,
    }
}
