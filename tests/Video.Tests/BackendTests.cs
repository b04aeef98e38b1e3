using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Backend;
using Xunit;

namespace Video.Tests
{
    public class BackendTests
    {
        private static HttpRequestMessage Request(HttpMethod method, BackendServer server, string token, string body = null)
        {
            var request = new HttpRequestMessage(method, server.BaseUrl + BackendServer.PairingIdPath);
            if (token != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            if (body != null)
                request.Content = new StringContent(body);
            return request;
        }

        [Fact]
        public async Task PairingIdIsKeptPerTokenAndRefusedWithoutOne()
        {
            var server = new BackendServer();
            await server.StartAsync(0);
            try
            {
                using var http = new HttpClient();
                Assert.Equal(HttpStatusCode.Unauthorized, (await http.SendAsync(Request(HttpMethod.Get, server, null))).StatusCode);
                Assert.Equal(HttpStatusCode.Unauthorized, (await http.SendAsync(Request(HttpMethod.Post, server, null, "{\"left\":3,\"right\":4}"))).StatusCode);
                Assert.Equal(HttpStatusCode.BadRequest, (await http.SendAsync(Request(HttpMethod.Post, server, "a", "{\"left\":3}"))).StatusCode);

                Assert.Equal(HttpStatusCode.OK, (await http.SendAsync(Request(HttpMethod.Post, server, "a", "{\"left\":3,\"right\":4}"))).StatusCode);
                var own = await (await http.SendAsync(Request(HttpMethod.Get, server, "a"))).Content.ReadAsStringAsync();
                var other = await (await http.SendAsync(Request(HttpMethod.Get, server, "b"))).Content.ReadAsStringAsync();
                Assert.Equal("{\"left\":3,\"right\":4}", own);
                Assert.Equal("{\"left\":-1,\"right\":-1}", other);
            }
            finally
            {
                await server.StopAsync();
            }
        }
    }
}
