using System.Drawing;
using System.Threading.Tasks;
using Component.Contracts.Models;

namespace Component.Contracts
{
    public interface IColorRepository
    {
        Task<Color> Retrieve(ColorKey key);

        Task Register(ColorKey key, Color color);
    }
}
