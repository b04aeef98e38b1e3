/*
 * Error kinds that the activity detection manager passes to ErrorOccured subscribers.
 */
namespace ActivityDetection.Core
{
	public enum ErrorType
	{
		PermissionDenied,
		GoogleClientLostConnection,
	}
}
