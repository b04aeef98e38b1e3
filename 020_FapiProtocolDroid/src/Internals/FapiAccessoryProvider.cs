using System.IO;
using System.Reflection;
using FapiProtocol.Core.Internals.Accessory;
using FapiProtocol.Core.Internals.Analyzer;
using DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider.Contracts;

namespace FapiProtocol.Droid.Internals
{
    internal class FapiAccessoryProvider : IFapiAccessoryProvider
    {
        private readonly IFapiAccessoryDecoder _fapiAccessoryDecoder;
        /// <summary>
        /// These names must match the embedded resource names exactly. GetManifestResourceStream
        /// returns null when a name does not match.
        /// </summary>
        private readonly string _certificateResource = $"{nameof(FapiProtocol)}.{nameof(Core)}.Internals.Accessory.Resources.HI_Description.hifm";
        private readonly string _hiAnalyzerResource = $"{nameof(FapiProtocol)}.{nameof(Core)}.Internals.Accessory.Resources.HearingAid.png";

        public FapiAccessoryProvider(IFapiAccessoryDecoder fapiAccessoryDecoder)
        {
            _fapiAccessoryDecoder = fapiAccessoryDecoder;
        }

        public ICertificateProvider ResolveCertificateProvider()
        {
            var certificateResource = ResolveCertificate();
            var certificateProvider = new CertificateProvider(certificateResource);
            return certificateProvider;
        }

        private Stream ResolveCertificate()
        {
            // The resource is loaded from the assembly that defines IFapiAccessoryProvider, not
            // from this platform assembly.
            return typeof(IFapiAccessoryProvider).Assembly.GetManifestResourceStream(_certificateResource);
        }

        public ICommHiAnalyzerProvider ResolveCommHiAnalyzerProvider()
        {
            var commHiAnalyzerResource = ResolveCommHiAnalyzerResource();
            // The decoder is shared, so its cached message carries over to every provider created
            // here.
            var commHiAnalyzerProvider = new CommHiAnalyzerProvider(commHiAnalyzerResource, this._fapiAccessoryDecoder);
            return commHiAnalyzerProvider;
        }

        private Stream ResolveCommHiAnalyzerResource()
        {
            return typeof(IFapiAccessoryProvider).Assembly.GetManifestResourceStream(_hiAnalyzerResource);
        }
    }
}
