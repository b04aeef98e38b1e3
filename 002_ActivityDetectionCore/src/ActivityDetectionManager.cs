using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;

namespace ActivityDetection.Core
{
	/// <summary>
	/// Shared base for the platform detectors: subclasses supply the native permission, support,
	/// start and stop calls, and this class guards each one and writes changes to the hearing
	/// system.
	/// </summary>
	internal abstract class ActivityDetectionManager : IActivityDetectionManager
	{
		/// <summary>
		/// Set only when a hearing system is passed to start; it stays null otherwise, and every
		/// write then returns without doing anything.
		/// </summary>
		private IBleHearingSystem _hearingSystem;

		public event EventHandler<MotionInformation> MotionInformationChanged;
		public event EventHandler<ErrorType> ErrorOccured;

		/// <inheritdoc />
		public MotionInformation CurrentMotionInformation { get; private set; }

		/// <inheritdoc />
		public PermissionStatus MotionAndActivityPermissionStatus => GetMotionAndActivityPermissionStatus();

		/// <summary>
		/// Gets the status of the permission for motion and activity detection.
		/// </summary>
		/// <returns>The <see cref="PermissionStatus"/>.</returns>
		private PermissionStatus GetMotionAndActivityPermissionStatus()
		{
			// A native failure counts as Denied, so start refuses to run instead of throwing.
			try
			{
				return GetMotionAndActivityPermissionStatusNative();
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return PermissionStatus.Denied;
			}
		}

		/// <summary>
		/// Gets the status of the permission for motion and activity detection.
		/// </summary>
		/// <returns>The <see cref="PermissionStatus"/>.</returns>
		protected internal abstract PermissionStatus GetMotionAndActivityPermissionStatusNative();

		/// <summary>
		/// Starts requesting the permission for motion and activity detection.
		/// </summary>
		/// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel the request.</param>
		/// <returns>Awaitable <see cref="Task{Result}"/>. If true, the permission has been granted.</returns>
		public async Task<bool> RequestMotionAndActivityPermission(CancellationToken cancellationToken)
		{
			// Any native failure is reported as not granted rather than thrown to the caller.
			try
			{
				return await RequestMotionAndActivityPermissionNative(cancellationToken);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return false;
			}
		}

		/// <summary>
		/// Starts requesting the permission for motion and activity detection.
		/// </summary>
		/// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel the request.</param>
		/// <returns>Awaitable <see cref="Task{Result}"/>. If true, the permission has been granted.</returns>
		protected internal abstract Task<bool> RequestMotionAndActivityPermissionNative(CancellationToken cancellationToken);

		/// <summary>
		/// If a *HearingSystem* is given the MotionInformation is written to the hearing aid. The hearing aid will adapt automatically to new activities of the patient.
		/// Without a *HearingSystem* the detection starts and the <see cref="MotionInformationChanged"/> event-target can be registered.
		/// </summary>
		/// <param name="hearingSystem"> hearing system to notify about changed Activities </param>
		/// <param name="cancellationToken"> a <see cref="CancellationToken"/> to cancel the write operations </param>
		/// <returns>An awaitable <see cref="Task"/>. If true, the detection has been started.</returns>
		public async Task<bool> StartActivityDetection(CancellationToken cancellationToken, IBleHearingSystem hearingSystem = null)
		{
			try
			{
				// The hearing system is stored and checked before permission and OS support, so an
				// unsupported hearing system fails the start even when the phone could detect
				// activity.
				if (hearingSystem != null)
				{
					_hearingSystem = hearingSystem;
					if (await DoesHearingSystemSupportWritingMotionInformationAsync(hearingSystem, cancellationToken))
					{
						// The handler is removed first so starting twice with the same hearing
						// system keeps a single handler.
						hearingSystem.ProgramManager.ProgramChanged -= OnProgramChanged;
						hearingSystem.ProgramManager.ProgramChanged += OnProgramChanged;
					}
					else
					{
						Log.Message("Hearing System does not support Activity Detection.");
						return false;
					}
				}

				// A stored hearing system and its program handler stay in place even if this or a
				// later check makes start return false.
				if (MotionAndActivityPermissionStatus != PermissionStatus.Granted)
				{
					Log.Message("Permission not granted for Activity Detection.");
					return false;
				}

				if (!IsActivityDetectionSupportedByOsNative())
				{
					Log.Message("Phone does not support Activity Detection.");
					return false;
				}

				var result = await StartActivityDetectionNative(cancellationToken);
				if (!result)
				{
					Log.Message("Activity Detection could not be started.");
				}

				return result;
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return false;
			}
		}

		private async Task<bool> DoesHearingSystemSupportWritingMotionInformationAsync(IBleHearingSystem hearingSystem, CancellationToken cancellationToken)
		{
			// All sides are queried in parallel; every side must report support, and a system with
			// no sides counts as supporting it.
			var tasks = hearingSystem.Sides.Select(side => hearingSystem.MotionManager.SettingMotionInformationIsSupportedAsync(side, cancellationToken).AsTask()).ToList();
			await Task.WhenAll(tasks);
			return tasks.All(task => task.Result);
		}

		/// <summary>
		/// Starts the activity detection on the phone with all registered eventhandlers.
		/// </summary>
		/// <param name="cancellationToken"> a <see cref="CancellationToken"/> to cancel the write operations </param>
		/// <returns>Awaitable <see cref="Task{Result}"/>. If true, the detection has been started.</returns>
		protected internal abstract Task<bool> StartActivityDetectionNative(CancellationToken cancellationToken);

