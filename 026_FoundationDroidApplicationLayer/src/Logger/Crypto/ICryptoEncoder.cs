/*
 * Contract for turning a log string into its encrypted text form, as CryptoOutput uses it.
 */
namespace Foundation.Droid.ApplicationLayer.Logger.Crypto
{
    public interface ICryptoEncoder
    {
        string Encrypt(string text);
    }
}
