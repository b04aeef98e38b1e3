/*
 * Error dialogs whose tasks, in ErrorDialogService, complete once the user confirms.
 */
using System.Threading.Tasks;

namespace Component.PairingIdSync.Services
{
    public interface IErrorDialogService
    {
        Task<bool> ShowNetworkErrorDialog();

        Task<bool> ShowErrorDialog();
    }
}
