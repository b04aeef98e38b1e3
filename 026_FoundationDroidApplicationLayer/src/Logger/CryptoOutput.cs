/*
 * Wraps another output, encrypts each message's string form and passes the result, cast back to
 * LogMessage, to the wrapped output. The encoder is built once per instance from the given key.
 */
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Droid.ApplicationLayer.Logger.Crypto;

namespace Foundation.Droid.ApplicationLayer.Logger
{
    public class CryptoOutput : IOutput
    {
        private readonly IOutput _output;
        private readonly ICryptoEncoder _cryptoEncoder;

        public CryptoOutput(IOutput output, string key)
        {
            _output = output;
            _cryptoEncoder = new CryptoEncoder(key);
        }

        public void Write(LogMessage message)
        {
            _output.Write((LogMessage)_cryptoEncoder.Encrypt(message.ToString()));
        }
    }
}
