using System.IO;
using System.Text;
using FapiProtocol.Core.Internals.Accessory;
using FapiProtocol.Core.Internals.Analyzer;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider.Contracts;

namespace FapiProtocol.Droid.Internals
{
    internal class CommHiAnalyzerProvider : ICommHiAnalyzerProvider
    {
        private readonly Stream _stream;
        private readonly IFapiAccessoryDecoder _fapiAccessoryDecoder;

        public CommHiAnalyzerProvider(Stream stream, IFapiAccessoryDecoder fapiAccessoryDecoder)
        {
            _stream = stream;
            _fapiAccessoryDecoder = fapiAccessoryDecoder;
        }

        public byte[] GetCommHiAnalyzer()
        {
            using var reader = new StringReader(GetAnalyzeString(_stream));
            var pemKeyPair = GetKeyPair(reader);
            // Returns an empty array, not null, when the decoded text is not a PEM key pair.
            return pemKeyPair != null ? PrivateKeyInfoFactory.CreatePrivateKeyInfo(pemKeyPair.Private).GetEncoded() : new byte[] { };
        }

        private static AsymmetricCipherKeyPair GetKeyPair(TextReader textReader)
        {
            // The PEM text is parsed with the Bouncy Castle OpenSSL reader. Any object other than
            // a key pair yields null in GetKeyPair.
            var pemReader = new PemReader(textReader);
            var parsedObject = pemReader.ReadObject();
            return parsedObject as AsymmetricCipherKeyPair;
        }

        private string GetAnalyzeString(Stream stream)
        {
            // The decoded bytes are read as UTF-8 text and then parsed as PEM.
            return Encoding.UTF8.GetString(_fapiAccessoryDecoder.RetrieveMessage(stream));
        }


    }
}
