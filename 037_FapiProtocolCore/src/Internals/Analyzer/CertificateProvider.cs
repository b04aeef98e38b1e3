using System;
using System.IO;

namespace FapiProtocol.Core.Internals.Analyzer
{
    public interface ICertificateProvider
    {
    }

    /// <summary>Holds the hearing-aid description certificate read from the given resource stream.</summary>
    public class CertificateProvider : ICertificateProvider
    {
        private readonly byte[] _certificate;

        public CertificateProvider(Stream certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }

            using var memory = new MemoryStream();
            certificate.CopyTo(memory);
            _certificate = memory.ToArray();
        }
    }
}
