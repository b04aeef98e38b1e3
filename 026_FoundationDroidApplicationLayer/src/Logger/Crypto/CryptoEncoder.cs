/*
 * Encrypts text with a passphrase and returns Base64. Encrypt turns the text into UTF-8 bytes and
 * calls Encrypt_Byte_PWD. That method derives a key with PKCS#5 v2 (PBKDF2) from a fresh random
 * salt and then calls Encrypt_Byte. Encrypt_Byte runs AES-GCM with a fresh random nonce and lays
 * out the output.
 */
using System;
using System.IO;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Foundation.Droid.ApplicationLayer.Logger.Crypto
{
    public class CryptoEncoder : CryptoBase, ICryptoEncoder
    {
        public CryptoEncoder(string passKey) : base(passKey)
        {
        }

        /// <summary>
        /// Simple Encryption
        /// </summary>
        /// <param name="text">Text to be encrypted</param>
        public string Encrypt(string text)
        {
            // Null or empty text throws before any key derivation happens.
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException("No Message!");

            var plainText = Encoding.UTF8.GetBytes(text);
            var cryptText = Encrypt_Byte_PWD(plainText);
            var base64 = Convert.ToBase64String(cryptText);

            return base64;
        }

        /// <summary>
        /// Simple Encryption
        /// </summary>
        /// <param name="text">Text to be encrypted</param>
        /// <param name="key">16 bytes</param>
        /// <param name="payload">Non-Secret Payload</param>

        private byte[] Encrypt_Byte(byte[] text, byte[] key, byte[] payload = null)
        {
            // The key must be exactly KeyBits/8 = 16 bytes, so AES runs as AES-128.
            if (key == null || key.Length != KeyBits / 8)
                throw new ArgumentException(string.Format("KeySize must be {0}", KeyBits));

            if (text == null || text.Length == 0)
                throw new ArgumentException("No Message!");

            if (payload == null)
                payload = new byte[] { };

            // A new 16-byte nonce on each call means encrypting the same text twice gives
            // different output.
            var nce = new byte[NceBits / 8];
            RandomValue.NextBytes(nce, 0, nce.Length);
            var cipher = new GcmBlockCipher(new AesEngine());
            // The payload is passed as associated data, so the 128-bit tag authenticates it but it
            // is not encrypted.
            var parameters = new AeadParameters(new KeyParameter(key), MacBits, nce, payload);
            cipher.Init(true, parameters);

            //Generate Cryptext
            var cryptText = new byte[cipher.GetOutputSize(text.Length)];
            var len = cipher.ProcessBytes(text, 0, text.Length, cryptText, 0);
            // DoFinal writes the remaining bytes and the tag after the ProcessBytes output,
            // starting at offset len.
            cipher.DoFinal(cryptText, len);

            //Combine Payload + nce + Cryptext
            using (var combinedStream = new MemoryStream())
            {
                using (var binaryWriter = new BinaryWriter(combinedStream))
                {
                    // The output is the payload (non-secret bytes, then salt), then the nonce,
                    // then the ciphertext with its tag. BinaryWriter.Write(byte[]) adds no length
                    // prefixes, so a reader must know each part's size. For example, 5 bytes of
                    // text from Encrypt give 16 salt + 16 nonce + 5 + 16 tag = 53 bytes.
                    binaryWriter.Write(payload);
                    binaryWriter.Write(nce);
                    binaryWriter.Write(cryptText);
                }
                // MemoryStream.ToArray still returns the data after the writer has closed the
                // stream.
                return combinedStream.ToArray();
            }
        }

        /// <summary>
        /// Advanced Encryption using a Password
        /// </summary>
        /// <param name="text">Text to be encrypted</param>
        /// <param name="nonSecretPayload">Non-Secret Payload</param>
        private byte[] Encrypt_Byte_PWD(byte[] text, byte[] nonSecretPayload = null)
        {
            if (nonSecretPayload == null)
                nonSecretPayload = new byte[] { };

            // An empty passphrase is rejected along with empty text.
            if (text == null || text.Length == 0 || PassKey.Length < 1)
                throw new ArgumentException("Secret Message or Password Required!");

            var generator = new Pkcs5S2ParametersGenerator();
            var salt = new byte[SaltBits / 8];
            // A new 16-byte salt on each call gives every message its own derived key.
            RandomValue.NextBytes(salt);
            generator.Init(PbeParametersGenerator.Pkcs5PasswordToBytes(PassKey.ToCharArray()), salt, Rounds);
            // Asking for 128 bits yields a 16-byte key, which matches the size Encrypt_Byte
            // checks.
            var key = (KeyParameter)generator.GenerateDerivedMacParameters(KeyBits);
            // The salt is placed after any non-secret bytes, so it travels in clear inside the
            // authenticated payload.
            var payload = new byte[salt.Length + nonSecretPayload.Length];
            Array.Copy(nonSecretPayload, payload, nonSecretPayload.Length);
            Array.Copy(salt, 0, payload, nonSecretPayload.Length, salt.Length);
            return Encrypt_Byte(text, key.GetKey(), payload);
        }
    }
}
