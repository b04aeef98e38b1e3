/*
 * Prepares the metadata channel for a call, but only when the configured signalling type is
 * ExtendedAuto. StartJoinMetadataChannelAsync creates a cancellation source that fires after the
 * configured timeout and starts JoinMetadataChannelInternalAsync. That method awaits data
 * preparation, checks the prepared join arguments and hands the call to the IceLink adapter,
 * checking the token after each step. The running task is kept so that
 * GetJoinMetadataChannelResultAsync can return the same outcome later. StopJoinMetadataChannel
 * only cancels, while CleanupMetadataChannel also disposes and forgets the source and the task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public class VideoCallChannelPreparationService : IVideoCallChannelPreparationService
    {
        private readonly IVideoCallLogger _videoCallLogger;
        private readonly IVideoCallDataPreparationService _videoCallDataPreparationService;
        private readonly IVideoCallConfigurationService _videoCallConfigurationService;
        private readonly IIceLinkAdapter _iceLinkAdapter;

        /// <summary>
        /// Shared between StartJoinMetadataChannelAsync and GetJoinMetadataChannelResultAsync. It
        /// is null before a start, after CleanupMetadataChannel, and when the signalling type makes
        /// the start return early.
        /// </summary>
        private Task<PreparationStatus> _channelPreparationTask;
        private CancellationTokenSource _channelPreparationCancellationTokenSource;

        public VideoCallChannelPreparationService(IVideoCallLogger videoCallLogger,
            IVideoCallDataPreparationService videoCallDataPreparationService,
            IVideoCallConfigurationService videoCallConfigurationService,
            IIceLinkAdapter iceLinkAdapter)
        {
            _videoCallLogger = videoCallLogger;
            _videoCallDataPreparationService = videoCallDataPreparationService;
            _videoCallConfigurationService = videoCallConfigurationService;
            _iceLinkAdapter = iceLinkAdapter;
        }

        public Task StartJoinMetadataChannelAsync(CallArgs callArgs)
        {
            try
            {
                // True for every signalling type except ExtendedAuto; in those cases a completed
                // Success task is returned without creating a token source or storing a task.
                if(IsExplicitJoinSupported())
                {
                    LogSignallingTypeNotSupported();
                    return Task.FromResult(PreparationStatus.Success);
                }

                InitializePreparationCancellationTokenSource();

                // JoinMetadataChannelInternalAsync catches its own exceptions, so the stored task
                // completes with Failed instead of faulting. The catch below covers failures
                // before it starts, such as reading the configuration, or a timeout below -1,
                // which CancelAfter rejects.
                _channelPreparationTask = JoinMetadataChannelInternalAsync(callArgs, _channelPreparationCancellationTokenSource.Token);

                return _channelPreparationTask;
            }
            catch (Exception exception)
            {
                LogJoinMetadataChannelException(exception);
                // Stored as well as returned, so a later GetJoinMetadataChannelResultAsync reports
                // this failure.
                _channelPreparationTask = Task.FromResult(PreparationStatus.Failed);
                return _channelPreparationTask;
            }
        }

        public Task<PreparationStatus> GetJoinMetadataChannelResultAsync()
        {
            if (_videoCallConfigurationService.VideoCallConfiguration.SignallingType != SignallingType.ExtendedAuto)
            {
                return Task.FromResult(PreparationStatus.Success);
            }

            // For ExtendedAuto, a missing task, for example with no start or after
            // CleanupMetadataChannel, counts as Failed.
            return _channelPreparationTask ?? Task.FromResult(PreparationStatus.Failed);
        }

        public void StopJoinMetadataChannel()
        {
            // Cancelling makes the next token check throw inside JoinMetadataChannelInternalAsync,
            // which turns into Failed. A step already running is not interrupted, because the
            // awaited data preparation takes no token.
            _channelPreparationCancellationTokenSource?.Cancel();
        }

        public void CleanupMetadataChannel()
        {
            _channelPreparationCancellationTokenSource?.Cancel();
            _channelPreparationCancellationTokenSource?.Dispose();

            // Nulling after Dispose keeps StopJoinMetadataChannel from calling Cancel on a
            // disposed source.
            _channelPreparationCancellationTokenSource = null;
            _channelPreparationTask = null;
        }

        private void InitializePreparationCancellationTokenSource()
        {
            _channelPreparationCancellationTokenSource = new CancellationTokenSource();
            int timeoutInMilliSeconds = _videoCallConfigurationService.VideoCallConfiguration.CallChannelPreparationTimeoutInMilliSeconds;
            // The timeout starts now and covers the whole preparation; a value of -1 means no
            // timeout.
            _channelPreparationCancellationTokenSource.CancelAfter(timeoutInMilliSeconds);
        }

        private async Task<PreparationStatus> JoinMetadataChannelInternalAsync(CallArgs callArgs, CancellationToken cancellationToken)
        {
            try
            {
                _videoCallLogger.Message("JoinMetadataChannelInternalAsync START");

                var prepareCallResult = await PrepareVideoCallAsync(cancellationToken);

                if (ChannelPreparationFailed(prepareCallResult))
                {
                    return prepareCallResult;
                }

                prepareCallResult = SetCallArguments(callArgs, cancellationToken);

                if (ChannelPreparationFailed(prepareCallResult))
                {
                    return prepareCallResult;
                }

                EstablishChannelViaIceLink(callArgs, cancellationToken);

                _videoCallLogger.Message("JoinMetadataChannelInternalAsync END");

                return PreparationStatus.Success;
            }
            catch (Exception exception)
            {
                LogErrorSettingUpMetadataChannel(exception);
                return PreparationStatus.Failed;
            }
        }

        private async Task<PreparationStatus> PrepareVideoCallAsync(CancellationToken cancellationToken)
        {
            _videoCallLogger.Message("GetPrepareVideoCallResultAsync START");

            var prepareCallResult = await _videoCallDataPreparationService.GetPrepareVideoCallResultAsync();

            // Checked after the await: if the timeout expired during preparation, the result is
            // discarded and cancellation is thrown.
            cancellationToken.ThrowIfCancellationRequested();

            if (ChannelPreparationFailed(prepareCallResult))
            {
                _videoCallLogger.Error("DataPreparation failed");
                return prepareCallResult;
            }

            _videoCallLogger.Message("GetPrepareVideoCallResultAsync END");

            return prepareCallResult;
        }

        private PreparationStatus SetCallArguments(CallArgs callArgs, CancellationToken cancellationToken)
        {
            _videoCallLogger.Message("PrepareJoinCallArguments START");

            // Reassigning the parameter only affects this method. The result serves the null
            // check, and EstablishChannelViaIceLink receives the callArgs held by the caller.
            callArgs = _videoCallDataPreparationService.PrepareJoinCallArguments(callArgs);

            cancellationToken.ThrowIfCancellationRequested();

            if (callArgs == null)
            {
                _videoCallLogger.Error("PrepareCall arguments are null");
                return PreparationStatus.Failed;
            }

            _videoCallLogger.Message("PrepareJoinCallArguments END");

            return PreparationStatus.Success;
        }

        private void EstablishChannelViaIceLink(CallArgs callArgs, CancellationToken cancellationToken)
        {
            _iceLinkAdapter.SetSignallingType(_videoCallConfigurationService.VideoCallConfiguration.SignallingType);
            // The signalling type is set before joining. The token is checked only after
            // JoinMetadataChannel returns, so a late cancellation yields Failed even though the
            // join call has already been made.
            _iceLinkAdapter.JoinMetadataChannel(callArgs);

            cancellationToken.ThrowIfCancellationRequested();
        }

        private bool ChannelPreparationFailed(PreparationStatus callPreparationResult)
        {
            return callPreparationResult != PreparationStatus.Success;
        }

        private void LogJoinMetadataChannelException(Exception exception)
        {
            _videoCallLogger.Error("Exception in JoinMetadataChannelAsync");
            _videoCallLogger.Exception(exception, "Exception occurred");
        }

        private void LogErrorSettingUpMetadataChannel(Exception exception)
        {
            _videoCallLogger.Error("An unknown exception at JoinMetadataChannelInternalAsync");
            _videoCallLogger.Exception(exception, "Exception occurred");
        }

        private void LogSignallingTypeNotSupported()
        {
            _videoCallLogger.Message($"Joining metadata channel externally for {_videoCallConfigurationService.VideoCallConfiguration.SignallingType.ToString()} is not supported");
        }

        private bool IsExplicitJoinSupported()
        {
            return !(_videoCallConfigurationService.VideoCallConfiguration.SignallingType == SignallingType.ExtendedAuto);
        }

    }
}
