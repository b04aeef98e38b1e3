/*
 * Connects one side of a BLE hearing system, starts its programming service and exchanges
 * request/answer frames over it. The public Connect repeats a private connect step, a bond check
 * and Init until a shared time budget runs out. A connection event can also complete a pending
 * connect wait and start Init by itself. I2CSendFrame writes a request and then waits on a
 * completion source that OnProgrammingResponseReceivedHandler fills as response chunks arrive, so
 * the two share the input buffer, the expected length and the current completion source. Each call
 * clears that buffer and replaces the source, so reply data goes to the call started most
 * recently.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BleHearingAidAccess.Contracts;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;
using Logger.Contracts;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;
using static Foundation.Core.BusinessLayer.DataStructures.Configuration.Side;
using Side = Foundation.Core.BusinessLayer.DataStructures.Configuration.Side;
using BondState = BleHearingAidAccess.Contracts.BondState;
using IBleHearingAid = BleHearingAidAccess.Contracts.IBleHearingAid;
using LogMessage = Logger.Contracts.LogMessage;
using LogMessageType = Logger.Contracts.LogMessageType;
using BleWrapper.Core.Extensions;

namespace BleHearingAidAccess
{
	public class BleHearingAid : IBleHearingAid
	{
		private readonly IBleHearingSystem _hearingSystem;
		private readonly Side _side;
		private readonly ILogger _logger;
		/// <summary>
		/// Reply length of the frame in flight; the response handler completes the read once the
		/// buffer holds at least this many bytes.
		/// </summary>
		private int _expectedAnswerLength;
		/// <summary>
		/// Collects response chunks for the current frame; cleared at the start of each
		/// I2CSendFrame.
		/// </summary>
		private readonly List<byte> _dataTxInputBuffer = new List<byte>();
		/// <summary>
		/// Admits one Init at a time, so the retry loop in Connect and the Init started by a
		/// connection event never start the programming service concurrently.
		/// </summary>
		private SemaphoreSlim _initSemaphoreSlim = new SemaphoreSlim(1, 1);
		/// <summary>
		/// Completion source of the current frame, set either by the response handler with the
		/// buffered bytes or by the timeout callback with an exception.
		/// </summary>
		private TaskCompletionSource<byte[]> _tsReadData;
		private int _iicSendFrameTimeoutMs = 5000;
		/// <summary>
		/// Last 12 characters of the hearing aid's Guid string, used to tag log entries and
		/// exceptions; in the standard 36-character Guid format, index 24 is where the final group
		/// starts.
		/// </summary>
		private string _id;
		/// <summary>
		/// Pending wait created by WaitForHearingAidToConnect; OnConnectionStateChanged completes
		/// it with true when the aid reports Connected.
		/// </summary>
		private TaskCompletionSource<bool> _connectionTaskCompletionSource;

		public BleHearingAid(IBleHearingSystem hearingSystem, Side side, ILogger logger)
		{
			_hearingSystem = hearingSystem;
			_side = side;
			_logger = logger;

			_id = _hearingSystem.GetHearingAid(side).Guid.ToString().Substring(24,12);
		}

		public bool IsProgrammingServiceAvailable { get; private set; }

		public bool IsConnected => CheckIsConnected();

		public BondState BondState => GetBondState();

		/// <summary>
		/// Maps the internal side onto the contract's side enum; any value other than Left or Right
		/// throws.
		/// </summary>
		public DORVINIX.SAT.FittingApps.FitAppBaseContracts.Side Side
		{
			get
			{
				switch (_side)
				{
					case Left:
						return DORVINIX.SAT.FittingApps.FitAppBaseContracts.Side.Left;
					case Right:
						return DORVINIX.SAT.FittingApps.FitAppBaseContracts.Side.Right;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Repeats connect, bond check and Init within one overall budget of timeoutMs × retries,
		/// e.g. 2000 ms and 3 retries give 6000 ms shared by all attempts rather than 2000 ms each.
		/// Returns true on the first attempt whose Init succeeds and false once the budget is
		/// spent.
		/// </summary>
		public async Task<bool> Connect(int timeoutMs, int retries)
		{
			_logger.LogAndPopulate("BleHearingAid", "START", new Dictionary<string, string> { { "Id", _hearingSystem.GetHearingAid(_side).Guid.ToString() } });

			using (var cts = new CancellationTokenSource(timeoutMs * retries))
			{
				var registration = cts.Token.Register(() =>
				{
					_logger.LogAndPopulate("BleHearingAid", $"Exceeded timeout of {timeoutMs * retries} sec.", new Dictionary<string, string> { { "Result", "Exceeded timeout" } });
				});
				// A false result from either step starts another attempt at once; the loop ends
				// only on success, on cancellation, or when an exception other than
				// OperationCanceledException escapes.
				while (!cts.IsCancellationRequested)
				{
					try
					{
						if (await Connect(cts.Token))
						{
							// A bond state of None throws a not-paired exception, which this loop
							// does not catch, so it ends all further attempts.
							ThrowIfNotBonded();
							if (await Init(cts.Token))
							{
								_logger.LogAndPopulate("BleHearingAid", "END", new Dictionary<string, string> { { "Result", "True" } });
								registration.Dispose();
								return true;
							}
						}
					}
					catch (OperationCanceledException)
					{
						// Cancellation of the shared token surfaces here; the loop condition then
						// stops further attempts.
						_logger.LogAndPopulate("BleHearingAid", "Timeout occurred", new Dictionary<string, string> { { "Result", "The connect and init task was cancelled" } });
					}
				}
			}

			_logger.LogAndPopulate("BleHearingAid", "END", new Dictionary<string, string> { { "Result", "False" } });
			return false;
		}

		/// <summary>
		/// answer sets the expected reply length and receives the reply in place. A timeout of 0 or
		/// less keeps the timeout from the previous call
		/// (5000 ms before the first timeout is given).
		/// </summary>
		public async Task I2CSendFrame(byte[] request, byte[] answer, int transceiveTimeout = 0)
		{
			try
			{
				// Buffer and completion source are reset before the request is written, so
				// response chunks that arrive right after the write land in this frame's buffer.
				_expectedAnswerLength = answer.Length;
				_dataTxInputBuffer.Clear();
				_tsReadData = new TaskCompletionSource<byte[]>();

				if (transceiveTimeout > 0)
				{
					_iicSendFrameTimeoutMs = transceiveTimeout;
				}

				// The write has its own timeout of the same length, and the reply wait below
				// starts a fresh one after the write completes, so one call can take up to twice
				// the timeout.
				await _hearingSystem.ProgrammingServiceManager.WriteProgrammingDataAsync(_side, request,
					new CancellationTokenSource(_iicSendFrameTimeoutMs).Token);

				// A zero-length answer marks a write-only frame, so no reply is awaited.
				if (_expectedAnswerLength == 0)
				{
					_logger.Log(new LogMessage($"IICSendFrame: no answer for {Side} HI expected", LogMessageType.Debug));
					return;
				}

				using (var cancelToken = new CancellationTokenSource(TimeSpan.FromMilliseconds(_iicSendFrameTimeoutMs)))
				{
					// On timeout the pending read fails with a disconnect error if the aid is now
					// disconnected, or with a response-timeout error otherwise; if the handler
					// already completed the read, nothing happens.
					cancelToken.Token.Register(() =>
					{
						if (_tsReadData.Task.IsCompleted)
						{
							return;
						}

						var exception = _hearingSystem.GetHearingAid(_side).ConnectionState == ConnectionState.Disconnected
							? new TaltalinProgrammingServiceException(CloudProErrorCode.IncorrectData, $"{nameof(I2CSendFrame)}: {Side} HI got disconnected")
							: new TaltalinProgrammingServiceException(CloudProErrorCode.SPRESPTimeout, $"{nameof(I2CSendFrame)}: Timeout for {Side} HI occured");

						_tsReadData.TrySetException(exception);
						_logger.Log(new LogMessage(exception.Message, LogMessageType.Warning));
					});
					await _tsReadData.Task;
				}

				// Only the first answer.Length bytes are copied, e.g. an 8-byte answer fed chunks
				// of 5 and 5 bytes gets a 10-byte result, of which 8 are kept.
				var res = _tsReadData.Task.Result;
				Array.Copy(res, answer, Math.Min(res.Length, _expectedAnswerLength));

				_logger.Log(new LogMessage($"IICSendFrame answer length is {answer.Length} of {Side} HI", "Data: " + BitConverter.ToString(answer), LogMessageType.Debug));
			}
			catch (Exception ex)
			{
				_logger.Log(new LogMessage($"Error in IICSendFrame for {Side} HI [{_id}]", ex.Message, LogMessageType.Warning));
				// Exceptions already of the programming-service type pass through with their error
				// code; all others, including write failures, are wrapped with the general error
				// code.
				if (ex is TaltalinProgrammingServiceException)
				{
					throw;
				}
				throw new TaltalinProgrammingServiceException(CloudProErrorCode.GeneralError, ex.Message, ex);
			}
		}

		/// <summary>
		/// Acts only while the service is active, passing the same response handler given to the
		/// start call in Init; a wrapper exception is logged instead of thrown.
		/// </summary>
		public void StopProgrammingService()
		{
			if (_hearingSystem.ProgrammingServiceManager.IsProgrammingServiceActive(_side))
			{
				try
				{
					_hearingSystem.ProgrammingServiceManager.StopProgrammingServiceAsync(_side, OnProgrammingResponseReceivedHandler);
				}
				catch (BleWrapperException e)
				{
					_logger.LogAndPopulate("BleHearingAid", "Exception occured", GetBleWrapperExceptionsDetails(e), nameof(StopProgrammingService));
				}
				_logger.Log(new LogMessage($"Programming service for {Side} HI [{_id}] stopped", LogMessageType.Info));
			}
		}

		/// <summary>
		/// Needed for OnConnectionStateChanged to complete a pending connect wait or restart Init
		/// after a reconnect.
		/// </summary>
		public void SubscribeToConnectionStateChanged()
		{
			_hearingSystem.GetHearingAid(_side).ConnectionStateChanged += OnConnectionStateChanged;
		}

		public void UnsubscribeFromConnectionStateChanged()
		{
			_hearingSystem.GetHearingAid(_side).ConnectionStateChanged -= OnConnectionStateChanged;
		}

		private void OnConnectionStateChanged(object sender, ConnectionState e)
		{
			_logger.LogAndPopulate(new LogMessage($"{nameof(ConnectionState)} of {Side} HI [{_id}] changed: {e}", LogMessageType.Info), null, nameof(OnConnectionStateChanged));
			// Only a change to Connected is acted on; other states are just logged.
			if (e != ConnectionState.Connected)
			{
				return;
			}

			_connectionTaskCompletionSource?.TrySetResult(true);
			// Restarts the programming service after every reconnect; with no token it waits for
			// any running Init to finish, then returns early if the service is already active.
			Init(CancellationToken.None).AsFireAndForget();
		}

		/// <summary>
		/// Returns true at once if already connected; otherwise waits until a connection event or
		/// cancellation of the token settles the outcome.
		/// </summary>
		private async Task<bool> Connect(CancellationToken token)
		{
			_logger.LogAndPopulate("BleHearingAid", "private START", null);
			if (IsConnected)
			{
				Log.Message("Is already connected.", _hearingSystem.ToString(_side));
				_logger.LogAndPopulate("BleHearingAid", "private END", new Dictionary<string, string> { { "Result", "True" } });
				return true;
			}
			var connectSuccessful = await WaitForHearingAidToConnect(_hearingSystem.GetHearingAid(_side), token);
			_logger.LogAndPopulate("BleHearingAid", "private END", new Dictionary<string, string> { { "Result", connectSuccessful.ToString() } });
			Log.Message($"Connect successful? {connectSuccessful}.", _hearingSystem.ToString(_side));

			return connectSuccessful;
		}

		private async Task<bool> WaitForHearingAidToConnect(BleWrapper.Core.Contracts.IBleHearingAid hearingAid, CancellationToken cancellationToken)
		{
			if (hearingAid.ConnectionState == ConnectionState.Connected)
			{
				return true;
			}

			// The source is created before the registration, so a token that is already cancelled
			// completes this wait at once.
			var connectionTaskCompletionSource = new TaskCompletionSource<bool>();
			_connectionTaskCompletionSource = connectionTaskCompletionSource;
			// On cancellation the wait ends with the aid's connection state at that moment instead
			// of an exception, so a connect that arrives late still counts as success.
			cancellationToken.Register(() =>
			{
				Log.Message("Waiting for hearing aid to reconnect timed out.", hearingAid.ToString());
				connectionTaskCompletionSource.TrySetResult(hearingAid.ConnectionState == ConnectionState.Connected);
			});
			return await connectionTaskCompletionSource.Task;
		}

		/// <summary>
		/// Reports whether the programming service is available, starting it if it is not yet
		/// active. The flag is cleared first, so it reads false while Init runs and after a failed
		/// start.
		/// </summary>
		private async Task<bool> Init(CancellationToken token)
		{
			await _initSemaphoreSlim.WaitAsync(token);
			try
			{
				IsProgrammingServiceAvailable = false;
				_logger.LogAndPopulate("BleHearingAid", "START", null);
				if (_hearingSystem.ProgrammingServiceManager.IsProgrammingServiceActive(_side))
				{
					IsProgrammingServiceAvailable = true;
					Log.Message("SPS already active.", _hearingSystem.ToString(_side));
					_logger.LogAndPopulate("BleHearingAid", "END", new Dictionary<string, string> { { "Result", IsProgrammingServiceAvailable.ToString() } });
					return IsProgrammingServiceAvailable;
				}

				try
				{
					var result = await _hearingSystem.ProgrammingServiceManager.StartProgrammingServiceAsync(_side, OnProgrammingResponseReceivedHandler, token);
					IsProgrammingServiceAvailable = result;
				}
				catch (BleWrapperException e)
				{
					// Wrapper errors other than programming-not-supported leave the result false,
					// which lets Connect retry; not-supported becomes an exception that ends the
					// retries.
					IsProgrammingServiceAvailable = false;
					_logger.LogAndPopulate("BleHearingAid", "Exception occured", GetBleWrapperExceptionsDetails(e), nameof(Init));

					if (e is ProgrammingNotSupportedException)
					{
						throw new BleHearingAidNotSupportedException(_id);
					}
				}

				_logger.LogAndPopulate("BleHearingAid", "END", new Dictionary<string, string> { { "Result", IsProgrammingServiceAvailable.ToString() } });
				Log.Message($"SPS active? {IsProgrammingServiceAvailable}.", _hearingSystem.ToString(_side));
				return IsProgrammingServiceAvailable;
			}
			finally
			{
				_initSemaphoreSlim.Release();
			}
		}

		/// <summary>
		/// Runs for each response chunk, appending it and completing the read once the buffer
		/// reaches the expected length; a chunk with no data still triggers the length check.
		/// Chunks arriving after completion are still buffered, but the completed read ignores
		/// them.
		/// </summary>
		private void OnProgrammingResponseReceivedHandler(object sender, CharacteristicEventArgs e)
		{
			_logger.Log(new LogMessage($"HI data received  - Length: {e.Data?.Length ?? 0}", $"for {Side} HI [{_id}]", LogMessageType.Info));

			if (e.Data != null)
			{
				_dataTxInputBuffer.AddRange(e.Data);
			}
			if (_dataTxInputBuffer.Count >= _expectedAnswerLength)
			{
				_logger.Log(new LogMessage("HI data fully received", $"for {Side} HI [{_id}]", LogMessageType.Info));
				// The null check covers chunks arriving before any frame has been sent.
				_tsReadData?.TrySetResult(_dataTxInputBuffer.ToArray());
			}
		}

		private bool CheckIsConnected()
		{
			var state = _hearingSystem.GetHearingAid(_side).ConnectionState;
			_logger.Log(new LogMessage($"Connection state of {Side} HI [{_id}] is {state}", LogMessageType.Info));
			return state == ConnectionState.Connected;
		}

		private BondState GetBondState()
		{
			var state = _hearingSystem.GetHearingAid(_side).BondState;
			switch (state)
			{
				case BleWrapper.Core.Models.BondState.None:
					return BondState.NotBonded;
				case BleWrapper.Core.Models.BondState.Bonded:
					return BondState.Bonded;
				default:
					// Any wrapper state other than None or Bonded is reported as Unknown.
					return BondState.Unknown;
			}
		}

		/// <summary>
		/// Only an explicit None bond state fails; any other wrapper state passes.
		/// </summary>
		private void ThrowIfNotBonded()
		{
			var hearingAid = _hearingSystem.GetHearingAid(_side);
			if (hearingAid.BondState == BleWrapper.Core.Models.BondState.None)
			{
				Log.Error("Not bonded.", _hearingSystem.ToString(_side));
				throw new BleHearingAidNotPairedException(_id);
			}
		}

		/// <summary>
		/// Log details for wrapper exceptions: type, message and this aid's short id.
		/// </summary>
		private Dictionary<string, string> GetBleWrapperExceptionsDetails(BleWrapperException ex)
		{
			return new Dictionary<string, string>
			{
				["Type"] = ex.GetType().ToString(),
				["Message"] = ex.Message,
				["Hi ID"] = _id
			};
		}
	}
}