		/// <inheritdoc />
		public async Task<bool> StopActivityDetection(CancellationToken cancellationToken)
		{
			try
			{
				// Resetting to default before writing makes the hearing aids drop the last
				// activity; it also lets the first reading after a restart count as a change.
				CurrentMotionInformation = default;
				// A failed write is logged inside and does not block stopping the native
				// detection.
				await WriteMotionInfoAsync(_hearingSystem, CurrentMotionInformation, cancellationToken);
				if (_hearingSystem != null)
				{
					_hearingSystem.ProgramManager.ProgramChanged -= OnProgramChanged;
				}
				return await StopActivityDetectionNative(cancellationToken);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return false;
			}
		}

		/// <summary>
		/// Stops the activity detection on the phone.
		/// </summary>
		/// <param name="cancellationToken"> a <see cref="CancellationToken"/> to cancel the write operations</param>
		/// <returns>Awaitable <see cref="Task{Result}"/>. If true, the detection has been stopped.</returns>
		protected internal abstract Task<bool> StopActivityDetectionNative(CancellationToken cancellationToken);

		/// <summary>
		/// Writes the MotionInformation to the BleHearingSystem..
		/// </summary>
		/// <param name="hearingSystem"> hearing system to notify about changed Activities </param>
		/// <param name="motionInformation"> the <see cref="MotionInformation"/> </param>
		/// <param name="cancellationToken"> a <see cref="CancellationToken"/> to cancel the write operations </param>
		/// <param name="receiverSide"> the <see cref="ReceiverSide"/> to specify on which hearing aids motionInformation should be written. </param>
		protected async Task WriteMotionInfoAsync(IBleHearingSystem hearingSystem, MotionInformation motionInformation, CancellationToken cancellationToken, Foundation.Core.BusinessLayer.DataStructures.ReceiverSide receiverSide = Foundation.Core.BusinessLayer.DataStructures.ReceiverSide.Both)
		{
			try
			{
				if (hearingSystem == null)
				{
					return;
				}

				if (hearingSystem.ConnectionState != ConnectionState.Connected)
				{
					Log.Message("Hearing system is not connected. Do not write motion information.", hearingSystem.ToString());
					return;
				}

				// With Both every side gets the write; otherwise only the side matching the
				// requested receiver, e.g. Left maps to FirstClient.
				var tasks = hearingSystem.Sides.Where(side => receiverSide == Foundation.Core.BusinessLayer.DataStructures.ReceiverSide.Both || ToReceiverSide(side) == receiverSide).Select(side =>
				{
					return hearingSystem.MotionManager.WriteMotionInfoAsync(motionInformation, cancellationToken, ToReceiverSide(side));
				}).ToList();
				await Task.WhenAll(tasks);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}

		/// <summary>
		/// Left maps to FirstClient and Right to SecondClient; any other side falls back to Both.
		/// </summary>
		private Foundation.Core.BusinessLayer.DataStructures.ReceiverSide ToReceiverSide(Foundation.Core.BusinessLayer.DataStructures.Configuration.Side side)
		{
			var receiverSide = Foundation.Core.BusinessLayer.DataStructures.ReceiverSide.Both;
			switch (side)
			{
				case Foundation.Core.BusinessLayer.DataStructures.Configuration.Side.Left:
					receiverSide = Foundation.Core.BusinessLayer.DataStructures.ReceiverSide.FirstClient;
					break;
				case Foundation.Core.BusinessLayer.DataStructures.Configuration.Side.Right:
					receiverSide = Foundation.Core.BusinessLayer.DataStructures.ReceiverSide.SecondClient;
					break;
			}

			return receiverSide;
		}

		/// <summary>
		/// Checks whether the activity detection is supported on the phone.
		/// </summary>
		/// <returns><c>true</c> if the activity detection is supported, <c>false</c> otherwise.</returns>
		protected internal abstract bool IsActivityDetectionSupportedByOsNative();

		/// <summary>
		/// Called by subclasses so native errors are logged and raised through one path.
		/// </summary>
		protected internal void OnErrorOccurred(object sender, ErrorType errorType)
		{
			Log.Error($"Error occurred: {errorType}.");
			ErrorOccured?.Invoke(sender, errorType);
		}

		protected internal void OnMotionInformationChanged(object sender, MotionInformation motionInformation)
		{
			Log.Message($"Motion Information changed to {motionInformation}");
			// Repeated readings of the same activity are dropped, so listeners and hearing aids
			// see only real changes.
			if (motionInformation == CurrentMotionInformation)
			{
				return;
			}

			CurrentMotionInformation = motionInformation;
			MotionInformationChanged?.Invoke(sender, motionInformation);
			// The write runs in the background with a 10 second timeout so the native callback is
			// not held up by Bluetooth writes.
			Task.Run(async () =>
			{
				await WriteMotionInfoAsync(_hearingSystem, motionInformation, new CancellationTokenSource(10000).Token);
			});
		}

		private void OnProgramChanged(object sender, ProgramInfoChangedArgs programInfoChangedArgs)
		{
			Log.Message($"Program changed to {programInfoChangedArgs.ProgramId} for {programInfoChangedArgs.Side} hearing aid. Set current activity {CurrentMotionInformation} again.", _hearingSystem.ToString());
			// Only the aid that changed program gets the activity again, with a 3 second timeout,
			// written in the background.
			Task.Run(async () =>
			{
				await WriteMotionInfoAsync(_hearingSystem, CurrentMotionInformation, new CancellationTokenSource(3000).Token, ToReceiverSide(programInfoChangedArgs.Side));
			});
		}
	}
}
