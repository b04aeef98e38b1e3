using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Logger.Configuration;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Xunit;

namespace Foundation.Tests
{
    public class FoundationTypesTests
    {
        [Fact]
        public void LogEntryConfigurator_HidesKeyedTypesUntilTheirKeyIsEntered()
        {
            var configurator = new LogEntryConfigurator();
            configurator.CreateEntry(new LogEntryConfiguration("FapiCommunication", "333333", false));
            configurator.CreateEntry(new LogEntryConfiguration("Open", "1", true));

            Assert.False(configurator.IsVisible("FapiCommunication"));
            Assert.True(configurator.IsVisible("Open"));
            Assert.True(configurator.IsVisible("Message"));
            Assert.False(configurator.EnterKey("999"));
            Assert.True(configurator.EnterKey("333333"));
            Assert.True(configurator.IsVisible("FapiCommunication"));
        }

        public class Model
        {
            public string Name { get; set; }
        }

        [Theory]
        [InlineData(HttpStatusCode.OK, ResultState.Success)]
        [InlineData(HttpStatusCode.Unauthorized, ResultState.Unauthorized)]
        [InlineData(HttpStatusCode.InternalServerError, ResultState.Failed)]
        public async Task HttpManager_MapsTheAnswer_AndSendsTokenAndHeaders(HttpStatusCode status, ResultState expected)
        {
            var handler = new AnsweringHandler(status, "{\"Name\":\"voip\"}");
            var manager = new HttpManager(new SerializationService(), new HandlerService(handler));
            var args = new GetModelArgsBuilder<Model>()
                .WithUrl("http://localhost/config")
                .WithAuthenticationToken(new AuthenticationToken("tok"))
                .WithContentType("application/json")
                .WithHeaders(new Dictionary<string, string> { { "request-id", "42" } })
                .Build();

            var result = await manager.GetModelAsync(args);

            Assert.Equal(expected, result.ResultState);
            Assert.Equal(expected == ResultState.Success ? "voip" : null, result.Model?.Name);
            Assert.Equal("Bearer tok", handler.Request.Headers.Authorization.ToString());
            Assert.Equal("42", string.Join("", handler.Request.Headers.GetValues("request-id")));
        }

        private class HandlerService : IHttpMessageHandlerService
        {
            private readonly HttpMessageHandler _handler;

            public HandlerService(HttpMessageHandler handler) => _handler = handler;

            public HttpMessageHandler GetHttpMessageHandler() => _handler;
        }

        private class AnsweringHandler : HttpMessageHandler
        {
            private readonly HttpStatusCode _status;
            private readonly string _body;

            public AnsweringHandler(HttpStatusCode status, string body)
            {
                _status = status;
                _body = body;
            }

            public HttpRequestMessage Request { get; private set; }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Request = request;
                return Task.FromResult(new HttpResponseMessage(_status) { Content = new StringContent(_body) });
            }
        }
    }
}
