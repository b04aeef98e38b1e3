// Stand-in for the maker's FAPI communication framework crypto helpers (analyzer key provider,
// ECDSA, Diffie-Hellman, HMAC). Only registered by the app; nothing in the repo calls their members.
namespace DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider.Contracts
{
    public interface ICommHiAnalyzerProvider
    {
        byte[] GetCommHiAnalyzer();
    }

    public interface IEcdsaCalculation
    {
    }

    public interface IDiffieHellmanCalculation
    {
    }

    public interface ICommHiAnalyzerProviderManager
    {
    }

    public interface IHmacCalculation
    {
    }
}

namespace DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider
{
    using DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider.Contracts;

    public class EcdsaCalculation : IEcdsaCalculation
    {
    }

    public class DiffieHellmanCalculation : IDiffieHellmanCalculation
    {
    }

    public class CommHiAnalyzerProviderManager : ICommHiAnalyzerProviderManager
    {
    }

    public class HmacCalculation : IHmacCalculation
    {
    }
}
