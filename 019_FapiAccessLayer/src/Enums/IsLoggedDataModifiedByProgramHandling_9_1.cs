/*
 * Yes/no flag where No is 0, so it is the default value, and Yes is 1.
 */
namespace FapiAccessLayer.Enums
{
    public enum IsLoggedDataModifiedByProgramHandling_9_1
    {
        No,

        Yes,
    }
}
