/*
 * Shows network or general error dialogs, each yielding a boolean result.
 */
using System.Threading.Tasks;

namespace Component.ADB2CAuthorization.Service
{
    public interface IErrorDialogService
    {
        Task<bool> ShowNetworkErrorDialog();

        Task<bool> ShowErrorDialog();
    }
}
