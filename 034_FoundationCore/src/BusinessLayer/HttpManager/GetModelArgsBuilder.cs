using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    public class GetModelArgsBuilder<T>
    {
        private readonly GetModelArgs<T> _args = new GetModelArgs<T>();

        public GetModelArgsBuilder<T> WithUrl(string url)
        {
            _args.Url = url;
            return this;
        }

        public GetModelArgsBuilder<T> WithAuthenticationToken(AuthenticationToken authenticationToken)
        {
            _args.AuthenticationToken = authenticationToken;
            return this;
        }

        public GetModelArgsBuilder<T> WithContentType(string contentType)
        {
            _args.ContentType = contentType;
            return this;
        }

        public GetModelArgsBuilder<T> WithTimeout(int timeoutInMilliseconds)
        {
            _args.Timeout = timeoutInMilliseconds;
            return this;
        }

        public GetModelArgsBuilder<T> WithHeaders(IDictionary<string, string> headers)
        {
            _args.Headers = headers ?? new Dictionary<string, string>();
            return this;
        }

        public GetModelArgs<T> Build()
        {
            return _args;
        }
    }
}
