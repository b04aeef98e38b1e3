/*
 * Fetches the VoIP configuration from the backend over HTTP. GetVoipConfigurationAsync copies the
 * payload's correlation values into request headers. BuildVoipConfigurationArgs then awaits an
 * auth token from the adapter and combines it with the adapter's base URL and the configured
 * endpoint, content type and timeout. The response state is logged before it is checked, and only
 * a successful result returns its model. HCP details come straight from the adapter.
 */
using Foundation.Core.BusinessLayer.HttpManager;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public class VideoCallBackendService : IVideoCallBackendService
    {
        private const string RequestIdHeaderKey = "request-id";
        private const string CorrelationContextKey = "Correlation-Context";

        private readonly IHttpManager _httpManager;
        private readonly IVideoCallAdapter _videoCallAdapter;
        private readonly IVideoCallLogger _videoCallLogger;
        private readonly IVideoCallConfigurationService _videoCallConfigurationService;

        public VideoCallBackendService(
            IHttpManager httpManager,
            IVideoCallAdapter videoCallAdapter,
            IVideoCallLogger videoCallLogger,
            IVideoCallConfigurationService videoCallConfigurationService)
        {
            _httpManager = httpManager;
            _videoCallAdapter = videoCallAdapter;
            _videoCallLogger = videoCallLogger;
            _videoCallConfigurationService = videoCallConfigurationService;
        }

        public Task<HcpDetails> GetHcpDetailsAsync()
        {
            return _videoCallAdapter.GetHcpDetailsAsync();
        }

        public async Task<VoipConfiguration> GetVoipConfigurationAsync(VoipPayload voipPayload)
        {
            var headers = new Dictionary<string, string>();
            // This dereferences voipPayload, so a null payload throws here before any request is
            // built.
            AddCorrelationHeaders(headers, voipPayload);

            var getVoipConfigurationArgs = await BuildVoipConfigurationArgs(headers);

            GetModelResult <VoipConfiguration> httpResponse =
                await _httpManager.GetModelAsync<VoipConfiguration>(getVoipConfigurationArgs);

            // Logged first so that failed and unauthorized responses also leave a ResultState
            // entry.
            Log(httpResponse);

            if (httpResponse.ResultState != ResultState.Success)
            {
                // Unauthorized is singled out as AuthenticationException; every other non-success
                // state becomes HttpRequestException.
                if (httpResponse.ResultState == ResultState.Unauthorized)
                {
                    throw new AuthenticationException("Voip configuration could not be retrieved - invalid auth token");
                }

                throw new HttpRequestException("Voip configuration could not be retrieved");
            }

            return httpResponse.Model;
        }

        private async Task<GetModelArgs<VoipConfiguration>> BuildVoipConfigurationArgs(IDictionary<string, string> headers)
        {
            var videoCallConfiguration = _videoCallConfigurationService.VideoCallConfiguration;
            // The token is requested from the adapter on every call to GetVoipConfigurationAsync.
            var authToken = await _videoCallAdapter.GetAuthTokenAsync();

            var url = BuildVideoCallUrl(videoCallConfiguration);

            var builder = new GetModelArgsBuilder<VoipConfiguration>();

            return builder.WithUrl(url)
                .WithAuthenticationToken(new AuthenticationToken(authToken))
                .WithContentType(videoCallConfiguration.HttpContentType)
                .WithTimeout(videoCallConfiguration.HttpRequestTimeoutInMiliSeconds)
                .WithHeaders(headers)
                .Build();
        }

        private void AddCorrelationHeaders(IDictionary<string, string> headers, VoipPayload voipPayload)
        {
            // Null or empty values are skipped, so a request carries zero, one or both headers;
            // the dictionary is new on each call, so Add never meets a duplicate key.
            if (!string.IsNullOrEmpty(voipPayload.RequestId))
            {
                headers.Add(RequestIdHeaderKey, voipPayload.RequestId);
            }

            if (!string.IsNullOrEmpty(voipPayload.CorrelationContext))
            {
                headers.Add(CorrelationContextKey, voipPayload.CorrelationContext);
            }
        }

        private string BuildVideoCallUrl(VideoCallConfiguration videoCallConfiguration)
        {
            // Plain concatenation with no separator handling: a base of "X/" and an endpoint of
            // "voip" give "X/voip", while "X" and "voip" give "Xvoip".
            return new StringBuilder(_videoCallAdapter.GetVideoCallBaseUrl())
                .Append(videoCallConfiguration.VideoCallEndpointUrl)
                .ToString();
        }

        private void Log(GetModelResult<VoipConfiguration> httpResponse)
        {
            // Only the ResultState is attached as a property; the returned model is not logged.
            Dictionary<string, string> properties = new Dictionary<string, string>()
            {
                { "ResultState", httpResponse.ResultState.ToString() }
            };

            _videoCallLogger.Message("Received voip configuration from backend", properties);
        }
    }
}
