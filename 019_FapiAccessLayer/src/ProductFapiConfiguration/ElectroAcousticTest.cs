// Generated FAPI access layer: configuration base of the ElectroAcousticTest service.
namespace FapiAccessLayer.ProductFapiConfiguration
{
    public partial class ElectroAcousticTest
    {
    }
}
