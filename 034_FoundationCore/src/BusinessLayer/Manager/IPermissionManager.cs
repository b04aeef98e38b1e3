using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Manager
{
    public interface IPermissionManager
    {
        PermissionStatus GetPermissionStatus(PermissionType permissionType);

        /// <summary>
        /// Completes when the platform reports the user's answer through
        /// <see cref="OnPermissionRequestResult"/>, or when the token is cancelled.
        /// </summary>
        Task<Permission> RequestPermissionAsync(PermissionType permissionType, CancellationToken cancellationToken = default);

        /// <summary>
        /// The Activity's OnRequestPermissionsResult must forward here.
        /// </summary>
        void OnPermissionRequestResult(string[] permissions, int[] grantResults);
    }
}
