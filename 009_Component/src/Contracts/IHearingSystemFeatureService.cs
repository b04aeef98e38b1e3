using System.Threading.Tasks;

namespace Component.Contracts
{
    public interface IHearingSystemFeatureService
    {
        /// <summary>
        /// The feature of the connected hearing system known by this name.
        /// </summary>
        Task<IHearingSystemFeature> GetHearingSystemFeature(string name);
    }
}
