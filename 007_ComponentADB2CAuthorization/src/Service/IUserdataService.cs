/*
 * Stores and reads an account id and reports whether it has expired.
 */
using System.Threading.Tasks;

namespace Component.ADB2CAuthorization.Service
{
    public interface IUserdataService
    {
        Task SaveAccountId(string accountId);

        Task<string> GetAccountId();

        Task<bool> IsAccountIdExpired();
    }
}
