using DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider.Contracts;
using FapiProtocol.Core.Internals.Analyzer;

namespace FapiProtocol.Core.Internals.Accessory
{
    /// <summary>
    /// Gives the accessories of the secured FAPI channel. The platform implementation loads them from
    /// this assembly's embedded resources (Internals/Accessory/Resources).
    /// </summary>
    public interface IFapiAccessoryProvider
    {
        ICertificateProvider ResolveCertificateProvider();

        ICommHiAnalyzerProvider ResolveCommHiAnalyzerProvider();
    }
}
