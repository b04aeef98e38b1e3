/*
 * Minimal HTTP client used by PairingIdWebService, which calls SetBearerToken before each GET or
 * POST.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Component.PairingIdSync.Services
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> GetAsync(string uri);

        Task<HttpResponseMessage> PostAsync(string uri, HttpContent httpContent);

        void SetBearerToken(string authToken);
    }
}
