using System;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.Manager;

namespace ActivityDetection.Core
{
	/// <summary>
	/// Entry point for motion and activity detection and for forwarding detected activity to a
	/// hearing system.
	/// </summary>
	public interface IActivityDetectionManager
	{
		/// <summary>
		/// Raised only when the detected activity differs from the current one.
		/// </summary>
		event EventHandler<MotionInformation> MotionInformationChanged;
		/// <summary>
		/// Raised for native errors such as a denied permission or a lost client connection.
		/// </summary>
		event EventHandler<ErrorType> ErrorOccured;

		/// <summary>
		/// Reset to default when detection is stopped.
		/// </summary>
		MotionInformation CurrentMotionInformation { get; }

		/// <summary>
		/// Reports Denied if the native query fails.
		/// </summary>
		PermissionStatus MotionAndActivityPermissionStatus { get; }

		/// <summary>
		/// Starts requesting the permission for motion and activity detection.
		/// </summary>
		/// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel the request.</param>
		/// <returns>Awaitable <see cref="Task{Result}"/>. If true, the permission has been granted.</returns>
		Task<bool> RequestMotionAndActivityPermission(CancellationToken cancellationToken);

		/// <summary>
		/// If a *HearingSystem* is given the MotionInformation is written to the hearing aid. The hearing aid will adapt automatically to new activities of the patient.
		/// Without a *HearingSystem* the detection starts and the <see cref="MotionInformationChanged"/> event-target can be registered.
		/// </summary>
		/// <param name="hearingSystem"> hearing system to notify about changed Activities </param>
		/// <param name="cancellationToken"> a <see cref="CancellationToken"/> to cancel the write operations </param>
		/// <returns>An awaitable <see cref="Task"/>. If true, the detection has been started.</returns>
		Task<bool> StartActivityDetection(CancellationToken cancellationToken, IBleHearingSystem hearingSystem = null);

		/// <summary>
		/// Stops the activity detection on the phone.
		/// </summary>
		/// <param name="cancellationToken"> a <see cref="CancellationToken"/> to cancel the write operations</param>
		/// <returns>Awaitable <see cref="Task{Result}"/>. If true, the detection has been stopped.</returns>
		Task<bool> StopActivityDetection(CancellationToken cancellationToken);
	}
}
