/*
 * Holds the shared settings for the logger's encoder: 128-bit nonce, tag, key and salt sizes, ten
 * key-derivation rounds, one SecureRandom source and the passphrase given at construction.
 */
using Org.BouncyCastle.Security;

namespace Foundation.Droid.ApplicationLayer.Logger.Crypto
{
    public class CryptoBase
    {
        internal readonly int NceBits = 128;
        internal readonly int MacBits = 128;
        internal readonly int KeyBits = 128;
        internal readonly int SaltBits = 128;
        internal readonly int Rounds = 10;
        internal readonly SecureRandom RandomValue;
        internal readonly string PassKey;

        public CryptoBase(string passKey)
        {
            RandomValue = new SecureRandom();
            PassKey = passKey;
        }
    }
}
