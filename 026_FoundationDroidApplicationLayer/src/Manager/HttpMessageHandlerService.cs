/*
 * Answers the core layer's request for a platform HTTP message handler by returning null.
 */
using System.Net.Http;
using Foundation.Core.BusinessLayer.HttpManager;

namespace Foundation.Droid.ApplicationLayer.Manager
{
	/// <inheritdoc />
	public class HttpMessageHandlerService : IHttpMessageHandlerService
	{
		/// <inheritdoc />
		public HttpMessageHandler GetHttpMessageHandler()
		{
			return null;
		}
	}
}
