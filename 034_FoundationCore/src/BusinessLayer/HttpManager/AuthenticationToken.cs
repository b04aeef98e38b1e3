namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Bearer token sent in the Authorization header.
    /// </summary>
    public class AuthenticationToken
    {
        public AuthenticationToken(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
