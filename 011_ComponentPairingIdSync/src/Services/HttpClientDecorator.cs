/*
 * Wraps one HttpClient behind IHttpClient, passing GET and POST calls straight through and letting
 * callers set a bearer token on its default headers.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Component.PairingIdSync.Services
{
    public class HttpClientDecorator : IHttpClient
    {
        private readonly HttpClient _httpClient;

        public HttpClientDecorator(HttpClient httpClient) => _httpClient = httpClient;

        public Task<HttpResponseMessage> GetAsync(string uri)
        {
            return _httpClient.GetAsync(uri);
        }

        public Task<HttpResponseMessage> PostAsync(string uri, HttpContent httpContent)
        {
            return _httpClient.PostAsync(uri, httpContent);
        }

        public void SetBearerToken(string authToken)
        {
            // Replaces any earlier Authorization default, so this token is sent on every later
            // request made through this client.
            _httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authToken);
        }
    }
}
