using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    public interface IHttpManager
    {
        /// <summary>
        /// GETs the url and reads the JSON body as <typeparamref name="T"/>.
        /// </summary>
        Task<GetModelResult<T>> GetModelAsync<T>(GetModelArgs<T> args);
    }
}
