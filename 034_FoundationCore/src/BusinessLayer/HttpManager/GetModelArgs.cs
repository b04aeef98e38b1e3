using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// What <see cref="IHttpManager.GetModelAsync{T}"/> fetches; built by <see cref="GetModelArgsBuilder{T}"/>.
    /// </summary>
    public class GetModelArgs<T>
    {
        public string Url { get; internal set; }

        public AuthenticationToken AuthenticationToken { get; internal set; }

        public string ContentType { get; internal set; }

        /// <summary>
        /// Milliseconds; 0 keeps the HttpClient default.
        /// </summary>
        public int Timeout { get; internal set; }

        public IDictionary<string, string> Headers { get; internal set; } = new Dictionary<string, string>();
    }
}
