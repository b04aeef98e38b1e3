using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager.HttpManager;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    public class HttpManager : IHttpManager
    {
        private readonly IHttpMessageHandlerService _httpMessageHandlerService;
        private readonly ISerializationService _serializationService;

        public HttpManager(ISerializationService serializationService, IHttpMessageHandlerService httpMessageHandlerService = null)
        {
            _serializationService = serializationService;
            _httpMessageHandlerService = httpMessageHandlerService;
        }

        public async Task<GetModelResult<T>> GetModelAsync<T>(GetModelArgs<T> args)
        {
            var handler = _httpMessageHandlerService?.GetHttpMessageHandler();
            using (var client = handler == null ? new HttpClient() : new HttpClient(handler, false))
            using (var request = new HttpRequestMessage(HttpMethod.Get, args.Url))
            {
                if (args.Timeout > 0)
                {
                    client.Timeout = TimeSpan.FromMilliseconds(args.Timeout);
                }

                if (!string.IsNullOrEmpty(args.AuthenticationToken?.Token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", args.AuthenticationToken.Token);
                }

                if (!string.IsNullOrEmpty(args.ContentType))
                {
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(args.ContentType));
                }

                foreach (var header in args.Headers)
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                try
                {
                    using (var response = await client.SendAsync(request).ConfigureAwait(false))
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            return new GetModelResult<T>(ResultState.Unauthorized, default);
                        }

                        if (!response.IsSuccessStatusCode)
                        {
                            Log.Error($"GET {args.Url} answered {(int)response.StatusCode}.");
                            return new GetModelResult<T>(ResultState.Failed, default);
                        }

                        var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        return new GetModelResult<T>(ResultState.Success, _serializationService.DeserializeJsonString<T>(content));
                    }
                }
                catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is Newtonsoft.Json.JsonException)
                {
                    Log.Exception(e, $"GET {args.Url} failed");
                    return new GetModelResult<T>(ResultState.Failed, default);
                }
            }
        }
    }
}
