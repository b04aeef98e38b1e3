/*
 * Gathers the data needed to join a video call. StartPrepareVideoCallAsync creates a cancellation
 * source that expires after the configured timeout. It then starts a sequence that loads
 * HcpDetails from the backend, deserializes the JSON payload into a VoipPayload, and fetches the
 * VoipConfiguration for that payload. Results are cached in fields shared with
 * PrepareHcpDetailsAsync and PrepareVoipPayload, so anything already loaded is reused instead of
 * fetched again. Callers await GetPrepareVideoCallResultAsync for the status and then use
 * PrepareJoinCallArguments to copy the cached data into CallArgs. CleanupVideoCallDataPreparation
 * cancels and clears all of it so the next call starts from nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public class VideoCallDataPreparationService : IVideoCallDataPreparationService
    {
        private readonly ISerializationService _serializationService;
        private readonly IVideoCallLogger _videoCallLogger;
        private readonly IVideoCallBackendService _videoCallBackendService;
        private readonly IVideoCallConfigurationService _videoCallConfigurationService;

        /// <summary>
        /// Kept so GetPrepareVideoCallResultAsync hands back the same running task; it is null
        /// before the first start and after cleanup.
        /// </summary>
        private Task<PreparationStatus> _callPreparationTask;
        private CancellationTokenSource _callPreparationCancellationTokenSource;

        /// <summary>
        /// These caches are filled either by the preparation sequence or by the public Prepare
        /// methods, and only cleanup resets them to null.
        /// </summary>
        private HcpDetails _hcpDetails;
        private VoipPayload _voipPayload;
        private VoipConfiguration _voipConfiguration;

        public VideoCallDataPreparationService(ISerializationService serializationService,
            IVideoCallLogger videoCallLogger,
            IVideoCallConfigurationService videoCallConfigurationService,
            IVideoCallBackendService videoCallBackendService)
        {
            _serializationService = serializationService;
            _videoCallLogger = videoCallLogger;
            _videoCallBackendService = videoCallBackendService;
            _videoCallConfigurationService = videoCallConfigurationService;
        }

        /// <summary>
        /// The returned Task is really the Task&lt;PreparationStatus&gt; stored in the field. A
        /// synchronous throw, for example while reading the timeout configuration, is caught and
        /// stored as a completed Failed result rather than propagated. Each call replaces both the
        /// token source and the stored task.
        /// </summary>
        public Task StartPrepareVideoCallAsync(string payload)
        {
            try
            {
                InitializeCancellationTokenSource();
                _callPreparationTask = StartPrepareVideoCallInternalAsync(payload, _callPreparationCancellationTokenSource.Token);
                return _callPreparationTask;
            }
            catch (Exception exception)
            {
                LogErrorStartPrepareCall(exception);
                _callPreparationTask = Task.FromResult(PreparationStatus.Failed);
                return _callPreparationTask;
            }
        }

        /// <summary>
        /// Cancellation is noticed only at the checkpoints after each step, because the backend
        /// calls are not given the token; the sequence then returns Failed through its
        /// OperationCanceledException handler.
        /// </summary>
        public void StopPrepareVideoCall()
        {
            _callPreparationCancellationTokenSource?.Cancel();
        }

        public Task<PreparationStatus> GetPrepareVideoCallResultAsync()
        {
            // With no preparation started, or after cleanup, callers get an already completed
            // Failed result instead of null.
            return _callPreparationTask ?? Task.FromResult(PreparationStatus.Failed);
        }

        /// <summary>
        /// Returns null until both payload and configuration are cached, so callers must check
        /// before joining. It fills in and returns the same instance it was given, and the name
        /// falls back to an empty string when HcpDetails is missing.
        /// </summary>
        public CallArgs PrepareJoinCallArguments(CallArgs callArgs)
        {
            if (_voipPayload == null || _voipConfiguration == null)
                return null;
            
            callArgs.Name = _hcpDetails?.Name ?? string.Empty;
            callArgs.SessionId = _voipPayload.SessionId;
            callArgs.CallType = _voipPayload.CallType;
            callArgs.DomainName = _voipConfiguration.DomainName;
            callArgs.DomainKey = _voipConfiguration.DomainKey;
            callArgs.WebSyncUrl = _voipConfiguration.WebSyncUrl;
            callArgs.IceLinkServers = SetIceLinkServers();

            return callArgs;
        }

        /// <summary>
        /// Filters the configured servers. For example, three servers where one has an empty
        /// Username give a list of two, in their original order.
        /// </summary>
        private IList<IceLinkServer> SetIceLinkServers()
        {
            var servers = new List<IceLinkServer>();
            foreach (IceLinkServer server in _voipConfiguration.IceLinkServers)
            {
                if (IceLinkServersWithUrlAndUsername(server))
                {
                    servers.Add(server);
                }
            }

            return servers;
        }

        private bool IceLinkServersWithUrlAndUsername(IceLinkServer server)
        {
            return !string.IsNullOrEmpty(server.Url) && !string.IsNullOrEmpty(server.Username);
        }

        public async Task<HcpDetails> PrepareHcpDetailsAsync()
        {
            // Fetches from the backend only while the cache is empty; after the first result is
            // stored, later calls return it without a request.
            return _hcpDetails ?? (_hcpDetails = await GetHcpDetailsAsyncInternal().ConfigureAwait(false));
        }

        /// <summary>
        /// Also clears the cached data, so the next preparation fetches HcpDetails, payload and
        /// configuration again.
        /// </summary>
        public void CleanupVideoCallDataPreparation()
        {
            _callPreparationCancellationTokenSource?.Cancel();
            _callPreparationCancellationTokenSource?.Dispose();

            _callPreparationCancellationTokenSource = null;
            _callPreparationTask = null;
            _voipPayload = null;
            _hcpDetails = null;
            _voipConfiguration = null;
        }

        #region internal_methods

        /// <summary>
        /// Deserializes only when nothing is cached, so once a payload is stored the argument of
        /// later calls is ignored.
        /// </summary>
        public VoipPayload PrepareVoipPayload(string payload)
        {
            return _voipPayload ?? (_voipPayload = GetVoipPayload(payload));
        }

        /// <summary>
        /// Order matters: the configuration request reads _voipPayload, so the payload must be set
        /// first. Success depends only on the configuration being non-null; cancellation and any
        /// other exception become Failed instead of a faulted task.
        /// </summary>
        private async Task<PreparationStatus> StartPrepareVideoCallInternalAsync(string payload, CancellationToken callCancellationToken)
        {
            try
            {
                _videoCallLogger.Message("StartPrepareVideoCallInternalAsync START");
                await InitHcpDetailsWhenMissing(callCancellationToken);
                InitVoipPayloadWhenMissing(payload, callCancellationToken);

                await SetVoipConfiguration(callCancellationToken);

                _videoCallLogger.Message("StartPrepareVideoCallInternalAsync END");
                return _voipConfiguration == null ? PreparationStatus.Failed : PreparationStatus.Success;
            }
            catch (OperationCanceledException)
            {
                LogStartPrepareVideoCallCancelled();
                return PreparationStatus.Failed;
            }
            catch (Exception exception)
            {
                LogErrorStartPrepareVideoCall(exception);
                return PreparationStatus.Failed;
            }
        }

        private async Task SetVoipConfiguration(CancellationToken callCancellationToken)
        {
            _videoCallLogger.Message("GetVoipConfigurationAsync START");

            _voipConfiguration = await _videoCallBackendService.GetVoipConfigurationAsync(_voipPayload).ConfigureAwait(false);
            // The field is assigned before this check, so on a timeout the fetched configuration
            // stays cached even though the status is Failed.
            callCancellationToken.ThrowIfCancellationRequested();

            _videoCallLogger.Message("GetVoipConfigurationAsync END", GetVoipConfigurationLogProperty());
        }

        private void InitVoipPayloadWhenMissing(string payload, CancellationToken callCancellationToken)
        {
            if (_voipPayload == null)
            {
                LogRetrievedPayloadStart();
                _voipPayload = GetVoipPayload(payload);
                callCancellationToken.ThrowIfCancellationRequested();
                LogRetrievedPayloadEnd();
            }

            // Runs even when the payload came from the cache.
            LogPayloadCallType();
        }

        private async Task InitHcpDetailsWhenMissing(CancellationToken callCancellationToken)
        {
            if (_hcpDetails == null)
            {
                _videoCallLogger.Message("GetHcpDetailsAsync START");
                _hcpDetails = await GetHcpDetailsAsyncInternal().ConfigureAwait(false);
                callCancellationToken.ThrowIfCancellationRequested();
                _videoCallLogger.Message("GetHcpDetailsAsync END");
            }
        }

        private Task<HcpDetails> GetHcpDetailsAsyncInternal()
        {
            return _videoCallBackendService.GetHcpDetailsAsync();
        }

        private VoipPayload GetVoipPayload(string payload)
        {
            return _serializationService.DeserializeJsonString<VoipPayload>(payload);
        }

        private Dictionary<string, string> GetVoipPayloadLogProperty()
        {
            // When no payload is cached, both entries are null.
            var voipPayloadLogPropertyDictionary = new Dictionary<string, string>
            {
                [nameof(VoipPayload.SessionId)] = _voipPayload?.SessionId,
                [nameof(VoipPayload.Origin)] = _voipPayload?.Origin.ToString()
            };

            return voipPayloadLogPropertyDictionary;
        }

        private Dictionary<string, string> GetVoipConfigurationLogProperty()
        {
            var voipConfigurationLogPropertyDictionary = new Dictionary<string, string>
            {
                ["IceLinkServerUrl"] = _voipConfiguration?.IceLinkServers?.FirstOrDefault()?.Url
            };

            return voipConfigurationLogPropertyDictionary;
        }

        private void InitializeCancellationTokenSource()
        {
            _callPreparationCancellationTokenSource = new CancellationTokenSource();
            // The value is in milliseconds and counting starts here, so all three preparation
            // steps share one deadline.
            int videoCallPreparationTimeoutInMilliSeconds = _videoCallConfigurationService.VideoCallConfiguration.CallPreparationTimeoutInMilliSeconds;
            _callPreparationCancellationTokenSource.CancelAfter(videoCallPreparationTimeoutInMilliSeconds);
        }

        private void LogErrorStartPrepareVideoCall(Exception exception)
        {
            _videoCallLogger.Error("Exception occured in StartPrepareVideoCallInternalAsync");
            _videoCallLogger.Exception(exception, "Exception occurred");
        }

        private void LogStartPrepareVideoCallCancelled()
        {
            _videoCallLogger.Message("StartPrepareVideoCallInternalAsync task cancelled");
        }

        private void LogErrorStartPrepareCall(Exception exception)
        {
            _videoCallLogger.Error("Exception in StartPrepareVideoCallAsync");
            _videoCallLogger.Exception(exception, "Exception occurred");
        }

        private void LogRetrievedPayloadEnd()
        {
            _videoCallLogger.Message("Retrieve Payload END");
        }

        private void LogRetrievedPayloadStart()
        {
            _videoCallLogger.Message("Retrieve Payload START");
        }

        private void LogPayloadCallType()
        {
            _videoCallLogger.Message($"Retrieved payload information for {_voipPayload?.CallType} call",
                GetVoipPayloadLogProperty());
        }

        #endregion
    }
}
