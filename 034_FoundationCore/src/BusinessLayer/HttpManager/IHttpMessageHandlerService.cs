using System.Net.Http;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Gives the platform's HTTP message handler; null means the default handler.
    /// </summary>
    public interface IHttpMessageHandlerService
    {
        HttpMessageHandler GetHttpMessageHandler();
    }
}
