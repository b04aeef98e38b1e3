/*
 * Contract for showing and dismissing the activity loader popup.
 */
using System.Threading.Tasks;

namespace Component.PairingIdSync.Services
{
    public interface IActivityLoaderDialogService
    {
        Task ShowLoader();

        Task DismissLoader();
    }
}
