using System;
using System.Collections.Generic;

namespace FapiProtocol.Core.Internals.Accessory
{
    public enum EncodingScheme : byte
    {
        Dynamic
    }

    public enum ErrorCode
    {
        InputImageFormat,
        InputImageSize,
        SchemeIndex
    }

    public class CodingException : Exception
    {
        public CodingException(ErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; }
    }

    /// <summary>
    /// Base of the accessory decoders. The accessory resources are hidden and ship as blank
    /// placeholders, so this build holds no encoding schemes and no bit extraction: decoding always
    /// ends in a CodingException.
    /// </summary>
    public abstract class CoderCommon
    {
        /// <summary>Three header pixels of four bytes (length, scheme, dynamic scheme).</summary>
        protected const int HeaderLengthInBytes = 12;

        protected IDictionary<EncodingScheme, byte[]> EncodingSchemeTable { get; } = new Dictionary<EncodingScheme, byte[]>();

        protected static byte ExtractBits(byte value, byte bitCount)
        {
            throw new CodingException(ErrorCode.SchemeIndex, "Accessory decoding is not part of this build.");
        }

        protected static void ValidateScheme(byte[] scheme)
        {
            throw new CodingException(ErrorCode.SchemeIndex, "Accessory decoding is not part of this build.");
        }
    }
}
